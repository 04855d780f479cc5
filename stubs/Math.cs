// A stand-in for the Unity engine: its math types, clock, input and random numbers.
using N3 = System.Numerics.Vector3;
using NQ = System.Numerics.Quaternion;

namespace UnityEngine;

/// <summary>
/// Record equality makes == exact here, where Unity's Vector3 == allows a tiny tolerance.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
    public static Vector3 forward => new(0, 0, 1);
    public float magnitude => N.Length();
    internal N3 N => new N3(x, y, z);
    internal static Vector3 Of(N3 v) => new(v.X, v.Y, v.Z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => Of(a.N + b.N);
    public static Vector3 operator -(Vector3 a, Vector3 b) => Of(a.N - b.N);
    public static Vector3 operator *(Vector3 a, float d) => Of(a.N * d);
    /// <summary>
    /// Numerics formatting uses angle brackets, as &lt;1.00, 2.00, 3.00&gt;, where Unity prints
    /// parentheses.
    /// </summary>
    public string ToString(string format) => N.ToString(format);
}

public record struct Vector2(float x, float y);

public struct Color
{
    public float a;
}

public record struct Quaternion(NQ q)
{
    internal static readonly Quaternion identity = new(NQ.Identity);

    // Turns forward (0, 0, 1) onto the direction, with y kept up.
    public static Quaternion LookRotation(Vector3 forward) => new(NQ.CreateFromRotationMatrix(System.Numerics.Matrix4x4.CreateWorld(N3.Zero, -forward.N, N3.UnitY)));

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(NQ.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
}

public static class Mathf
{
    public static float PingPong(float t, float length) => length - MathF.Abs(t - MathF.Floor(t / (2 * length)) * 2 * length - length);
}

public static class Random
{
    static readonly System.Random random = new();

    // 0 to 1, both ends included.
    public static float value => random.Next(0x1000001) / (float)0x1000000;

    public static float Range(float min, float max) => min + value * (max - min);

    public static int Range(int min, int max) => random.Next(min, max);

    public static Vector3 insideUnitSphere => new Vector3(Range(-1f, 1), Range(-1f, 1), Range(-1f, 1)) is var p && p.magnitude <= 1 ? p : insideUnitSphere;
}

// Set by Engine.Frame.
public static class Time
{
    public static float time, deltaTime;
}

public static class Input
{
    public static bool anyKeyDown;
}
