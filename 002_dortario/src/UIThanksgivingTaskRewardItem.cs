/*
 * Shows one reward slot: either a config reward or the pass experience. A click opens the reward's
 * own detail handling, or, for experience, a common tip bubble anchored at the slot.
 */
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;

public class UIThanksgivingTaskRewardItem:UIElement
{
    [UIViewBinding]
    uiUIThanksgivingTaskRewardItem ui;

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
        // The reward is stored before the null check, so a null reward routes later clicks to the
        // experience bubble.
        this.rewardItem = rewardItem;
        if (rewardItem == null)
        {
            return;
        }
        ui.Icon.SetSpritePath(rewardItem.IconPath,false);
        ui.Count.SetCurrencyCountText(rewardItem.AwardPropCount,"");
    }

    /// <summary>
    /// rewardItem is cleared here, so a slot that showed a reward before shows the experience tip.
    /// </summary>
    public void InitViewByExp(int expNum)
    {
        rewardItem = null;
        ui.Icon.SetSpritePath(ThanksgivingCfgHelper.Const.PassExpIcon,false);
        ui.Count.SetCurrencyCountText(expNum,"");
    }

    public void OnClickBtn()
    {
        if (rewardItem != null)
        {
            // The slot's transform is passed as the anchor for whatever the reward shows.
            rewardItem.OnClick(ui.transform);
        }
        else
        {
            GameEntity.TipCtrl.ShowCommonPropBubbleWindow(ThanksgivingCfgHelper.Const.PassExpName,ThanksgivingCfgHelper.Const.PassExpDesc,ui.transform);
        }
    }
}
