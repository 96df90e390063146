/*
 * Sets up the text tip window. It caches its text components and caps the message width at 80% of
 * the UI canvas width.
 */
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine.UI;
using ET;

/// <summary> 文本tip-其他定制tip可参考此实现 </summary>
[UIWindowConfigBinding((int)UIWindowEnum.Tip)]
public partial class UITipWindow : UIWindow
{
    private TextSetMaxWidth textSet;
    private RectTransform rect;
    private Color Color_Text_Normal = ColorUtils.HexToColor("583b1b");
    private Text msgText;
    /// <summary>
    /// Static, so the canvas is measured only once, by the first tip to wake, and every later
    /// instance reuses that width.
    /// </summary>
    private static float? canvasWidth;

    /// <summary>创建面板资源后只调用一次，通常用于只需要执行一次的逻辑处理 </summary>
    protected override async ETTask OnAwake()
    {
        SetAudioID(-1, -1);
        rect = transform.GetComponent<RectTransform>();
        msgText = transform.Find("msg").GetComponent<Text>();
        textSet = msgText.transform.GetComponent<TextSetMaxWidth>();
        if (canvasWidth == null)
        {
            canvasWidth = GameEntity.UICtrl.UICanvas.GetComponent<RectTransform>().rect.width;
        }
        // For example, a canvas 1080 wide caps text at 864.
        textSet.SetMaxWidth(canvasWidth.Value * 0.8f);
    }
}
