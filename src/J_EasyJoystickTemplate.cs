/*
 * A serializable MonoBehaviour whose only member is an empty Main method.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class J_EasyJoystickTemplate : MonoBehaviour
{
    public virtual void Main() {}
}
