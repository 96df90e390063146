/*
 * Turns game events into guide actions. Each handler is bound to one event by its EventBinding
 * attribute. Most handlers pass a GuideCheckType to GuideCtrl.CheckGuide, sometimes with an id
 * taken from the event payload, and leave the decision to the controller. The rest drive
 * UIGuideWindow: it opens with the current step config when a step starts, hides its mask and
 * finger when the step finishes, and closes when the group finishes, at which point the main UI is
 * restored and follow-up checks run. MainWindow's guide-task bubble is shown or hidden when the
 * task phase changes and when on-screen checks report back.
 */
using DG.Tweening;
using Google.Protobuf;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using static GameEventDefines;

// <summary>
  /// 新手引导相关事件监听
  /// </summary>
  public class GuideEventCenter : MonoEventBinder
  {
    /// <summary>
    /// The step settings come from GuideCtrl.CurGuideCfg at event time, not from the event
    /// arguments.
    /// </summary>
    [EventBinding(Event_Guide_StartGuide)]
    private void OnStartGuideStep(BaseEventArgs args)
    {
      // 开始引导步骤时
      var curCfg = GameEntity.GuideCtrl.CurGuideCfg;

      // 打开新手引导界面时，先隐藏主界面，再显示新的场景相关
      GameEntity.UICtrl.GetOpenWindow<MainWindow>().SetRender(curCfg.IsShowMainUI);
      GameEntity.UICtrl.GetOpenWindow<UIAdBubbleWindow>().SetRender(curCfg.IsShowMainUI);

      // The window is initialised with the same config inside the open callback.
      GameEntity.UICtrl.OpenWindow<UIGuideWindow>(win => { win.InitView(curCfg); });

      // Group 19 also flags the activity terrain introduction guide to be shown.
      if (curCfg.Group == 19) {
            GameEntity.ActivityTerrain.SetIsShowActTerrainIntroductionGuide(true);
      }
    }

    [EventBinding(Event_Guide_FinishGuide)]
    private void OnFinishGuideStep(BaseEventArgs args)
    {
      // 结束引导步骤时
      UIGuideWindow guideWin = GameEntity.UICtrl.GetOpenWindow<UIGuideWindow>();
      // Only the mask and finger are hidden, so the window stays open until its group finishes;
      // nothing happens if it is not open or IsOpening is false.
      if (guideWin != null && guideWin.IsOpening)
        guideWin.HideMaskAndFinger();
    }

    [EventBinding(Event_Guide_FinishGroup)]
    private void OnFinishGuideGroup(BaseEventArgs args)
    {
      // 结束引导组时
      GameEntity.UICtrl.CloseWindow<UIGuideWindow>();
      // Order matters: the window closes and the UI is restored first, then the group's finish
      // action advances the story, then the finished group id is checked, and the task bubble is
      // refreshed last.
      GameEntity.UICtrl.GetOpenWindow<MainWindow>().SetRender(true);
      GameEntity.UICtrl.GetOpenWindow<UIAdBubbleWindow>().SetRender(true);
      // 推进剧情(部分剧情与新手引导挂钩）
      GameEntity.GuideCtrl.InvokeFinishCurGroupAction();

      // The event carries the finished group id as its single int parameter.
      var eventArgsInt = args as EventArgsOne<int>;
      // 引导组完成检查
      GameEntity.GuideCtrl.CheckGuide(GuideCheckType.GuideGroupIsFinish, eventArgsInt.param1);

      GameEntity.GuideCtrl.TryShowGuideTaskBubble();
    }

    [EventBinding(MainTask_StatusChange)]
    private void OnFinishTaskAward(BaseEventArgs args)
    {
      var eventArgsInt = args as EventArgsOne<int>;
      // Payloads of any other type are ignored; param1 is forwarded as the check value.
      if (eventArgsInt != null) {
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.FinishTask, eventArgsInt.param1);
      }
    }

    [EventBinding(MainTask_AfterGetTaskAward)]
    private void OnAfterGetTaskAward(BaseEventArgs args) {
      var eventArgs = args as EventArgsTwo<int, int>;
      if (eventArgs != null) {
        // Only the first of the two int parameters is forwarded.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterGetTaskAward, eventArgs.param1);
      }
    }

    [EventBinding(Event_NoWindow)]
    private void OnNoWindow(BaseEventArgs args)
    {
      GameEntity.GuideCtrl.CheckGuide(GuideCheckType.NoWindowShow);
    }

    // 野外领地建造炉子成功时
    [EventBinding(Event_OnTerrainUpgradeAdded)]
    private void OnTerrainUpgrade(BaseEventArgs args)
    {
      var eventArgs = args as EventArgsTwo<TerrainUpgradeType, float[]>;
      if (eventArgs != null) {
        // The first element of the float array is cast to int, so 3.0f and 3.7f both become id 3;
        // the upgrade type in param1 is not read.
        int id = (int)eventArgs.param2[0];
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.TerrainUpgeade, id);
      }
    }

    [EventBinding(GameEventDefines.AD_OnlineRevenueOpen)]
    private void OnGetDoubleIncome(BaseEventArgs args)
    {
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterGetDoubleIncome);
    }

    /// <summary>
    /// 系统开启后
    /// </summary>
    [EventBinding(Event_SystemStatus_Unlock)]
    private void OnSystemStatusUnlock(BaseEventArgs args)
    {
      GameEntity.GuideCtrl.CheckGuide(GuideCheckType.UnlockSystem);
    }

    /// <summary>
    /// 领取了地皮解锁奖励
    /// </summary>
    [EventBinding(Event_UnlockNewTerrainReward_Receive)]
    private void OnReceivedUnlockTerrainReward(BaseEventArgs args)
    {
      GameEntity.GuideCtrl.CheckGuide(GuideCheckType.UnlockTerrainRewardReceived);
    }

    /// <summary>
    /// 后的探索宝箱回收
    /// </summary>
    [EventBinding(Event_ExploreChestRecycle)]
    private void OnExploreChestRecycle(BaseEventArgs args)
    {
      GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterExploreUnlockChestRecycle);
    }

    [EventBinding(Event_OnTechnologyUpgraded)]
    private void OnTechnologyUpgradeSucc(BaseEventArgs args)
    {
      var eventArgs = args as EventArgsTwo<TechnologyBuffEnum, bool>;
      // The payload is only type-checked; neither the buff enum nor the flag changes which check
      // runs.
      if (eventArgs == null) return;

      GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterTechnologyUpgrade);
    }

    [EventBinding(Event_DrawCoinNumChanged)]
    private void OnDrawCoinChange(BaseEventArgs args)
    {
      var eventArgs = args as EventArgsThree<int, bool, double>;
      if (eventArgs != null) {
        // 只处理获取的逻辑
        if (!eventArgs.param2)
          return;

        // Reached only when param2 is true; the int and double values are not read.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.GetDrawCoinProp);
      }
    }

    /// <summary>
    /// 探索领地状态变化
    /// </summary>
    /// <param name="args"></param>
    [EventBinding(GameEventDefines.ActivityTerrain_StateChange)]
    private void OnActivityTerrainStateChange(BaseEventArgs args)
    {
      GameEntity.GuideCtrl.CheckGuide(GuideCheckType.ActivityTerrainState);
    }

    /// <summary>
    /// 老虎机排名活动状态
    /// </summary>
    [EventBinding(GameEventDefines.Event_OnSlotMachine_RankDuringChange)]
    private void OnSlotMachineRankDuingChange(BaseEventArgs args)
    {
      GameEntity.GuideCtrl.CheckGuide(GuideCheckType.ActTimedRankingActivityState);
    }

    /// <summary>
    /// 探索区域5Boss击败
    /// </summary>
    [EventBinding(GameEventDefines.ActivityTerrain_ChallengBossVictory)]
    private void OnActTerrain5BossDefeat(BaseEventArgs args)
    {
      var eventArgs = args as EventArgsOne<int>;
      if (eventArgs != null) {
        int chapter = eventArgs.param1;
        // The chapter from param1 is passed as the check value.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.ActTerrain5BossDefeat, chapter);
      }
    }

    /// <summary>
    /// 当前引导任务组的引导结束时
    /// </summary>
    [EventBinding(GameEventDefines.GuideTask_TaskGroup_End)]
    private void OnGuideTaskGroupEnd(BaseEventArgs args)
    {
      // The null-conditional call does nothing when MainWindow is not open.
      GameEntity.UICtrl.GetOpenWindow<MainWindow>()?.HideGuideBubble();
    }

    /// <summary>
    /// 引导任务组当前引导任务阶段变化
    /// </summary>
    [EventBinding(GameEventDefines.GuideTask_TaskPhase_Change)]
    private void OnGuideTaskPhaseChange(BaseEventArgs args)
    {
      GameEntity.GuideCtrl.TryShowGuideTaskBubble();

      // The bubble refresh always runs; the off-screen bubble below is shown only while
      // CurTaskGroupID is positive.
      if (GameEntity.GuideCtrl.CurTaskGroupID > 0) {
        // 剧情根节点不在主相机画面内时显示引导气泡
        if (GameEntity.GuideCtrl.StoryPosRoot != null && GameEntity.CameraCtrl.IsInAreaOfScreen(AxisType.Both, GameEntity.GuideCtrl.StoryPosRoot.position) == false) {
          // Shown when the story root fails the both-axes screen test; a null StoryPosRoot skips
          // it.
          GameEntity.UICtrl.GetOpenWindow<MainWindow>()
            ?.ShowGuideBubble(GameEntity.GuideCtrl.CurGuideBubbleIconPath);
        }
      }
    }

    /// <summary>
    /// 主场景/探索场景切换
    /// </summary>
    [EventBinding(GameEventDefines.LoadTerrain_OnStartLoad)]
    private void OnMainTerrainChange(BaseEventArgs args)
    {
      // 探索地形中不触发
      if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        return;

      var eventArgs = args as EventArgsOne<bool>;
      // Guides and guide tasks are finished only when the event's bool is true; a false value or
      // another payload type leaves them running.
      if (eventArgs != null && eventArgs.param1) {
        GameEntity.GuideCtrl.FinishGuideAndGuideTasksWhenTerrainChange();
      }
    }

    /// <summary>
    /// 引导气泡检查
    /// </summary>
    /// <param name="args"></param>
    [EventBinding(Event_GbNotInScreenEvent)]
    private void OnGuideBubbleCheck(BaseEventArgs args)
    {
      var eventArgs = args as EventArgsTwo<string, bool>;
      if (eventArgs != null) {
        var eventName = eventArgs.param1;
        var isInScreen = eventArgs.param2;

        // Bubbles are left untouched until the current task group phase is complete.
        if (GuideCfgHelper.IsCurTaskGroupPhaseComplete() == false)
          return;

        // Only the name from GuideTempData.GuideBubbleCheckEventName is handled: on screen hides
        // the bubble, off screen shows it with the current icon.
        if (eventName == GuideTempData.GuideBubbleCheckEventName) {
          if (isInScreen) {
            GameEntity.UICtrl.GetOpenWindow<MainWindow>()?.HideGuideBubble();
          } else {
            GameEntity.UICtrl.GetOpenWindow<MainWindow>()
              ?.ShowGuideBubble(GameEntity.GuideCtrl.CurGuideBubbleIconPath);
          }
        }
      }
    }
  }
