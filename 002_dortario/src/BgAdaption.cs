/*
 * Resizes this background rect, anchored and pivoted at the bottom center, so that it covers the
 * UI canvas while keeping a fixed 9:16 width-to-height shape.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背景图自适应宽高比
/// 主要是为了兼容iPhone X
/// 只设定锚点和设计分辨率不能满足宽高比大于16:9的情况
/// 这部分通过增加rec适应高度
/// 目前自适应的预定宽高比为16:9
/// </summary>
public class BgAdaption: MonoBehaviour
{
    void Awake()
    {
        RectTransform rectTra = transform as RectTransform;
        rectTra.anchorMin = new Vector2(0.5f, 0);
        rectTra.anchorMax = new Vector2(0.5f, 0);
        rectTra.pivot = new Vector2(0.5f, 0);
        var aspectRatio = 16f / 9;
        var canvasSizeDelta = BaseEntity.UICtrl.UICanvas.GetComponent<RectTransform>().sizeDelta;
        var x = canvasSizeDelta.x;
        var y = canvasSizeDelta.y;
        // The height-to-width ratio decides which side is matched. For a 1080x2340 canvas,
        // 2340/1080 ≈ 2.17 ≥ 1.78, so the size becomes about 1316x2340. For a 1200x1920 canvas,
        // 1.6 < 1.78, so the size becomes 1200x2133.
        if (y / x >= aspectRatio)
        {
            rectTra.sizeDelta = new Vector2(y / aspectRatio, y);
        }
        else
        {
            rectTra.sizeDelta = new Vector2(x, x * aspectRatio);
        }
    }
}
