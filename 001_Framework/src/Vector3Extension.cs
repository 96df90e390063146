/*
 * Vector3 helpers that treat XZ as the ground plane. Distance2D ignores y, and ToVector2 and
 * ToVector3 map (x,z) to and from a Vector2's (x,y).
 */
using UnityEngine;
public static partial class Vector3Extension
{
    public static float Distance2D(this Vector3 v1, Vector3 v2)
    {
        // (0,5,0) and (3,-1,4) give 5, since y is ignored.
        return Mathf.Sqrt((v1.x - v2.x) * (v1.x - v2.x) + (v1.z - v2.z) * (v1.z - v2.z));
    }

    public static bool IsDefault(this Vector3 v)
    {
        return v.x == 0 && v.y == 0 && v.z == 0;
    }

    public static Vector3 GetBetweenPoint(this Vector3 start, Vector3 end, float percent = 0.5f)
    {
        // When start equals end, the normalized direction is zero and start is returned. percent
        // is not clamped, so 2 lands beyond end.
        Vector3 middleDir = (end - start).normalized;
        float dis = (Vector3.Distance(start, end));
        return middleDir * (dis * percent) + start;
    }

    public static Vector2 ToVector2(this Vector3 vector3)
    {
        return new Vector2(vector3.x, vector3.z);
    }

    public static Vector3 ToVector3(this Vector2 vector2)
    {
        return new Vector3(vector2.x, 0, vector2.y);
    }

    public static Vector3 ToVector3(this Vector2 vector2, float y)
    {
        return new Vector3(vector2.x, y, vector2.y);
    }
}
