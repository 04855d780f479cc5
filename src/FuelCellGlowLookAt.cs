/*
 * Turns its object to face the main camera every frame, but only while it is visible, since
 * visibility toggles enabled and with it Update.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class FuelCellGlowLookAt : MonoBehaviour
{
    public virtual void Update()
    {
        transform.LookAt(Camera.main.transform);
    }


    public virtual void OnBecameVisible()
    {
        enabled = true;
    }


    public virtual void OnBecameInvisible()
    {
        enabled = false;
    }

    public virtual void Main() {}
}
