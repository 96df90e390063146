/*
 * Drives repeated automatic gear building as a state machine created by AutoBuildGearCtrl. Each
 * cycle plays the build animation and builds up to the configured number of random blueprints into
 * a queue. It then handles the queued gear one at a time: gear that fails the settings is
 * decomposed, while kept gear is shown for comparison and the machine waits for the
 * "Blueprint_OnceAutoBuildEnd" event. Once the queue is empty, the cycle repeats while
 * IsAutoBuilding stays true and prints remain; otherwise the machine stops and its state is reset.
 * The flag is read once per cycle, so ending auto-build lets the current batch finish.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// 自动打造神器 脚本
/// </summary>
public class AutoBuildGear
{
    private bool m_isAutoBuilding = false;
    /// <summary>
    /// The setter is private and raises "Blueprint_IsAutoBuildChange" only when the value actually
    /// changes, so assigning the same value again sends no event.
    /// </summary>
    public bool IsAutoBuilding
    {
        get { return m_isAutoBuilding; }
        private set
        {
            if(!m_isAutoBuilding.Equals(value))
            {
                m_isAutoBuilding = value;
                GameEntity.EventCtrl.TriggerEvent("Blueprint_IsAutoBuildChange");
            }
        }
    }

    private bool m_isPause = false;
    /// <summary>
    /// The public setter raises "Blueprint_IsAutoBuildPause" only on an actual change, and
    /// EndFsmAndClearData sets it back to false.
    /// </summary>
    public bool IsPuase
    {
        get { return m_isPause; }
        set
        {
            if(!m_isPause.Equals(value))
            {
                m_isPause = value;
                GameEntity.EventCtrl.TriggerEvent("Blueprint_IsAutoBuildPause");
            }
        }
    }

    private FSM<AutoBuildGearState> fsm;
    /// <summary>
    /// Gear built in the current batch: GetBuildGear fills it, and each entry into ProcessOneGear
    /// takes one item.
    /// </summary>
    private Queue<GearInfo> gearInfoQueue = new Queue<GearInfo>();
    /// <summary>
    /// The end event sets this flag and OnUpdate_ProcessOneGear polls it; it is cleared on every
    /// entry into ProcessOneGear.
    /// </summary>
    private bool isCurBuildEnd = false;
    /// <summary>
    /// Kept apart from IsAutoBuilding because EndAutoBuild clears that flag while the machine keeps
    /// running until CheckAutoBuildEnd.
    /// </summary>
    private bool isFsmRunning = false;
    private GearInfo curGearInfo;

    public AutoBuildGear()
    {
        initFSM();
    }

    public void StartAutoBuild()
    {
        if (IsAutoBuilding)
        {
            return;
        }
        // Auto-build refuses to start when no prints are left.
        int maxPrintNum = GameEntity.DataCtrl.Blueprint.GetRandomPrintNum();
        if(maxPrintNum < 1)
        {
            return;
        }
        IsAutoBuilding = true;
        // If EndAutoBuild was called but the batch is still running, setting the flag again is
        // enough, because CheckAutoBuildEnd will then loop instead of stopping. Starting again
        // here would also add a second listener.
        if (isFsmRunning)
        {
            return;
        }
        isFsmRunning = true;
        // The listener is added once per real start and removed in EndFsmAndClearData.
        GameEntity.EventCtrl.AddListener("Blueprint_OnceAutoBuildEnd", OnOnceAutoBuildEnd);
        fsm.StartFsm(AutoBuildGearState.PlayBuildAnim, true);
    }

    /// <summary>
    /// Only clears the flag; the queued gear is still processed and the machine stops at the next
    /// CheckAutoBuildEnd.
    /// </summary>
    public void EndAutoBuild()
    {
        IsAutoBuilding = false;
    }

    /// <summary>
    /// Clears every flag, including the controller's IsBuilding, stops the machine, drops
    /// unprocessed gear and unsubscribes, so a later StartAutoBuild begins from empty state.
    /// </summary>
    private void EndFsmAndClearData()
    {
        IsPuase = false;
        IsAutoBuilding = false;
        GameEntity.AutoBuildGear.IsBuilding = false;
        fsm.EndFsm();
        isFsmRunning = false;
        gearInfoQueue.Clear();
        GameEntity.EventCtrl.RemoveListener("Blueprint_OnceAutoBuildEnd", OnOnceAutoBuildEnd);
    }

    private void OnOnceAutoBuildEnd(BaseEventArgs args)
    {
        isCurBuildEnd = true;
    }


    #region FSM STATE

    /// <summary>
    /// There is one state per step, and ProcessOneGear is the only one with an update callback,
    /// because it waits on an outside event instead of moving on by itself.
    /// </summary>
    private void initFSM()
    {
        fsm = GameEntity.FsmCtrl.CreateFSM<AutoBuildGearState>("AutoBuildGear");
        fsm.AddState(new FsmState<AutoBuildGearState>(AutoBuildGearState.PlayBuildAnim)
            .OnEnter(OnEnter_PlayBuildAnim)
        );
        fsm.AddState(new FsmState<AutoBuildGearState>(AutoBuildGearState.GetBuildGear)
            .OnEnter(OnEnter_GetBuildGear)
        );
        fsm.AddState(new FsmState<AutoBuildGearState>(AutoBuildGearState.ProcessOneGear)
            .OnEnter(OnEnter_ProcessOneGear)
            .OnUpdate(OnUpdate_ProcessOneGear)
        );
        fsm.AddState(new FsmState<AutoBuildGearState>(AutoBuildGearState.CheckIsAnyGearNotProcess)
            .OnEnter(OnEnter_CheckIsAnyGearNotProcess)
        );
        fsm.AddState(new FsmState<AutoBuildGearState>(AutoBuildGearState.ThisAutoBuildEnd)
            .OnEnter(OnEnter_ThisAutoBuildEnd)
        );
        fsm.AddState(new FsmState<AutoBuildGearState>(AutoBuildGearState.CheckAutoBuildEnd)
            .OnEnter(OnEnter_CheckAutoBuildEnd)
        );
    }

    // 每次开始打造，都会播放一次动画
    private void OnEnter_PlayBuildAnim()
    {
        OnEnter_PlayBuildAnim_1().Coroutine();
    }

    private async ETTask OnEnter_PlayBuildAnim_1()
    {
        // Waits for the controller's animation, which also sets IsBuilding to true, before
        // building.
        await GameEntity.AutoBuildGear.PlayBuildAnim();
        fsm.SetState(AutoBuildGearState.GetBuildGear);
    }

    // 获取神器，获取随机打造后的神器加入队列
    private void OnEnter_GetBuildGear()
    {
        OnEnter_GetBuildGear_1().Coroutine();
    }

    private async ETTask OnEnter_GetBuildGear_1()
    {
        // The cost is read through the controller's AutoBuildGear instance.
        int BlueprintCostEachBuild = GameEntity.AutoBuildGear.AutoBuildGear.GetBlueprintCost();
        int maxPrintNum = GameEntity.DataCtrl.Blueprint.GetRandomPrintNum();
        // Builds no more than the prints on hand; for example, a cost of 3 with 2 prints left
        // gives 2 builds.
        int buildCount = Math.Min(BlueprintCostEachBuild, maxPrintNum);
        for (int i = 0; i < buildCount; i++)
        {
            // A 0.05 s wait separates each build.
            await new WaitForSeconds(0.05f);
            GearInfo gearInfo = GameEntity.Blueprint.BuildOneRandomBlueprint();
            gearInfoQueue.Enqueue(gearInfo);
        }

        fsm.SetState(AutoBuildGearState.ProcessOneGear);
    }

    // 处理队列第一个神器
    // 如果是不满足设置的神器，直接分解
    // 如果是满足设置的，就显示出来，然后等Update中检查到处理结束后再继续。 
    private void OnEnter_ProcessOneGear()
    {
        // Cleared before the gear is handled, so an end event raised while handling this gear is
        // not wiped out by a later reset.
        isCurBuildEnd = false;

        // Entry requires a non-empty queue; GetBuildGear and CheckIsAnyGearNotProcess are the only
        // transitions into this state.
        curGearInfo = gearInfoQueue.Dequeue();

        bool gearMeetAutoBuildSettings = GameEntity.AutoBuildGear.IsGearMeetAutoBuildSettings(curGearInfo);
        if (!gearMeetAutoBuildSettings)
        {
            // Decomposing also raises the end event through EndBuild, so the update step moves on
            // without showing any UI.
            GameEntity.AutoBuildGear.BuildEndAndDecomposeGear(curGearInfo);
            return;
        }

        // For kept gear nothing on this path raises the end event; the machine waits until it is
        // raised after the comparison.
        GameEntity.AutoBuildGear.TryShowUIGearCompareWindow(curGearInfo);
    }

    // 等待这个神器处理结束（event），然后进入“检查是否全部处理”
    private void OnUpdate_ProcessOneGear()
    {
        if (isCurBuildEnd)
        {
            fsm.SetState(AutoBuildGearState.CheckIsAnyGearNotProcess);
        }
    }

    // 检查队列中是否还有未处理的神器，如果有则 gotoState(处理一个神器)，否则 gotoState(一次打造结束)
    private void OnEnter_CheckIsAnyGearNotProcess()
    {
        if(gearInfoQueue.Count > 0)
        {
            fsm.SetState(AutoBuildGearState.ProcessOneGear);
            return;
        }

        fsm.SetState(AutoBuildGearState.ThisAutoBuildEnd);
    }

    private void OnEnter_ThisAutoBuildEnd()
    {
        fsm.SetState(AutoBuildGearState.CheckAutoBuildEnd);
    }

    // 检查客户端热卖图数量，如果不足1，调用AutoBuildGear.EndAutoBuild()
    // 检查 IsAutoBuilding ，如果为真则此次一定要执行 GotoState(执行播放动画)，反之 状态机.EndFSM
    private void OnEnter_CheckAutoBuildEnd()
    {
        int maxPrintNum = GameEntity.DataCtrl.Blueprint.GetRandomPrintNum();
        if (maxPrintNum < 1)
        {
            GameEntity.AutoBuildGear.EndAutoBuild();
        }

        if(IsAutoBuilding)
        {
            // IsBuilding is cleared before looping, so the next PlayBuildAnim sets it true again
            // and listeners see a change on every cycle.
            GameEntity.AutoBuildGear.IsBuilding = false;
            fsm.SetState(AutoBuildGearState.PlayBuildAnim);
            return;
        }
        
        EndFsmAndClearData();
    }

    #endregion

    #region Settings & Requirement

    /// <summary>
    /// The cost is read once per batch, while the quality and income settings are read for each
    /// gear in IsGearMeetAutoBuildSettings.
    /// </summary>
    public int GetBlueprintCost()
    {
        return settings.BlueprintCostEachBuild;
    }

    public void SetBlueprintCost(int cost)
    {
        settings.BlueprintCostEachBuild = cost;
    }

    public void SetMinimumGearQuality(EquipQuality quality)
    {
        settings.MinimumGearQuality = quality;
    }

    public EquipQuality GetMinimumGearQuality()
    {
        return settings.MinimumGearQuality;
    }

    public bool IsNeedHigherIncomeGear()
    {
        return settings.IsNeedHigherIncome;
    }

    public void SetIsNeedHigherIncomeGear(bool isNeed)
    {
        settings.IsNeedHigherIncome = isNeed;
    }

    /// <summary>
    /// Holds the defaults from AutoBuildGearSettings until a setter changes them.
    /// </summary>
    private AutoBuildGearSettings settings = new AutoBuildGearSettings();

    #endregion
}
