/*
 * Hosts two switchable panes, the battle pass and the supervisor pass, behind a row of tabs. Awake
 * builds one tab per child of the tab group, casting the child index to PassEnum, then picks a
 * starting pane from the pass states. A tab click either opens an expired-pass window, shows a
 * lock tip, or records the new pane and loads it through InitView. InitView creates each pane's
 * content on first use and reuses it afterwards. Tab selection, lock state and red dots are
 * redrawn from _CurrentEnum and live pass data before each show.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

[UIWindowConfigBinding(51)]
public class UIBattlePassWindow : UIWindow
{
    [UIViewBinding] private uiUIBattlePassWindow ui;
    /// <summary>
    /// Tabs are kept in child order, so list index 0 is the battle pass tab and index 1 the
    /// supervisor tab; later code indexes both directly.
    /// </summary>
    private List<UISupervisorPassTabEnum> tabEnums = new List<UISupervisorPassTabEnum>();

    private UIBattlePassContent battlePassContent;
    private UISupervisorPassContent supervisorPassContent;

    public enum PassEnum
    {
        None=-1,
        BattlePass = 0,
        SupervisorPass = 1
    }

    /// <summary>
    /// Starts at None so that no tab matches it until a pane is chosen; the first click on a real
    /// tab then differs and goes through the switch in OnTabClick.
    /// </summary>
    private PassEnum _CurrentEnum = PassEnum.None;

    #region ===================== 生命周期方法 =====================
    protected override async ETTask OnAwake()
    {
        if (tabEnums == null)
        {
            tabEnums = new List<UISupervisorPassTabEnum>();
        }

        for (int i = 0; i < ui.TabGroup_ContentSizeFitter.transform.childCount; i++)
        {
            var tabEnum = new UISupervisorPassTabEnum((PassEnum)i);
            await tabEnum.Awake(ui.TabGroup_ContentSizeFitter.transform.GetChild(i).gameObject);
            tabEnum.AddListener(OnTabClick);
            tabEnums.Add(tabEnum);
        }

        // When GetInitEnum returns None, it equals the starting _CurrentEnum, so OnTabClick only
        // runs InitView, whose switch has no None case and loads nothing.
        OnTabClick(GetInitEnum());
        ui.btnClose.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        battlePassContent?.Destroy();
        supervisorPassContent?.Destroy();

        foreach (var value in tabEnums)
        {
            value.Destroy();
        }
        tabEnums.Clear();
        ui.btnClose.RemoveListener(ToCloseWindow);
    }
    // =============================================

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        RefreshTabView();
        RedDotUpdate();
    }

    protected override async ETTask OnBeforeHide()
    {
    }
    #endregion
    // =============================================

    private PassEnum GetInitEnum()
    {
        // The battle pass wins while it is in progress, or when it has expired but still holds a
        // claimable reward; otherwise the supervisor pass is chosen if available, else None.
        if (GameEntity.BattlePassCtrl.BPStatus == BattlePassStatus.InProgress
            || (GameEntity.BattlePassCtrl.BPStatus == BattlePassStatus.Expired && GameEntity.BattlePassCtrl.CheckIsHaveCanGetReward()))
        {
            return PassEnum.BattlePass;
        }
        else if (GameEntity.Supervisor.IsSupervisorAvailable)
        {
            return PassEnum.SupervisorPass;
        }
        return PassEnum.None;
    }

    private async ETTask InitView()
    {
        switch (_CurrentEnum)
        {
            case PassEnum.BattlePass:
                {
                    // The first visit awaits loading the prefab under ui.Content and its first
                    // Refresh, then shows it and hides the other pane; later visits show it first
                    // and refresh afterwards.
                    if (battlePassContent == null)
                    {
                        battlePassContent = await GameEntity.UICtrl.CreateElement<UIBattlePassContent>(ui.Content, "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassContent.prefab");
                        await battlePassContent.Refresh();
                        battlePassContent.SetActivatedState(true);
                        supervisorPassContent?.SetActivatedState(false);
                    }
                    else
                    {
                        battlePassContent.SetActivatedState(true);
                        supervisorPassContent?.SetActivatedState(false);
                        await battlePassContent.Refresh();
                    }
                    break;
                }
            case PassEnum.SupervisorPass:
                {
                    if (supervisorPassContent == null)
                    {
                        // The supervisor pane is created the same way on first use, but on later
                        // visits it refreshes before the panes swap visibility.
                        supervisorPassContent = await GameEntity.UICtrl.CreateElement<UISupervisorPassContent>(ui.Content, "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassContent.prefab");
                        await supervisorPassContent.Refresh();
                        battlePassContent?.SetActivatedState(false);
                        supervisorPassContent.SetActivatedState(true);
                    }
                    else
                    {
                        await supervisorPassContent.Refresh();
                        battlePassContent?.SetActivatedState(false);
                        supervisorPassContent.SetActivatedState(true);
                    }
                    break;
                }
        }
    }



    public void OnTabClick(PassEnum passEnum)
    {
        // A switch to a new tab can be refused: an expired battle pass opens
        // UIBattlePassExpiredWindow, an unclaimed earlier supervisor reward opens its expired
        // window, and an unavailable supervisor shows a lock tip, each leaving _CurrentEnum
        // unchanged.
        if (_CurrentEnum != passEnum)
        {
            switch (passEnum)
            {
                case PassEnum.BattlePass:
                    {
                        if (GameEntity.BattlePassCtrl.BPStatus == BattlePassStatus.Expired)
                        {
                            GameEntity.UICtrl.OpenWindow<UIBattlePassExpiredWindow>();
                        }
                        else
                        {
                            _CurrentEnum = passEnum;
                            InitView().Coroutine();
                        }
                    }
                    break;
                case PassEnum.SupervisorPass:
                    {
                        if (GameEntity.Supervisor.HasLastPassRewardNotClaim())
                        {
                            GameEntity.UICtrl.OpenWindow<UISupervisorPassExpiredWindow>(win => win.RefreshView().Coroutine());
                        }
                        else if (GameEntity.Supervisor.IsSupervisorAvailable)
                        {
                            _CurrentEnum = passEnum;
                            InitView().Coroutine();
                        }
                        else
                        {
                            GameEntity.TipCtrl.TabLockTip(MainTabEnum.Supervisor);
                        }
                    }
                    break;
            }
        }
        else
        {
            // Clicking the current tab reloads its pane instead of switching.
            InitView().Coroutine();
        }
        // This runs on every path, so the selection highlight snaps back to _CurrentEnum after a
        // refused switch.
        RefreshTabView();
    }

    private void RefreshTabView()
    {
        for (int i = 0; i < tabEnums.Count; i++)
        {
            // With _CurrentEnum at None (-1), no index matches, so every tab is unselected.
            if (i == (int)_CurrentEnum)
            {
                tabEnums[i].Select();
            }
            else
            {
                tabEnums[i].Unselect();
            }
        }

        // Direct indexing needs at least two tabs; the supervisor tab is locked whenever the
        // supervisor is unavailable.
        tabEnums[0].SetLockedState(false);
        tabEnums[1].SetLockedState(!GameEntity.Supervisor.IsSupervisorAvailable);
    }

    public void RedDotUpdate()
    {
        for (int i = 0; i < tabEnums.Count; i++)
        {
            var passEnum = (PassEnum)i;
            switch (passEnum)
            {
                case PassEnum.BattlePass:
                    {
                        // The battle pass dot turns on for any unclaimed reward; failing that, it
                        // stays on only for an in-progress pass with an achievable task or a
                        // claimable reward.
                        if (GameEntity.BattlePassCtrl.GetAllUnclaimReward().Count > 0)
                        {
                            tabEnums[0].SetRedDotState(true);
                        }
                        else if(GameEntity.BattlePassCtrl.BPStatus == BattlePassStatus.InProgress)
                        {
                            if (BattlePassCfgHelper.IsAnyTaskAchievable() || GameEntity.BattlePassCtrl.CheckIsHaveCanGetReward())
                            {
                                tabEnums[0].SetRedDotState(true);
                            }
                            else
                            {
                                tabEnums[0].SetRedDotState(false);
                            }
                        }
                        else
                        {
                            tabEnums[0].SetRedDotState(false);
                        }
                    }
                    break;
                case PassEnum.SupervisorPass:
                    {
                        // The supervisor dot needs both a claimable pass reward and an available
                        // supervisor.
                        if (GameEntity.Supervisor.IsAnyPassRewardAvailable() && GameEntity.Supervisor.IsSupervisorAvailable)
                        {
                            tabEnums[1].SetRedDotState(true);
                        }
                        else
                        {
                            tabEnums[1].SetRedDotState(false);
                        }
                    }
                    break;
            }
        }
    }
}
