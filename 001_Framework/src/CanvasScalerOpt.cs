/*
 * Makes the sibling CanvasScaler scale with screen size and sets its width/height match from the
 * safe area's aspect ratio in Awake. In Start it records the canvas size and fits the main UI
 * group's header.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
public class CanvasScalerOpt : MonoBehaviour
{
    public static Vector2 CanvasSize = new Vector2(1080, 1920);
    void Awake()
    {
        var aspectRatio = Screen.safeArea.height * 1.0f / Screen.safeArea.width;
        float min = 1.6f; //支持的最小的高宽比，小于的话就要做特殊调整了
        float def = 16f / 9; //设计稿的适配高宽比
        float max = 2f; //支持的最大的高宽比，图好可以拉得特别长，但相应策划得多设计个背景，所以要做限制

        // Maps the aspect ratio piecewise: 1.6 gives 0, 16/9 gives 0.5 and 2 gives 1, so the match
        // becomes 1, 0.5 and 0. Nothing clamps this, so a ratio of 2.22 gives a percent of about
        // 1.5 and a match of about -0.5.
        float percent = 0;
        if (aspectRatio <= def)
        {
            percent = (aspectRatio - min) / (def - min) * 0.5f + 0;
        }
        else
        {
            percent = (aspectRatio - def) / (max - def) * 0.5f + 0.5f;
        }

        CanvasScaler child = GetComponent<CanvasScaler>();
        child.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        if (child != null)
        {
            child.matchWidthOrHeight = 1 - percent;
        }
    }

    void Start()
    {
        // CanvasSize keeps 1080x1920 until this runs and then holds this RectTransform's
        // sizeDelta.
        CanvasSize = (transform as RectTransform).sizeDelta;
        UIFitHelper.FitHeader(BaseEntity.UICtrl.GetGroupNode(UIGroupEnum.Main) as RectTransform);
    }
}
