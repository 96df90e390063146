/*
 * A single tab button for the ranking reward view. InitView sets both labels from the tab id and
 * starts the tab inactive. Clicking the inactive background raises
 * WorldBoss_RankingReward_TabChanged with that id.
 */
using Dortario.Framework;
using System;
using ET;

public class UIEasterBossRankingRewardTab : UIElement
{
    [UIViewBinding]
    private uiUIEasterBossRankingRewardTab ui;

    private int currentTabId;
    
    protected override async ETTask OnAwake()
    {
        ui.InActiveBackground.AddListener(() =>
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("WorldBoss_RankingReward_TabChanged", currentTabId));
        });
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int tabId)
    {
        currentTabId = tabId;
        switch ((WorldBossActivityTabTpye)currentTabId)
        {
            case WorldBossActivityTabTpye.Round:
                // 复用圣诞节的Tab，原因是活动结束的时候，Event配置不会被删除
                ui.ActiveTabText_MyText.SetTextID("ChristmasBoss_13");
                ui.InActiveTabText_MyText.SetTextID("ChristmasBoss_13");
                break;
            case WorldBossActivityTabTpye.Season:
                // 复用圣诞节的Tab，原因是活动结束的时候，Event配置不会被删除
                ui.ActiveTabText_MyText.SetTextID("ChristmasBoss_14");
                ui.InActiveTabText_MyText.SetTextID("ChristmasBoss_14");
                break;
            default:
                // Only Round and Season are valid; any other id throws.
                throw new ArgumentOutOfRangeException();
        }

        ChangeState(false);
    }

    /// <summary>
    /// Exactly one of the two backgrounds is active, so only the inactive state shows the clickable
    /// button.
    /// </summary>
    public void ChangeState(bool isActive)
    {
        ui.ActiveBackground.SetActive(isActive);
        ui.InActiveBackground.SetActive(!isActive);
    }
} 
