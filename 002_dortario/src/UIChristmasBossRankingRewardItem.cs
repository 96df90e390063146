/*
 * Shows a single reward icon with its count, and forwards clicks to the reward it shows. InitView
 * builds a BaseRewardItem from the id and count, takes the background and icon sprites from it and
 * writes the count as "x" plus the number. Clicks on the background go to that reward's OnClick,
 * with this element's transform.
 */
using ET;
using Dortario.Framework;
public class UIChristmasBossRankingRewardItem : UIElement
{
    [UIViewBinding]
    private uiUIChristmasBossRankingRewardItem ui;
    
    private BaseRewardItem currentRewardItem;

    #region 系统函数

    protected override async ETTask OnAwake()
    {
        // The listener reads currentRewardItem when the click happens, so InitView has to run
        // before the first click can be handled.
        ui.Background.AddListener(() => { currentRewardItem.OnClick(ui.transform); });
    }

    protected override void OnDestroy()
    {

    }

    #endregion
    
    #region 触发事件

    #endregion

    #region 数据缓存

    #endregion

    #region 组件事件

    #endregion
    
    #region 自定义方法

    public async ETTask InitView(int awardId, int awardCount)
    {
        currentRewardItem = BaseRewardItem.CreateByRewardId(awardId, awardCount);
        ui.Background.image.SetSpritePath(currentRewardItem.IconBgPath);
        ui.Icon.SetSpritePath(currentRewardItem.IconPath);
        // A count of 5 is shown as "x5".
        ui.Number_MyText.SetText($"x{awardCount}");
    }

    #endregion
}
