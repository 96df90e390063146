/*
 * Shows the description of one battle attribute in a bubble above the attribute that was tapped.
 * InitView fills the text first and then positions the bubble. That order matters because the
 * positioning reads the bubble's height after the layout rebuilds. The bubble is clamped inside
 * the screen with a margin of 20, lifted above the attribute, and then the arrow is slid
 * horizontally to point at the attribute.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家详情界的属性气泡弹窗
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.PlayerAttrInfoBubbleWindow)]
public class UIPlayerAttrInfoBubbleWindow : UIWindow
{
    [UIViewBinding] private uiUIPlayerAttrInfoBubbleWindow ui;

    protected override async ETTask OnAwake()
    {
        //一进来 就监听自动关闭滑动和按压事件
        var autoCloser = ui.gameObject.AddComponent<WindowAutoCloser>();
        autoCloser.Init(UIGroupEnum.Main, this);
    }
    protected override void OnDestroy()
    {
    }

    public void InitView(BattleAttributeEnum attr,Transform attrTran)
    {
        updateItemInfo(attr);
        updateBubblePos(attrTran);
    }

    private void updateItemInfo(BattleAttributeEnum attr)
    {
        ui.txtPropDesc_MyText.SetText(BattleAttributeCfgHelper.GetAttrDesc(attr));
        // Rebuilds the text first and then its bubble parent, so the bubble's rect height reflects
        // the new description when updateBubblePos reads it.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.txtPropDesc_MyText.transform as RectTransform);

        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBubble_Image.rectTransform);
    }

    /// <summary>
    /// 更新气泡位置
    /// </summary>
    private void updateBubblePos(Transform attrTran)
    {
        var pos = GameEntity.UICtrl.UICamera.GetUISetInsideScreenPos(attrTran.position, ui.imgBubble_Image.rectTransform, 20);
        ui.imgBubble_Image.transform.position = pos;
        
        var bubbleHeight = ui.imgBubble_Image.rectTransform.rect.height / 2;
        // attrTran must be a RectTransform. The cast yields null for a plain Transform, and
        // reading rect then throws.
        var attrHeight = (attrTran as RectTransform).rect.height / 2;
        var arrowHeight = ui.imgArrow_Image.rectTransform.rect.height;
        // Example: a bubble 200 high, an attribute 60 high and an arrow 20 high lift the bubble by
        // 100 + 30 + 20 = 150.
        ui.imgBubble_Image.rectTransform.AddAnchoredPosY(bubbleHeight + attrHeight + arrowHeight);
        
        // The arrow is a child of the bubble. Setting its world x after the bubble moves keeps it
        // over the attribute even when clamping shifted the bubble sideways.
        ui.imgArrow_Image.transform.SetPositionX(attrTran.position.x);
    }
}
