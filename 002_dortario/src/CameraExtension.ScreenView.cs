/*
 * Tests whether a world position lies within a camera's screen, by its viewport coordinates.
 */
using UnityEngine;

public static partial class CameraExtension
{
    /// <summary>
    /// 判断指定的世界坐标是否在当前相机的屏幕内
    /// </summary>
    /// <param name="cam">目标相机</param>
    /// <param name="worldPos">要判断的世界坐标</param>
    /// <returns>如果该世界坐标在相机的屏幕内则返回true，否则返回false</returns>
    public static bool IsWorldPosInSreenView(this Camera cam, Vector3 worldPos)
    {
        if (cam == null)
        {
            Debug.LogError("Camera is null !");
            return false;
        }

        // Viewport x and y run 0 to 1 across the view; depth z is not tested.
        Vector3 viewportPoint = cam.WorldToViewportPoint(worldPos);
        // Bounds are inclusive: x of exactly 0 or 1 still counts as inside.
        if (viewportPoint.x < 0 || viewportPoint.x > 1 || viewportPoint.y < 0 || viewportPoint.y > 1)
        {
            return false;
        }

        return true;
    }
}
