using UnityEngine;

/// <summary>
/// Fits UI to the screen's safe area.
/// </summary>
public static class UIFitHelper
{
    /// <summary>
    /// Lowers the top edge of <paramref name="rect"/> below the unsafe strip at the top of the
    /// screen (a notch), converted from screen pixels to canvas units.
    /// </summary>
    public static void FitHeader(RectTransform rect)
    {
        if (rect == null || Screen.height <= 0) return;
        float topInset = Screen.height - Screen.safeArea.yMax;
        float canvasUnitsPerPixel = CanvasScalerOpt.CanvasSize.y / Screen.height;
        rect.offsetMax = new Vector2(rect.offsetMax.x, -topInset * canvasUnitsPerPixel);
    }
}
