/*
 * Instantiates batAmount copies of batPrefab once at start, parenting each to this object's
 * transform.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class batSpawner : MonoBehaviour
{
    public int batAmount;
    public Transform batPrefab;

    public batSpawner()
    {
        batAmount = 50;
    }


    public virtual void Start()
    {
        for (int i = 0; i < batAmount; i++)
        {
            // With batAmount at zero or below, the loop spawns nothing.
            var spawn = (Transform)Instantiate(batPrefab);
            spawn.parent = transform;
        }
    }

    public virtual void Main() {}
}
