/*
 * A single tab button for the ranking-reward window. InitView labels the tab for id 1 or 2 and
 * leaves it inactive. Clicking its inactive background broadcasts a tab-changed event that carries
 * the id, and the window answers by calling ChangeState on the tabs.
 */
using System;
using ET;
using Dortario.Framework;

public class UIBirthdayOneBossRankingRewardTab : UIElement
{
    [UIViewBinding] private uiUIBirthdayOneBossRankingRewardTab ui; //指向Bind组件

    /// <summary>
    /// Set by InitView and sent in the click event, so InitView has to run before the tab can be
    /// clicked.
    /// </summary>
    private int currentTabId;

    protected override async ETTask OnAwake()
    {
        ui.InActiveBackground.AddListener(() =>
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.WorldBoss_RankingReward_TabChanged, currentTabId));
        });
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(int tabId)
    {
        currentTabId = tabId;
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
                // Only ids 1 and 2 are supported; any other id throws before the tab state is set.
                throw new ArgumentOutOfRangeException();
        }

        ChangeState(false);
    }

    /// <summary>
    /// Exactly one of the two backgrounds is visible. Only the inactive one is a button, so a
    /// selected tab cannot be clicked again.
    /// </summary>
    public void ChangeState(bool isActive)
    {
        ui.ActiveBackground.SetActive(isActive);
        ui.InActiveBackground.SetActive(!isActive);
    }
}
