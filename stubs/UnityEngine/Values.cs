// A plain stand-in for the Unity engine: vectors, rotation, colour, maths, random, log.
namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public static Vector2 up => new(0f, 1f);
    public static Vector2 right => new(1f, 0f);

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public float magnitude => (float)System.Math.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude == 0f ? this : this * (1f / magnitude);
    public void Normalize() => this = normalized;
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static Vector2 operator *(float d, Vector2 a) => a * d;
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new() { x = v.x, y = v.y };
}

public struct Vector3
{
    public float x, y, z;
}

// Holds angles in degrees; a point turns by the z angle alone, as in 2D.
public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion identity => new();
    public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new() { x = x, y = y, z = z } };

    public static Vector2 operator *(Quaternion rotation, Vector2 point)
    {
        double angle = rotation.eulerAngles.z * System.Math.PI / 180, cos = System.Math.Cos(angle), sin = System.Math.Sin(angle);
        return new((float)(point.x * cos - point.y * sin), (float)(point.x * sin + point.y * cos));
    }
}

public struct Color
{
    public float a;
}

public static class Mathf
{
    public static float Abs(float f) => System.Math.Abs(f);
}

public static class Random
{
    private static readonly System.Random random = new();

    // Both ends can come up.
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * random.Next((1 << 24) + 1) / (1 << 24);
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public class RangeAttribute : System.Attribute
{
    /// <summary>
    /// The limits are ignored; Unity's attribute shows the field in the Inspector as a slider
    /// between them.
    /// </summary>
    public RangeAttribute(float min, float max)
    {
    }
}
