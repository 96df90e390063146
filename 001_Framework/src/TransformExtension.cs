/*
 * Transform and RectTransform helpers that change one component of position, scale, rotation
 * angles or size. Each reads the whole vector, edits one axis and writes it back, because these
 * properties return copies of struct values. The file also turns a transform toward a point on the
 * ground plane and searches a hierarchy by name.
 */
using UnityEngine;

public static class TransformExtension
{

    /// <summary>
    /// Sets world x only. y and z keep their current values, and the change is written in one
    /// assignment.
    /// </summary>
    public static void SetPositionX(this Transform transform, float newValue)
    {
        Vector3 pos = transform.position;
        pos.x = newValue;
        transform.position = pos;
    }

    public static void SetPositionY(this Transform transform, float newValue)
    {
        Vector3 pos = transform.position;
        pos.y = newValue;
        transform.position = pos;
    }

    public static void SetPositionZ(this Transform transform, float newValue)
    {
        Vector3 pos = transform.position;
        pos.z = newValue;
        transform.position = pos;
    }

    /// <summary>
    /// Adds to world x, so (1,2,3) with delta 5 becomes (6,2,3).
    /// </summary>
    public static void AddPositionX(this Transform transform, float deltaValue)
    {
        Vector3 pos = transform.position;
        pos.x += deltaValue;
        transform.position = pos;
    }

    public static void AddPositionY(this Transform transform, float deltaValue)
    {
        Vector3 pos = transform.position;
        pos.y += deltaValue;
        transform.position = pos;
    }

    public static void AddPositionZ(this Transform transform, float deltaValue)
    {
        Vector3 pos = transform.position;
        pos.z += deltaValue;
        transform.position = pos;
    }

    /// <summary>
    /// Local values are relative to the parent, so these differ from the world versions whenever
    /// the parent is moved, rotated or scaled.
    /// </summary>
    public static void SetLocalPositionX(this Transform transform, float newValue)
    {
        Vector3 pos = transform.localPosition;
        pos.x = newValue;
        transform.localPosition = pos;
    }

    public static void SetLocalPositionY(this Transform transform, float newValue)
    {
        Vector3 pos = transform.localPosition;
        pos.y = newValue;
        transform.localPosition = pos;
    }

    public static void SetLocalPositionZ(this Transform transform, float newValue)
    {
        Vector3 pos = transform.localPosition;
        pos.z = newValue;
        transform.localPosition = pos;
    }

    public static void AddLocalPositionX(this Transform transform, float deltaValue)
    {
        Vector3 pos = transform.localPosition;
        pos.x += deltaValue;
        transform.localPosition = pos;
    }

    public static void AddLocalPositionY(this Transform transform, float deltaValue)
    {
        Vector3 pos = transform.localPosition;
        pos.y += deltaValue;
        transform.localPosition = pos;
    }

    public static void AddLocalPositionZ(this Transform transform, float deltaValue)
    {
        Vector3 pos = transform.localPosition;
        pos.z += deltaValue;
        transform.localPosition = pos;
    }

    /// <summary>
    /// Edits localScale, not the world-space lossyScale.
    /// </summary>
    public static void SetLocalScaleX(this Transform transform, float newValue)
    {
        Vector3 p = transform.localScale;
        p.x = newValue;
        transform.localScale = p;
    }

    public static void SetLocalScaleY(this Transform transform, float newValue)
    {
        Vector3 p = transform.localScale;
        p.y = newValue;
        transform.localScale = p;
    }

    public static void SetLocalScaleZ(this Transform transform, float newValue)
    {
        Vector3 p = transform.localScale;
        p.z = newValue;
        transform.localScale = p;
    }

    /// <summary>
    /// Scale (1,1,1) with AddLocalScaleX(0.5) becomes (1.5,1,1); a negative delta can pass zero and
    /// flip the axis.
    /// </summary>
    public static void AddLocalScaleX(this Transform transform, float deltaValue)
    {
        Vector3 localScale = transform.localScale;
        localScale.x += deltaValue;
        transform.localScale = localScale;
    }

    public static void AddLocalScaleY(this Transform transform, float deltaValue)
    {
        Vector3 localScale = transform.localScale;
        localScale.y += deltaValue;
        transform.localScale = localScale;
    }

    public static void AddLocalScaleZ(this Transform transform, float deltaValue)
    {
        Vector3 localScale = transform.localScale;
        localScale.z += deltaValue;
        transform.localScale = localScale;
    }

    /// <summary>
    /// localEulerAngles is read back from the rotation quaternion and reported in 0 to 360. For
    /// example, x at 350 plus 20 gives a rotation equal to x at 10.
    /// </summary>
    public static void AddLocalEulerX(this Transform transform, float deltaValue)
    {
        Vector3 angles = transform.localEulerAngles;
        angles.x += deltaValue;
        transform.localEulerAngles = angles;
    }

    public static void AddLocalEulerY(this Transform transform, float deltaValue)
    {
        Vector3 angles = transform.localEulerAngles;
        angles.y += deltaValue;
        transform.localEulerAngles = angles;
    }

    public static void AddLocalEulerZ(this Transform transform, float deltaValue)
    {
        Vector3 angles = transform.localEulerAngles;
        angles.z += deltaValue;
        transform.localEulerAngles = angles;
    }

    /// <summary>
    /// The argument, though named deltaValue, replaces the angle rather than adding to it.
    /// </summary>
    public static void SetLocalEulerX(this Transform transform, float deltaValue)
    {
        Vector3 angles = transform.localEulerAngles;
        angles.x = deltaValue;
        transform.localEulerAngles = angles;
    }

    public static void SetLocalEulerY(this Transform transform, float deltaValue)
    {
        Vector3 angles = transform.localEulerAngles;
        angles.y = deltaValue;
        transform.localEulerAngles = angles;
    }

    public static void SetLocalEulerZ(this Transform transform, float deltaValue)
    {
        Vector3 angles = transform.localEulerAngles;
        angles.z = deltaValue;
        transform.localEulerAngles = angles;
    }

    /// <summary>
    /// Works in world angles, so the result includes the parents' rotation.
    /// </summary>
    public static void SetEulerX(this Transform transform, float deltaValue)
    {
        Vector3 angles = transform.eulerAngles;
        angles.x = deltaValue;
        transform.eulerAngles = angles;
    }

    public static void SetEulerY(this Transform transform, float deltaValue)
    {
        Vector3 angles = transform.eulerAngles;
        angles.y = deltaValue;
        transform.eulerAngles = angles;
    }

    public static void SetEulerZ(this Transform transform, float deltaValue)
    {
        Vector3 angles = transform.eulerAngles;
        angles.z = deltaValue;
        transform.eulerAngles = angles;
    }

    /// <summary>
    /// 在2D平面下，朝向目标点
    /// </summary>
    public static void LookAt2D(this Transform transform, Vector2 lookAtPoint2D)
    {
        // The 2D point maps to (x, 0, y), so the ground plane is XZ.
        Vector3 dir = lookAtPoint2D.ToVector3() - transform.position;
        dir.y = 0;//z是三维空间中的y轴
        if (dir.magnitude > 0)//0/0时会等于NaN
        {
            // For a transform at (0,5,0) and the point (3,4), dir is (3,0,4) and forward turns to
            // (0.6,0,0.8) with the up axis kept vertical.
            transform.rotation = Quaternion.LookRotation(dir.normalized, Vector3.up);
        }
    }

    public static Transform FindChildByChild(this Transform transform, string name)
    {
        // Transform.Find checks only direct children, or a path containing '/'.
        Transform target = transform.Find(name);
        if (target != null)
            return target;

        // Searches depth-first in child index order. A match anywhere under the first child beats
        // a shallower match under a later child, and null is returned if nothing matches.
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            var tar = child.FindChildByChild(name);
            if (tar != null)
                return tar;
        }

        return null;
    }


    #region RecTransform

    /// <summary>
    /// sizeDelta用于设置宽高。同时该值受anchors锚点影响，具体参考锚定方式
    /// </summary>
    public static void SetSizeDeltaX(this RectTransform rect, float newValue)
    {
        // With both anchors at one point, sizeDelta is the width and height. With stretched
        // anchors, it is added to the anchored span, so -20 makes the rect 20 units narrower than
        // that span.
        Vector2 sizeDelta = rect.sizeDelta;
        sizeDelta.x = newValue;
        rect.sizeDelta = sizeDelta;
    }

    /// <summary>
    /// sizeDelta用于设置宽高。同时该值受anchors锚点影响，具体参考锚定方式
    /// </summary>
    public static void SetSizeDeltaY(this RectTransform rect, float newValue)
    {
        Vector2 sizeDelta = rect.sizeDelta;
        sizeDelta.y = newValue;
        rect.sizeDelta = sizeDelta;
    }

    #endregion
}
