/*
 * Helpers that set or shift a RectTransform's anchored position on one axis or on all of them.
 */
using UnityEngine;

public static class RectTransformExtension
{
    public static void SetAnchoredPosX(this RectTransform trans, float x)
    {
        // anchoredPosition returns a struct copy, so the copy is edited and written back; changing
        // p alone would not move the transform.
        var p = trans.anchoredPosition;
        p.x = x;
        trans.anchoredPosition = p;
    }

    public static void SetAnchoredPosY(this RectTransform trans, float y)
    {
        var p = trans.anchoredPosition;
        p.y = y;
        trans.anchoredPosition = p;
    }

    public static void SetAnchoredPos(this RectTransform trans, Vector2 vector2)
    {
        trans.anchoredPosition = vector2;
    }

    public static void SetAnchoredPos3D(this RectTransform trans, Vector3 vector3)
    {
        trans.anchoredPosition3D = vector3;
    }

    public static void AddAnchoredPosX(this RectTransform trans, float deltaValue)
    {
        var p = trans.anchoredPosition;
        // Adds to the current value, so x 10 with a delta of -4 becomes 6.
        p.x += deltaValue;
        trans.anchoredPosition = p;
    }

    public static void AddAnchoredPosY(this RectTransform trans, float deltaValue)
    {
        var p = trans.anchoredPosition;
        p.y += deltaValue;
        trans.anchoredPosition = p;
    }
}
