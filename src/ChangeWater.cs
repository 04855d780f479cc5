/*
 * Cycles through the waters array on each key press, deactivating every entry and then activating
 * only the one at the new index.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class ChangeWater : MonoBehaviour
{
    public GameObject[] waters;

    private int currentIndex;

    public virtual void Update()
    {
        if (Input.anyKeyDown)
        {
            // After the last index the index wraps to 0; with three waters, presses go 1, 2, 0, 1.
            if (currentIndex < waters.Length - 1)
                currentIndex++;
            else
                currentIndex = 0;

            for (int i = 0, length = waters.Length;i < length;i++){
                waters[i].SetActiveRecursively(false);
            }
            waters[currentIndex].SetActiveRecursively(true);
        }
    }

    public virtual void Main() {}
}
