/*
 * Shows one reward slot: either a configured reward item or the pass experience amount. Tapping
 * the slot defers to the reward item's own click behaviour, or shows a bubble with the experience
 * name and description when the slot holds experience.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class UIChristmasTaskRewardItem : UIElement
{
    [UIViewBinding]
    private uiUIChristmasTaskRewardItem ui;

    private BaseRewardItem rewardItem;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClickBtn);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(BaseRewardItem rewardItem)
    {
        this.rewardItem = rewardItem;
        // A null reward still clears the stored item, so the icon and count stay unchanged while a
        // tap shows the experience bubble.
        if (rewardItem==null)
        {
            return;
        }
        ui.Icon.SetSpritePath(rewardItem.IconPath);
        ui.Count.SetCurrencyCountText(rewardItem.AwardPropCount);
    }

    /// <summary>
    /// rewardItem is cleared here, so a reused slot that last held a reward shows the experience
    /// tip on tap.
    /// </summary>
    public void InitViewByExp(int expNum)
    {
        rewardItem = null;
        ui.Icon.SetSpritePath(ChristmasCfgHelper.Const.PassExpIcon);
        ui.Count.SetCurrencyCountText(expNum);
    }

    public void OnClickBtn()
    {
        if (rewardItem!=null)
        {
            rewardItem.OnClick(ui.transform);
            return;
        }
        GameEntity.TipCtrl.ShowCommonPropBubbleWindow(ChristmasCfgHelper.Const.PassExpName,
            ChristmasCfgHelper.Const.PassExpDesc, ui.transform);
    }
}
