/*
 * Shows one reward slot in the New Year task list as an icon plus a count. The slot is filled
 * either from a BaseRewardItem through InitView or from the pass-experience constants through
 * InitViewByExp. The click handler reads whichever was set last: a held reward item handles the
 * click itself, and with none held the experience bubble opens at this slot.
 */
using ET;
using Dortario.Framework;

public class UINewYearTaskRewardItem : UIElement
{
    #region ui

    [UIViewBinding] private uiUINewYearTaskRewardItem ui;

    #endregion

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

        // A null item is still stored first, so a later click falls through to the experience
        // bubble while the icon and count keep their old content.
        if (rewardItem == null) return;

        // 设置产出图标
        ui.Icon.SetSpritePath(rewardItem.IconPath);
        // 设置产出数量
        ui.Count.SetCurrencyCountText(rewardItem.AwardPropCount);
    }

    /// <summary>
    /// The item is cleared here, so an element already bound by InitView shows the experience tip
    /// on click.
    /// </summary>
    public void InitViewByExp(int expNum)
    {
        rewardItem = null;
        ui.Icon.SetSpritePath(NewYearConfigHelper.Const.PassExpIcon);
        ui.Count.SetCurrencyCountText(expNum);
    }

    private void OnClickBtn()
    {
        if (rewardItem != null)
        {
            rewardItem.OnClick(ui.transform);
        }
        else
        {
            GameEntity.TipCtrl.ShowCommonPropBubbleWindow(NewYearConfigHelper.Const.PassExpName,
                NewYearConfigHelper.Const.PassExpDesc, ui.transform);
        }
    }
}
