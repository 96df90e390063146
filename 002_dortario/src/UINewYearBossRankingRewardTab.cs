/*
 * A tab button for the ranking reward window. InitView labels it by tab id and starts it inactive,
 * and ChangeState swaps which background is visible. Clicking the inactive background broadcasts
 * the tab-changed event with this tab's id, and the window handles that event by switching tabs.
 */
using System;
using ET;
using Dortario.Framework;

public class UINewYearBossRankingRewardTab: UIElement
{
    [UIViewBinding]
    private uiUINewYearBossRankingRewardTab ui;

    private int currentTabId;

    protected override async ETTask OnAwake()
    {
        this.ui.InActiveBackground.AddListener(() =>
        {
            GameEntity.EventCtrl.TriggerEvent(
                EventArgsPool.Args1("WorldBoss_RankingReward_TabChanged", this.currentTabId)
            );
        });
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int tabId)
    {
        this.currentTabId = tabId;
        switch (this.currentTabId)
        {
            case 1:
                this.ui.ActiveTabText_MyText.SetTextID("ChristmasBoss_13");
                this.ui.InActiveTabText_MyText.SetTextID("ChristmasBoss_13");
                break;
            case 2:
                this.ui.ActiveTabText_MyText.SetTextID("ChristmasBoss_14");
                this.ui.InActiveTabText_MyText.SetTextID("ChristmasBoss_14");
                break;
            default:
                // Only ids 1 and 2 have labels; any other id throws before the state is set.
                throw new ArgumentOutOfRangeException();
        }

        this.ChangeState(false);
    }

    public void ChangeState(bool isActive)
    {
        this.ui.ActiveBackground.SetActive(isActive);
        this.ui.InActiveBackground.SetActive(!isActive);
    }
}
