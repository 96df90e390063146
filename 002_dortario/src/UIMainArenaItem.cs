/*
 * Shows the challenge entry on the main screen, grayed out with its unlock requirement while the
 * BattleEntry system is locked. It also shows a red dot when either the arena or an unlocked
 * dungeon has something to act on. OnAwake wires the button, sets the initial lock and red-dot
 * state, and registers the main image as the landing point for arena-point fly animations. After
 * that, the attribute-bound event handlers keep the display current: a BattleEntry status change
 * redraws the lock, and each listed arena or dungeon event recomputes the red dot.
 */
using DG.Tweening;
using ET;
using System;
using System.Collections.Generic;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;
using dortario.game;
using System.Linq;
using Dortario.PB;

public class UIMainArenaItem : UIMainTabItemBase
{
    [UIViewBinding]
    private uiUIMainArenaItem ui;

    public override MainTabEnum Tab => MainTabEnum.Challenge;

    /// <summary>
    /// Read fresh on every access, so each refresh reflects the current unlock state.
    /// </summary>
    private bool isSysOpen => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BattleEntry);

    protected override async ETTask OnAwake()
    {
        // Base initialization is awaited before the button listener and the first display state
        // are set up.
        await base.OnAwake();
        ui.Btn.onClick.AddListener(OnClick);
        UpdateUILock();
        UpdateRedDot();
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ArenaPoints, ui.imgMain.transform);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }


    private void UpdateUILock()
    {
        // A null material puts the image back on its default material, and the gray material marks
        // the entry as locked.
        ui.imgMain.material = isSysOpen ? null : UIHelper.GetUIGray();
        ui.LockNode.SetActive(!isSysOpen);
        if (!isSysOpen)
        {
            var cfg = SystemCfgHelper.GetSystemCfg(SystemIDEnum.BattleEntry);
            // Param0 must hold at least two entries, because indexes 0 and 1 are read without a
            // length check; Param0 {3, 5} shows as "3-5".
            ui.txtUnlock.SetText($"{cfg.Param0[0]}-{cfg.Param0[1]}");
        }
    }

    private void UpdateRedDot()
    {
        // Both checks always run, even when the first one already decides the result.
        var isArenaHasRedDot = IsArenaHasReddot();
        var isDungeonHasRedDot = IsDungeonHasReddot();
        // 主界面显示门之道入口红点
        ui.imgRedDot.SetActive(isArenaHasRedDot || isDungeonHasRedDot);
    }

    /// <summary>
    /// 魔塔是否有红点
    /// </summary>
    private bool IsDungeonHasReddot()
    {
        // 当前解锁魔塔对应的关卡
        var dungeonIds = new List<int>();
        // Keeps only configs whose dungeon system is unlocked and whose IsDungeon flag is set.
        var cfgs = DungeonCfgHelper.GetDungeonConfigList();
        foreach (var cfg in cfgs)
        {
            if (DungeonCfgHelper.IsSystemUnlocked(cfg.DungeonSysID) && cfg.IsDungeon)
            {
                dungeonIds.Add(cfg.DungeonID);
            }
        }

        if (dungeonIds.Count > 0)
        {
            // The dot shows if any collected dungeon still reports its opened flag as false; an
            // empty list returns false.
            return dungeonIds.Any(id => !GameEntity.DataCtrl.Dungeon.GetOpenedDungeonFlag(id));
        }

        return false;
    }

    //竞技场是否有红点
    private bool IsArenaHasReddot()
    {
        // The checks below run in order and the first true one wins; while BattleEntry is locked,
        // tickets and rewards never light the dot.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BattleEntry))
        {
            return false;
        }

        // Any remaining ticket for the arena dungeon id is enough to show the dot.
        if (DungeonCfgHelper.GetTicketNum(ArenaCfgHelper.ARENA_DUNGEON_ID) > 0)
        {
            return true;
        }

        if (GameEntity.ArenaTask.IsAnyTaskAchievable() || GameEntity.Arena.ArenaMilestoneRewardRed)
        {
            return true;
        }

        if (GameEntity.Arena.DailyRewardCanPick())
        {
            return true;
        }

        return false;
    }

    private bool IsAnySysUnlock()
    {
        var unlockedDungeonSysIds = DungeonCfgHelper.GetAllUnlockDungeonSys();
        // True when the Arena system is unlocked or at least one dungeon system is unlocked.
        return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Arena) || unlockedDungeonSysIds.Count > 0;
    }


    [SystemStatusEventBinding(SystemIDEnum.BattleEntry)]
    private void OnStatusChange(BaseEventArgs args)
    {
        // Only the lock display is redrawn here; the red dot is left unchanged.
        UpdateUILock();
    }

    [EventBinding(GameEventDefines.Arena_DailyRewardGet)]
    [EventBinding(GameEventDefines.UTC_Day_Change)]
    [EventBinding(GameEventDefines.Arena_Milestone_RewardRedChange)]
    [EventBinding(GameEventDefines.ArenaTask_StatusChange)]
    [EventBinding(GameEventDefines.ArenaTask_AfterGetTaskAward)]
    [EventBinding(GameEventDefines.Event_ArenaTicket_Change)]
    [EventBinding(GameEventDefines.DungeonDailyRestock)]
    [EventBinding(GameEventDefines.DungeonTicketConsume)]
    [EventBinding(GameEventDefines.DungeonTicketRecover)]
    [EventBinding(GameEventDefines.OpenedDungeonFlagChanged)]
    private void OnNeedUpdateRedDot(BaseEventArgs args)
    {
        // Every event listed above recomputes the whole dot, with both the arena and dungeon
        // checks.
        UpdateRedDot();
    }
}
