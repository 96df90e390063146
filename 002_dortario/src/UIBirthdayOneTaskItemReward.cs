/*
 * Shows one reward slot of a task row, either an item reward from a BaseRewardItem or an amount of
 * pass experience. A click runs the held item's own OnClick. When no item is held, the click opens
 * a bubble with the experience name and description.
 */
using ET;

public class UIBirthdayOneTaskItemReward : Dortario.Framework.UIElement
{
    [Dortario.Framework.UIViewBinding]
    private uiUIBirthdayOneTaskItemReward ui;
    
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
        // A null reward still clears the stored item but leaves the old icon and count showing, so
        // a later click opens the experience bubble.
        if (rewardItem == null) return;
        ui.Icon.SetSpritePath(rewardItem.IconPath);
        ui.Count.SetCurrencyCountText(rewardItem.AwardPropCount);
    }

    public void InitViewByExp(int expNum)
    {
        // rewardItem is reset here, so a slot reused from an item reward opens the experience bubble.
        rewardItem = null;
        ui.Icon.SetSpritePath(BirthdayOneConfigHelper.Const.PassExpIcon);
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
            GameEntity.TipCtrl.ShowCommonPropBubbleWindow(BirthdayOneConfigHelper.Const.PassExpName, BirthdayOneConfigHelper.Const.PassExpDesc, ui.transform);
        }
    }
}
