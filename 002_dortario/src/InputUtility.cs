/*
 * Reads one primary pointer from Unity's legacy Input API. Mouse button 0 and touch index 0 are
 * treated as the same pointer. The press, release and move checks look only at that first touch's
 * phase. The multi-pointer variants also require the live touch count to equal the requested
 * number.
 */
using UnityEngine;

public static class InputUtility
{
    public static Vector2 PointerPos
    {
        get
        {
            // In the editor the mouse position is returned even with no button held. On a device
            // with no touch the result is Vector2.zero.
            if (Application.isEditor)
            {
                return Input.mousePosition;
            }
            else
            {
                if (Input.touchCount > 0)
                {
                    return Input.GetTouch(0).position;
                }

                return Vector2.zero;
            }
        }
    }

    public static Vector3 PointerUIWorldPos
    {
        // The Vector2 becomes a screen point with z 0, so the result lies at zero distance from
        // the UI camera.
        get { return GameEntity.UICtrl.UICamera.ScreenToWorldPoint(PointerPos); }
    }


    public static bool IsPointerDown()
    {
        // Unlike PointerPos, the mouse check here is not limited to the editor, so a left click
        // counts on any platform before touches are examined.
        if(Input.GetMouseButtonDown(0))
        {
            return true;
        }
        if (Input.touchCount > 0)
        {
            return Input.GetTouch(0).phase == TouchPhase.Began;
        }

        return false;
    }

    public static bool IsPointerUp()
    {
        if(Input.GetMouseButtonUp(0))
        {
            return true;
        }
        if (Input.touchCount > 0)
        {
            return Input.GetTouch(0).phase == TouchPhase.Ended;
        }

        return false;
    }

    public static bool IsPointersDown(int pointerCount)
    {
        if (pointerCount <= 0)
        {
            return false;
        }

        if (Application.isEditor && Input.GetMouseButtonDown(0))
        {
            return true;
        }

        // Example: pointerCount 2 with exactly two touches returns true only if touch 0 has just
        // begun. In the editor a left click alone satisfies any positive count.
        if (Input.touchCount == pointerCount)
        {
            return Input.GetTouch(0).phase == TouchPhase.Began;
        }

        return false;
    }

    /// <summary>
    /// 指定数量的指针是否抬起
    /// </summary>
    public static bool IsPointersUp(int pointerCount)
    {
        if (pointerCount <= 0)
        {
            return false;
        }

        if (Application.isEditor && Input.GetMouseButtonUp(0))
        {
            return true;
        }

        if (Input.touchCount == pointerCount)
        {
            return Input.GetTouch(0).phase == TouchPhase.Ended;
        }

        return false;
    }

    /// <summary>
    /// 指定数量的指针是否移动
    /// </summary>
    public static bool IsPointersMoved(int pointerCount)
    {
        if (pointerCount <= 0)
        {
            return false;
        }

        // In the editor a held left button counts as movement on every frame it is down except the
        // release frame, whether or not the mouse moved.
        if (Application.isEditor && !Input.GetMouseButtonUp(0) && Input.GetMouseButton(0))
        {
            return true;
        }

        if (Input.touchCount == pointerCount)
        {
            return Input.GetTouch(0).phase == TouchPhase.Moved;
        }

        return false;
    }
}
