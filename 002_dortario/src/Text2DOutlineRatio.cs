/*
 * On Awake, sets the static OutlineWidthRatio from the screen width: 0.56 at or below 720 pixels,
 * 1 at or above 1080 pixels, and linear in between. The property is static, so the most recent
 * Awake of any instance sets it for all.
 */
using UnityEngine;

public class Text2DOutlineRatio : MonoBehaviour
{
    public static float OutlineWidthRatio { get; set; } = 1;

    private void Awake()
    {
        HandleTextOutLine();
    }

    private void HandleTextOutLine()
    {
        float outlineEndWidth = 1080; //OutlineWidthRatio控制的最大屏幕宽度
        float outlineStartWidth = 720; //OutlineWidthRatio控制的最小屏幕宽度
        float maxOutlineWidthRatio = 1; //超出outlineEndWidth时的OutlineWidthRatio
        float minOutlineWidthRatio = 0.56f; //低于outlineStartWidth时的OutlineWidthRatio
        float screenWidth = Screen.width;
        float result = 1;
        if (screenWidth >= outlineEndWidth)
        {
            result = maxOutlineWidthRatio;
        }
        else if (screenWidth <= outlineStartWidth)
        {
            result = minOutlineWidthRatio;
        }
        else
        {
            // Example: a width of 900 gives 0.56 + 180 * (0.44 / 360) = 0.78.
            result = minOutlineWidthRatio + (screenWidth - outlineStartWidth) * (
                            (maxOutlineWidthRatio - minOutlineWidthRatio) / (outlineEndWidth - outlineStartWidth));
        }
        OutlineWidthRatio = result;
    }
}
