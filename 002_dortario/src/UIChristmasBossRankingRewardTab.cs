/*
 * Defines one tab of the ranking reward window; the window creates tab ids 1 and 2. Each tab has
 * two halves, and ChangeState shows exactly one of them. Only the inactive half listens for
 * clicks, so clicking the tab that is already selected raises nothing. Clicking an unselected tab
 * sends its id through the "WorldBoss_RankingReward_TabChanged" event, which the window handles to
 * switch tabs.
 */
using System;
using ET;
using Dortario.Framework;
public class UIChristmasBossRankingRewardTab : UIElement
{
    [UIViewBinding]
    private uiUIChristmasBossRankingRewardTab ui;
    private int currentTabId;
    
    #region 系统函数

    protected override async ETTask OnAwake()
    {
        // The listener reads currentTabId when the click happens, so it sends whatever id the
        // latest InitView stored.
        ui.InActiveBackground.AddListener(() =>
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("WorldBoss_RankingReward_TabChanged",
                currentTabId));
        });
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

    public void InitView(int tabId)
    {
        currentTabId = tabId;
        // Both halves get the same text id, so the label does not change when the tab is selected.
        switch (currentTabId)
        {
            case 1:
                ui.ActiveTabText_MyText.SetTextID("ChristmasBoss_13");
                ui.InActiveTabText_MyText.SetTextID("ChristmasBoss_13");
                break;
            case 2:
                ui.ActiveTabText_MyText.SetTextID("ChristmasBoss_14");
                ui.InActiveTabText_MyText.SetTextID("ChristmasBoss_14");
                break;
            default:
                // Any id other than 1 or 2 throws before either state is shown.
                throw new ArgumentOutOfRangeException();
        }

        // Every tab starts out deselected; the window then selects one through ChangeState(true).
        ChangeState(false);
    }

    public void ChangeState(bool isActive)
    {
        ui.ActiveBackground.SetActive(isActive);
        ui.InActiveBackground.SetActive(!isActive);
    }

    #endregion
}
