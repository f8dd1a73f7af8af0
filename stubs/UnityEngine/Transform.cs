// Stand-in for the engine's vectors, rotations and transforms.
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    /// <summary>
    /// Rounds to two places and drops trailing zeros, printing (0, 1.6, 0), whereas Unity prints
    /// each component with a fixed count of decimals; adding 0f turns -0 into 0.
    /// </summary>
    public override string ToString() => $"({Round(x)}, {Round(y)}, {Round(z)})";
    static float Round(float f) => MathF.Round(f, 2) + 0f;
}

public struct Quaternion
{
    N.Quaternion q;

    public static implicit operator N.Quaternion(Quaternion r) => r.q;
    public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { q = q };
    public static Quaternion operator *(Quaternion a, Quaternion b) => a.q * b.q;
    public static Vector3 operator *(Quaternion a, Vector3 v) => N.Vector3.Transform(v, a.q);

    // Degrees, turning about z, then x, then y.
    public static Quaternion Euler(Vector3 e) => N.Quaternion.CreateFromYawPitchRoll(e.y / Degree, e.x / Degree, e.z / Degree);

    public static Quaternion FromToRotation(Vector3 from, Vector3 to)
    {
        N.Vector3 a = N.Vector3.Normalize(from), b = N.Vector3.Normalize(to), axis = N.Vector3.Cross(a, b);
        float w = 1 + N.Vector3.Dot(a, b);
        if (w < 0.0001f)
        {
            // Opposite vectors: half a turn about an axis square to them.
            axis = N.Vector3.Cross(a, MathF.Abs(a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
        }
        return N.Quaternion.Normalize(new N.Quaternion(axis, w));
    }

    public Vector3 eulerAngles
    {
        get
        {
            Vector3 f = this * new Vector3(0, 0, 1), u = this * new Vector3(0, 1, 0), r = this * new Vector3(1, 0, 0);
            return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
        }
    }

    const float Degree = 180 / MathF.PI;
    static float Degrees(float radians) => (radians * Degree % 360 + 360) % 360;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

// A pose kept relative to the parent, so a child follows it; no scale.
public class Transform
{
    Vector3 localPosition;
    Quaternion localRotation = N.Quaternion.Identity;
    public Transform parent { get; private set; }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : N.Vector3.Transform(value - (N.Vector3)parent.position, N.Quaternion.Inverse(parent.rotation));
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : N.Quaternion.Inverse(parent.rotation) * (N.Quaternion)value;
    }

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value);
    }

    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 up => rotation * new Vector3(0, 1, 0);

    public void Rotate(float x, float y, float z)
    {
        localRotation *= Quaternion.Euler(new Vector3(x, y, z));
    }

    // Keeps the world pose.
    public void SetParent(Transform newParent)
    {
        var worldPosition = position;
        var worldRotation = rotation;
        parent = newParent;
        position = worldPosition;
        rotation = worldRotation;
    }
}
