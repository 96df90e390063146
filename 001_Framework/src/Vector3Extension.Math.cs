/*
 * Vector helpers: rotation about an axis, per-component product, distance over chosen axes,
 * average speed, and conversion to an opaque color. Each method only reads its arguments.
 */
using System;
using UnityEngine;

public static partial class Vector3Extension
{
    public static Vector3 Rotate(this Vector3 source, Vector3 axis, float angle)
    {
        Quaternion q = Quaternion.AngleAxis(angle, axis);
        return q * source;
    }

    public static Vector3 Multiply(this Vector3 a, Vector3 b)
    {
        return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    public static float Distance(this Vector3 a, Vector3 b, Vector3Dimension dimension)
    {
        // Axes missing from the mask add nothing, so an empty mask gives 0. Example: a=(0,3,4),
        // b=(0,0,0), mask Y|Z gives sqrt(9+16)=5.
        double sumPow = 0;
        if ((dimension & Vector3Dimension.X) != 0)
        {
            sumPow += Math.Pow(a.x - b.x, 2);
        }

        if ((dimension & Vector3Dimension.Y) != 0)
        {
            sumPow += Math.Pow(a.y - b.y, 2);
        }

        if ((dimension & Vector3Dimension.Z) != 0)
        {
            sumPow += Math.Pow(a.z - b.z, 2);
        }

        return (float)Math.Sqrt(sumPow);
    }

    public static float GetSpeed(this Vector3 a, Vector3 b, float duration)
    {
        // A zero duration returns float.MaxValue instead of dividing.
        if (duration == 0f)
        {
            return float.MaxValue;
        }
        return Vector3.Distance(a, b) / duration;
    }

    public static Color ConvertToColor(this Vector3 vec)
    {
        return new Color32((byte)vec.x, (byte)vec.y, (byte)vec.z, 255);
    }
}
