/*
 * Acts as one tab button of the ranking reward window. InitView stores the tab id, sets the same
 * localization key on both the active and inactive labels for Daily or Season, and leaves the tab
 * inactive. Any other id throws ArgumentOutOfRangeException. Clicking the inactive background
 * raises "WorldBoss_RankingReward_TabChanged" with the stored id. The window handles that event
 * and calls ChangeState on the tabs.
 */
using System;
using Dortario.Framework;
using DG.Tweening;
using ET;
using UnityEngine;

public class UIMothersDayBossRankingRewardTab : UIElement
{
    [UIViewBinding] private uiUIMothersDayBossRankingRewardTab ui;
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
        switch (currentTabId)
        {
            case (int)UIMothersDayBossTabType.Daily:
                ui.ActiveTabText_MyText.SetTextID("ChristmasBoss_13");
                ui.InActiveTabText_MyText.SetTextID("ChristmasBoss_13");
                break;
            case (int)UIMothersDayBossTabType.Season:
                ui.ActiveTabText_MyText.SetTextID("ChristmasBoss_14");
                ui.InActiveTabText_MyText.SetTextID("ChristmasBoss_14");
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        
        // Every tab starts inactive, and the window marks one active when it switches tabs.
        ChangeState(false);
    }

    public void ChangeState(bool isActive)
    {
        ui.ActiveBackground.SetActive(isActive);
        ui.InActiveBackground.SetActive(!isActive);
    }
}
