/*
 * Animates a water surface by sliding its material's texture offset diagonally back and forth,
 * reapplying the alpha and wave-scale fields to the material each frame.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class WaterMovement : MonoBehaviour
{
    public float speed;
    public float alpha;
    public float waveScale;

    public WaterMovement()
    {
        speed = 0.7f;
        alpha = 0.5f;
        waveScale = 3;
    }


    public virtual void  Update()
    {
        // PingPong bounces between 0 and 100, so the offset spans 0 to 15; at speed 0.7 and time
        // 10 it gives 7 * 0.15 = 1.05.
        float offsetX = Mathf.PingPong(Time.time * speed, 100)*0.15f;
        gameObject.renderer.material.mainTextureOffset = new Vector2(offsetX, offsetX);

        // Color is a struct, so it is edited as a copy and assigned back.
        var color = gameObject.renderer.material.color;
        color.a = alpha;
        gameObject.renderer.material.color = color;
        gameObject.renderer.material.mainTextureScale = new Vector2(waveScale, waveScale);

    }

    public virtual void Main() {}
}
