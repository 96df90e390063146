/*
 * Shows one reward as an icon and a count, both taken from the given prop detail.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// “奖励”节点的 奖励item
/// </summary>
public class UIRewardBubbleItem : UIElement
{
    
    #region fields
    [UIViewBinding] private uiUIRewardBubbleItem ui;


    #endregion

    protected async override ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(BasePropDetail propDetail)
    {
        ui.imgReward.SetSpritePath(propDetail.GetIconPath());
        // The count goes through the currency count formatter.
        ui.txtCount.SetCurrencyCountText(propDetail.AwardPropCount);
    }

}
