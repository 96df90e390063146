/*
 * Shows one extra boss-box reward: InitView sets the icon from the item's icon path and the count
 * with the "x{0}" pattern.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIBossBoxOtherRewardItem : UIElement
{
    [UIViewBinding]
    private uiUIBossBoxOtherRewardItem ui;
    protected override async ETTask OnAwake()
    {

    }
    protected override void OnDestroy()
    {

    }
    public void InitView(BaseRewardItem item)
    {
        string path = item.IconPath;
        ui.imgReward.SetSpritePath(path);
        ui.txtRewardNum.SetCurrencyCountText(item.AwardPropCount, "x{0}");
    }
}
