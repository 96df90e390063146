/*
 * Maps world positions seen by a camera onto the UI. One method moves a UI element horizontally so
 * it stays on screen; the others convert into a RectTransform through the UI camera.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class CameraExtension
{
    public static Vector3 GetUISetInsideScreenPos(this Camera cam, Vector3 originWorldPos, RectTransform uiRectTrans, float margin)
    {
        var pos = cam.WorldToScreenPoint(originWorldPos);
        float x = pos.x;
        // Converts the element's width from canvas units to pixels; a width of 200 on a 1080-wide
        // canvas with a 2160-pixel screen gives 400.
        float screenWidth = uiRectTrans.rect.width * Screen.width / GameEntity.UICtrl.UICanvas.GetComponent<RectTransform>().rect.width;
        // For a 400-pixel element at x=100 the left edge is at -100, so x moves to 200+margin and
        // the edge sits at margin; only x is adjusted.
        if (x - screenWidth / 2 < 0)
        {
            pos = new Vector3(x + Mathf.Abs(x - screenWidth / 2) + margin, pos.y, pos.z);
        }
        else if (x + screenWidth / 2 > Screen.width)
        {
            pos = new Vector3(x - Mathf.Abs(x + screenWidth / 2 - Screen.width) - margin, pos.y, pos.z);
        }
        return GameEntity.UICtrl.UICamera.ScreenToWorldPoint(pos);
    }

    public static Vector3 WorldToLocalPointInRectangle(this Camera cam, Vector3 worldPos, RectTransform rect)
    {
        var screenPos = cam.WorldToScreenPoint(worldPos);
        // The 2D local point is returned as a Vector3 with z of 0.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, screenPos, GameEntity.UICtrl.UICamera, out Vector2 localPos);
        return localPos;
    }
    
    public static Vector3 WorldToWorldPointInRectangle(this Camera cam, Vector3 worldPos, RectTransform rect)
    {
        var screenPos = cam.WorldToScreenPoint(worldPos);
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, screenPos, GameEntity.UICtrl.UICamera, out Vector3 localPos);
        return localPos;
    }
}
