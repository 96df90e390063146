/*
 * Row in a boss ranking reward list. InitView sets the item icon from a sprite path and shows the
 * count as "x" plus the number, for example 5 becomes "x5".
 */
using ET;
using Dortario.Framework;

/// <summary>
/// 万圣节boss排行奖励界面
/// </summary>
public class UIHallowmasBossRankingRewardItem : UIElement
{
    [UIViewBinding] private uiUIHallowmasBossRankingRewardItem ui = null;

    #region 生命周期
    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {

    }
    #endregion


    #region 其他方法

    public void InitView(string iconPath, int itemCount)
    {
        ui.RewardItemIcon.SetSpritePath(iconPath);
        ui.RewardItemCount.SetText($"x{itemCount}");
    }

    #endregion
}
