/*
 * Runs a slot-machine activity: InitCtrl loads the config for the current activity scene, then
 * builds three tables that map a check type to discount ids, multiplier indexes and rank-period
 * ids. Outside callers pass a check type to CheckDiscount, CheckMultipleUnlock or CheckRankDuring,
 * so only the entries registered under that type are evaluated. Starting a discount or a rank
 * period records it in the shared SlotMachine data and starts a one-second timer whose callback
 * raises countdown events and closes the period once the data reports it over. A draw is two calls
 * in order: StartRaffle spends props and picks resultId, then GetReward grants the props and plays
 * the fly animation. Both read curMultipleIndex, which ChangeMultiple sets.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class SlotMachineCtrl : BaseCtrl
{
    /// <summary>
    /// Timer key for the discount countdown. Every add and remove goes through this key, so only
    /// one discount timer exists at a time.
    /// </summary>
    private const string SlotMachineCtrlCheckDiscountTimer = "SlotMachineCtrlCheckDiscountTimer";
    /// <summary>
    /// Timer key for the rank-period countdown, used the same way as the discount key.
    /// </summary>
    private const string SlotMachineCtrlCheckRankDuringTimer = "SlotMachineCtrlCheckRankDuringTimer";

    /// <summary> 检查对象 </summary>
    private SlotMachineCheckerHelper helper = new SlotMachineCheckerHelper();

    /// <summary> 折扣类型字典 </summary>
    private Dictionary<SlotMachineCheckType, HashSet<int>> discountCheckDic = new Dictionary<SlotMachineCheckType, HashSet<int>>();

    /// <summary> 倍率类型字典 </summary>
    private Dictionary<SlotMachineCheckType, HashSet<int>> multipleCheckDic = new Dictionary<SlotMachineCheckType, HashSet<int>>();

    /// <summary> 排行榜类型字典 </summary>
    private Dictionary<SlotMachineCheckType, HashSet<int>> rankDuringCheckDic = new Dictionary<SlotMachineCheckType, HashSet<int>>();

    /// <summary> 查询过添加检查类型 </summary>
    private bool isAddCheckType = false;

    /// <summary> 当前的倍率index </summary>
    private int curMultipleIndex = 0;

    public int CurMultipleIndex { get { return curMultipleIndex; } }

    /// <summary> 当前开出的结果 </summary>
    public SlotMachineRewardType resultId = SlotMachineRewardType.None;

    /// <summary> 当前开出的结果物品 </summary>
    public BaseRewardItem RewardItem { get; private set; }

    /// <summary>
    /// Config for the current activity scene, loaded by IsInit. While it is null, OpenWindow,
    /// OpenRankWindow, StartRaffle and InitMultipleCheckDic return early.
    /// </summary>
    private Data_SlotMachine cfg;

    /// <summary>
    /// Reward table for cfg.Id, loaded by IsInit. StartRaffle and GetDesigns use it to pick and
    /// describe results.
    /// </summary>
    private SlotMachineRewardCfgBase rewardCfg;

    /// <summary>
    /// Config must load before anything else, because InitMultipleCheckDic reads cfg. Checkers are
    /// registered before the tables are built, because building the tables also runs the first
    /// discount and rank checks.
    /// </summary>
    public override void InitCtrl()
    {
        //静态数据没有读取成功
        if (!IsInit())
        {
            // With no slot machine or reward config for this scene, the tables stay empty, so
            // later Check* calls find nothing to evaluate.
            return;
        }

        //初始化检查对象
        InitCheckHelper();

        //初始化检查字典
        InitCheckDic();
    }

    /// <summary>
    /// Resets discount, multiplier and draw state and stops the discount countdown timer.
    /// </summary>
    public void Dispose()
    {
        discountCheckDic.Clear();
        multipleCheckDic.Clear();
        curMultipleIndex = 0;
        resultId = SlotMachineRewardType.None;
        cfg = null;
        GameEntity.TimerCtrl.RemoveTimerByKey(SlotMachineCtrlCheckDiscountTimer);
    }

    #region 初始化

    /// <summary>
    /// 初始化检查字典
    /// </summary>
    private void InitCheckDic()
    {
        //折扣
        InitDiscountCheckDic();

        //倍率
        InitMultipleCheckDic();

        //排行榜
        InitRankDuringCheckDic();

        //添加折扣计时器
        CheckAddTimer();

        //添加排行榜计时器
        CheckAddRankDuringTimer();
    }

    /// <summary>
    /// 初始化折扣检查字典
    /// </summary>
    private void InitDiscountCheckDic()
    {
        // Discounts already in the triggered list are skipped, so a discount fires at most once
        // across sessions.
        foreach (var id in SlotMachinecfgHelper.GetAllDiscountIds())
        {
            // The triggered list is the persistent record. Ids added to the table are never
            // removed from it, so CanDisCount checks the list again before starting one.
            if (GameEntity.DataCtrl.SlotMachine.HasInDiscountList(id)) continue;
            AddBundleToCheckTypeDic(id);
        }

        // Adds the id under every trigger type its config lists. HashSet ignores a repeated id
        // under the same type.
        void AddBundleToCheckTypeDic(int discountId)
        {
            foreach (var type in SlotMachinecfgHelper.GetDiscountCfg(discountId).GetAllTriggerCheckTypes())
            {
                // GetOrAdd supplies the set for this type, creating it on first use.
                discountCheckDic.GetOrAdd(type).Add(discountId);
            }
        }
    }

    /// <summary>
    /// 初始化检查对象
    /// </summary>
    private void InitCheckHelper()
    {
        // A repeated InitCtrl call skips checker registration and the missing-checker log.
        if (isAddCheckType) return;
        helper.InitCheckers();
        // Logs an error for each configured check type that has no checker, but does not stop
        // initialisation.
        CheckIsAllCheckersInit();
        isAddCheckType = true;

        void CheckIsAllCheckersInit()
        {
            foreach (var checkType in SlotMachinecfgHelper.GetAllCheckTypes())
            {
                if (!helper.ContainsChecker((int)checkType))
                {
                    Debug.LogError($"没有定义检查方法的教官礼包检查类型：{checkType}{(int)checkType}，请添加检查方法！");
                }
            }
        }
    }

    #endregion

    #region 折扣

    /// <summary>
    /// 获取当前条件所需礼包Id（HashSet）
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private HashSet<int> GetDiscountIdsByCheckType(SlotMachineCheckType type)
    {
        // An unknown type yields a fresh empty set, so callers can loop without a null check. A
        // known type returns the stored set itself.
        if (!discountCheckDic.ContainsKey(type))
        {
            return new HashSet<int>();
        }
        return discountCheckDic[type];
    }

    /// <summary>
    /// 通过检查类型检查
    /// </summary>
    /// <param name="checkType"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public bool CheckByType(SlotMachineCheckType checkType, params int[] args)
    {
        // Copies the params into a list and back into an array, then asks the helper to evaluate
        // the integer value of checkType. For example, CheckByType(DeviceLvReach, 5) passes [5].
        List<int> newArgs = new List<int>();
        newArgs.AddRange(args);
        if (helper.Check((int)checkType, newArgs.ToArray()))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查是否有礼包可触发折扣
    /// </summary>
    /// <param name="checkType"></param>
    public void CheckDiscount(SlotMachineCheckType checkType)
    {
        // Only one discount period runs at a time. While one is active, new triggers are ignored.
        if (GameEntity.DataCtrl.SlotMachine.HasInDiscountDuring())
        {
            return;
        }

        // The loop has no break, so every qualifying id in the set starts in this call. Each one
        // adds its minutes, and the last one becomes the current discount id.
        foreach (var discountId in GetDiscountIdsByCheckType(checkType))
        {
            if (CanDisCount(discountId))
            {
                StartDiscount(discountId);
            }
        }
    }

    /// <summary>
    /// 打开界面需要触发所有的检查
    /// </summary>
    private void CheckAllDiscountDuring()
    {
        //活动开启时长达到
        CheckDiscount(SlotMachineCheckType.AfterActivityOpenHours);

        //完成任务
        CheckDiscount(SlotMachineCheckType.CompleteTask);

        //设施等级
        CheckDiscount(SlotMachineCheckType.DeviceLvReach);

        //里程碑阶段
        CheckDiscount(SlotMachineCheckType.MilestonePhaseReach);
    }

    /// <summary>
    /// 开始折扣
    /// </summary>
    private void StartDiscount(int discountId)
    {
        // Records the id as triggered so CanDisCount rejects it from now on, extends the discount
        // time by the config's During value, and stores the current id that CostProp uses for
        // discounted prices.
        Data_SlotMachineDiscountCfg cfg = SlotMachinecfgHelper.GetDiscountCfg(discountId);
        GameEntity.DataCtrl.SlotMachine.AddInDiscountList(discountId);
        GameEntity.DataCtrl.SlotMachine.AddDiscountMinutes(cfg.baseCfg.During);
        GameEntity.DataCtrl.SlotMachine.SetCurDiscountId(discountId);
        // Tells listeners that a discount is now running.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnSlotMachine_DiscountStatusChange", true));
        // Removing the key before adding it restarts the countdown cleanly if a timer already
        // exists.
        GameEntity.TimerCtrl.RemoveTimerByKey(SlotMachineCtrlCheckDiscountTimer);
        GameEntity.TimerCtrl.AddTimer(SlotMachineCtrlCheckDiscountTimer, 1.0f, -1, CheckDiscountOver, "Default");
    }

    /// <summary>
    /// 是否能触发折扣
    /// </summary>
    /// <param name="rankId"></param>
    /// <returns></returns>
    private bool CanDisCount(int rankId)
    {
        //是否已触发过该折扣
        if (GameEntity.DataCtrl.SlotMachine.HasInDiscountList(rankId)) return false;

        //检查礼包引导条件
        return SlotMachinecfgHelper.GetDiscountCfg(rankId).Check();
    }

    /// <summary>
    /// 检查添加计时器
    /// </summary>
    private void CheckAddTimer()
    {
        // At init, a discount still running from saved data only needs its countdown resumed.
        // Otherwise the four init-time triggers run and may start a new discount.
        if (GameEntity.DataCtrl.SlotMachine.HasInDiscountDuring())
        {
            if (!GameEntity.TimerCtrl.ExistTimer(SlotMachineCtrlCheckDiscountTimer))
            {
                GameEntity.TimerCtrl.AddTimer(SlotMachineCtrlCheckDiscountTimer, 1.0f, -1, CheckDiscountOver, "Default");
            }
        }
        else { CheckAllDiscountDuring(); }
    }

    /// <summary>
    /// 检查折扣是否结束
    /// </summary>
    private void CheckDiscountOver()
    {
        // Raised every tick so the UI can refresh the remaining time.
        GameEntity.EventCtrl.TriggerEvent("Event_OnSlotMachineDiscount_CountDown");
        // Once the data reports the period over, the timer stops, listeners receive false, and all
        // init-time triggers run again so a next eligible discount can start right away.
        if (!GameEntity.DataCtrl.SlotMachine.HasInDiscountDuring())
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(SlotMachineCtrlCheckDiscountTimer, false);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnSlotMachine_DiscountStatusChange", false));
            CheckAllDiscountDuring();
        }
    }

    #endregion

    #region 倍率解锁

    /// <summary>
    /// 初始化倍率检查字典
    /// </summary>
    private void InitMultipleCheckDic()
    {
        // Without cfg there are no multiplier arrays to read.
        if (cfg == null) return;

        var unlockTypes = cfg.MultUnlockTypes;
        var multiples = cfg.Multiples;

        // MultUnlockTypes, Multiples and MultUnlockValues are parallel arrays read with the same
        // index.
        for (int i = 0; i < unlockTypes.Length; i++)
        {
            // A type of zero or less means the multiplier needs no condition, so its value is
            // added to the unlocked list on every init. For example, with MultUnlockTypes [0, 3]
            // and Multiples [1, 5], multiplier 1 is unlocked directly and index 1 is registered
            // under check type 3.
            if (unlockTypes[i] <= 0)
            {
                GameEntity.DataCtrl.SlotMachine.AddInUnlockMultipleList(multiples[i]);
                continue;
            }

            // The positive type is cast to SlotMachineCheckType, and the index, not the
            // multiplier, is stored.
            multipleCheckDic.GetOrAdd((SlotMachineCheckType)unlockTypes[i]).Add(i);
        }
    }

    /// <summary>
    /// 检查是否能解锁倍率
    /// </summary>
    /// <param name="checkType"></param>
    public void CheckMultipleUnlock(SlotMachineCheckType checkType)
    {
        // Every qualifying index in the set is unlocked in one call, because the loop has no
        // break.
        foreach (var id in GetUnlockMultipleByCheckType(checkType))
        {
            if (CanUnlockMultiple(id))
            {
                UnlcokMultiple(id);
            }
        }
    }

    /// <summary>
    /// 解锁倍率
    /// </summary>
    /// <param name="multipleIndex"></param>
    private void UnlcokMultiple(int multipleIndex)
    {
        // The unlocked list stores the multiplier value taken from the index, not the index
        // itself.
        var multiples = cfg.Multiples;
        GameEntity.DataCtrl.SlotMachine.AddInUnlockMultipleList(multiples[multipleIndex]);
        GameEntity.EventCtrl.TriggerEvent("Event_OnSlotMachine_UnlockMultiple");
    }

    /// <summary>
    /// 检查能否解锁当前倍率
    /// </summary>
    /// <param name="multipleIndex"></param>
    /// <returns></returns>
    private bool CanUnlockMultiple(int multipleIndex)
    {
        var multiples = cfg.Multiples;
        var unlockTypes = cfg.MultUnlockTypes;
        var unlockValues = cfg.MultUnlockValues;

        // A multiplier that is already unlocked is not checked again.
        int multipleId = multiples[multipleIndex];
        if (GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(multipleId))
        {
            return false;
        }

        // Passes that index's threshold to the checker. For example, with index 1, type 3 and
        // value 10, this becomes CheckByType((SlotMachineCheckType)3, 10).
        return CheckByType((SlotMachineCheckType)unlockTypes[multipleIndex], unlockValues[multipleIndex]);
    }

    /// <summary>
    /// 获取当前条件倍率Id（HashSet）
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private HashSet<int> GetUnlockMultipleByCheckType(SlotMachineCheckType type)
    {
        // Same empty-set fallback as the discount lookup.
        if (!multipleCheckDic.ContainsKey(type))
        {
            return new HashSet<int>();
        }
        return multipleCheckDic[type];
    }
    #endregion endregion

    #region 排行榜

    /// <summary>
    /// 初始化排行榜检查字典
    /// </summary>
    private void InitRankDuringCheckDic()
    {
        // Rank-period ids already in the triggered list are left out of the table.
        foreach (var id in SlotMachinecfgHelper.GetAllRankDuringIds())
        {
            if (GameEntity.DataCtrl.SlotMachine.HasInIsRankList(id)) continue;
            AddBundleToCheckTypeDic(id);
        }

        // Registers the rank-period id under every trigger type in its config.
        void AddBundleToCheckTypeDic(int rankId)
        {
            foreach (var type in SlotMachinecfgHelper.GetRankDuringCfg(rankId).GetAllTriggerCheckTypes())
            {
                rankDuringCheckDic.GetOrAdd(type).Add(rankId);
            }
        }
    }

    /// <summary>
    /// 获取当前条件活动Id（HashSet）
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private HashSet<int> GetRankDuringIdsByCheckType(SlotMachineCheckType type)
    {
        if (!rankDuringCheckDic.ContainsKey(type))
        {
            return new HashSet<int>();
        }
        return rankDuringCheckDic[type];
    }

    /// <summary>
    /// 检查是否能触发排行榜
    /// </summary>
    /// <param name="checkType"></param>
    public void CheckRankDuring(SlotMachineCheckType checkType)
    {
        //确认状态
        if (!GameEntity.DataCtrl.SlotMachine.IsRankUnstart())
        {
            return;
        }

        //赛季剩余时间不足时不开
        if ((GameEntity.ActivityTerrain.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp) / 60 < NormalCfgHelper.Data.SlotMacineRankProhibitTime)
        {
            // Stops when the remaining season time, divided by 60, is below the configured
            // prohibit time. For example, 3000 left gives 50, which is under a limit of 60, so
            // nothing starts.
            return;
        }

        // Stops after the first id that qualifies, so at most one rank period starts per call.
        // When several qualify, HashSet iteration order decides which one wins.
        foreach (var id in GetRankDuringIdsByCheckType(checkType))
        {
            if (CanRankDuring(id))
            {
                StartRankDuring(id);
                break;
            }
        }
    }

    /// <summary>
    /// 开始活动
    /// </summary>
    private void StartRankDuring(int rankId)
    {
        // The circle number is advanced before NPC names are generated, because the names are
        // looked up by the new circle number.
        GameEntity.DataCtrl.SlotMachine.SetRankStatus(SlotMachineRankStatus.Start);
        UpdateRankCircleNum();
        InitRankNpcName();
        Data_SlotMachineRankDuringCfg cfg = SlotMachinecfgHelper.GetRankDuringCfg(rankId);
        // Marks the id as triggered, adds its During minutes, stores it as the current rank id,
        // broadcasts true, and restarts the rank countdown timer.
        GameEntity.DataCtrl.SlotMachine.AddInIsRankList(rankId);
        GameEntity.DataCtrl.SlotMachine.AddRankMinutes(cfg.baseCfg.During);
        GameEntity.DataCtrl.SlotMachine.SetCurRankId(rankId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnSlotMachine_RankDuringChange", true));
        GameEntity.TimerCtrl.RemoveTimerByKey(SlotMachineCtrlCheckRankDuringTimer);
        GameEntity.TimerCtrl.AddTimer(SlotMachineCtrlCheckRankDuringTimer, 1.0f, -1, CheckRankDuringOver, "Default");
    }

    /// <summary>
    /// 更新排行榜轮数
    /// </summary>
    private void UpdateRankCircleNum()
    {
        // Advances the circle by one and wraps back to 1 past the number of configured circles.
        // For example, with 3 circles, circle 3 becomes 1.
        int curCircle = GameEntity.DataCtrl.SlotMachine.GetRankCircleNum();
        curCircle += 1;
        int curCircleCount = SlotMachinecfgHelper.GetCurTerrainCircleDic().Count;
        if (curCircleCount < 0) return;
        if (curCircle > curCircleCount) curCircle = 1;

        GameEntity.DataCtrl.SlotMachine.SetRankCircleNum(curCircle);
    }

    /// <summary>
    /// 初始化排行榜角色名
    /// </summary>
    private void InitRankNpcName()
    {
        // Gives each NPC id of the current circle a random name that is not already in the name
        // dictionary.
        List<int> ids = SlotMachinecfgHelper.GetCurCircleAllNpcId(GameEntity.DataCtrl.SlotMachine.GetRankCircleNum());
        int id;
        string name;
        for (int i = 0; i < ids.Count; i++)
        {
            id = ids[i];
            name = ArenaRobotCfgHelper.GetRandomName();
            if (!GameEntity.DataCtrl.SlotMachine.HasInNpcNameDic(name))
            {
                GameEntity.DataCtrl.SlotMachine.AddInNpcNameDic(id, name);
                continue;
            }
            else
            {
                // On a name collision, the same id is retried. The loop therefore ends only once
                // every id has a distinct name, which needs the name source to supply enough
                // unused names.
                i--;
            }
        }
    }

    /// <summary>
    /// 初始化排行榜角色头像
    /// </summary>
    private void InitRankNpcHeadIcon()
    {
        // Same retry pattern as the names, drawing role ids from PlayerCfgHelper.RoleIdList as
        // head icons.
        List<int> ids = SlotMachinecfgHelper.GetCurCircleAllNpcId(GameEntity.DataCtrl.SlotMachine.GetRankCircleNum());
        int id;
        int headIconId;
        var roleIdList = PlayerCfgHelper.RoleIdList;
        for (int i = 0; i < ids.Count; i++)
        {
            id = ids[i];
            headIconId = RandomUtils.GetRandomInList(roleIdList);
            if (!GameEntity.DataCtrl.SlotMachine.HasInNpcHeadIconDic(headIconId))
            {
                GameEntity.DataCtrl.SlotMachine.AddInNpcHeadIconDic(id, headIconId);
                continue;
            }
            else
            {
                // Retries the same NPC id when the drawn icon is already taken, so the role list
                // needs at least as many entries as there are ids.
                i--;
            }
        }
    }

    /// <summary>
    /// 是否能触发排行榜
    /// </summary>
    /// <param name="rankId"></param>
    /// <returns></returns>
    private bool CanRankDuring(int rankId)
    {
        //是否已触发过该排行榜
        if (GameEntity.DataCtrl.SlotMachine.HasInIsRankList(rankId)) return false;

        //检查活动引导条件
        return SlotMachinecfgHelper.GetRankDuringCfg(rankId).Check();
    }

    /// <summary>
    /// 检查添加计时器
    /// </summary>
    private void CheckAddRankDuringTimer()
    {
        // A started period only needs its timer resumed, and an unstarted one runs all checks. Any
        // other status does nothing here. OnGetReward is the path that resets rank data and runs
        // the checks again.
        if (GameEntity.DataCtrl.SlotMachine.IsRankStart())
        {
            if (!GameEntity.TimerCtrl.ExistTimer(SlotMachineCtrlCheckRankDuringTimer))
            {
                GameEntity.TimerCtrl.AddTimer(SlotMachineCtrlCheckRankDuringTimer, 1.0f, -1, CheckRankDuringOver, "Default");
            }
        }
        else if (GameEntity.DataCtrl.SlotMachine.IsRankUnstart()) { CheckAllRankDuring(); }
    }

    /// <summary>
    /// 检查排行榜是否结束
    /// </summary>
    private void CheckRankDuringOver()
    {
        // Raised every tick for the UI countdown.
        GameEntity.EventCtrl.TriggerEvent("Event_OnSlotMachineRank_CountDown");
        if (!GameEntity.DataCtrl.SlotMachine.HasInRankDuring())
        {
            // Unlike the discount countdown, this does not run the checks again. The next period
            // waits for OnGetReward.
            GameEntity.TimerCtrl.RemoveTimerByKey(SlotMachineCtrlCheckRankDuringTimer, false);
            if (GameEntity.DataCtrl.SlotMachine.IsRankStart())
            {
                // Moves to HasReward only from Start, so a status set elsewhere is not
                // overwritten.
                GameEntity.DataCtrl.SlotMachine.SetRankStatus(SlotMachineRankStatus.HasReward);
            }
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnSlotMachine_RankDuringChange", false));
        }
    }

    /// <summary>
    /// 打开界面需要触发所有的检查
    /// </summary>
    private void CheckAllRankDuring()
    {
        //活动开启时长达到
        CheckRankDuring(SlotMachineCheckType.AfterActivityOpenHours);

        //完成任务
        CheckRankDuring(SlotMachineCheckType.CompleteTask);

        //设施等级
        CheckRankDuring(SlotMachineCheckType.DeviceLvReach);

        //里程碑阶段
        CheckRankDuring(SlotMachineCheckType.MilestonePhaseReach);
    }

    #endregion  

    #region 抽奖

    /// <summary>
    /// 检测配置是否初始化完毕
    /// </summary>
    /// <returns></returns>
    private bool IsInit()
    {
        // The slot machine config is chosen by the current activity scene of the terrain data.
        int type = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
        if (!SlotMachinecfgHelper.HasSlotMachine(type)) return false;

        // cfg is assigned before the reward config is checked, so it keeps the loaded value even
        // when this returns false.
        this.cfg = SlotMachinecfgHelper.GetCfg(type);
        if (this.cfg == null) return false;

        this.rewardCfg = SlotMachinecfgHelper.GetRewardBaseCfg(this.cfg.Id);
        return this.rewardCfg != null;
    }

    /// <summary>
    /// 扣道具
    /// </summary>
    /// <returns></returns>
    private bool CostProp()
    {
        // The cost comes from the discount's cost array while a discount runs, and otherwise from
        // cfg.CostPropNums, both at curMultipleIndex. For example, index 2 with costs [1, 3, 5]
        // costs 5.
        int costPropNum;

        if (GameEntity.DataCtrl.SlotMachine.HasInDiscountDuring())
        {
            costPropNum = SlotMachinecfgHelper.GetDiscountCostPropNums(GameEntity.DataCtrl.SlotMachine.GetCurDiscountId())[this.curMultipleIndex];
        }
        else
        {
            costPropNum = this.cfg.CostPropNums[this.curMultipleIndex];
        }

        // When the backpack cannot pay, the method returns before any score or event.
        if (!GameEntity.BackpackCtrl.CostProps(this.cfg.CostPropIds, costPropNum)) return false;

        //增加排行榜积分
        int rankNum = this.cfg.Multiples[this.curMultipleIndex];
        // Rank score grows by the multiplier value, but only while a rank period has started. The
        // rank change event below is raised regardless of rank status.
        if (GameEntity.DataCtrl.SlotMachine.IsRankStart())
        {
            GameEntity.DataCtrl.SlotMachine.AddRankScore(rankNum);
        }
        //派发上榜通知
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnSlotMachineRank_Change", rankNum));

        // Reports the amount actually spent, so the discounted amount is sent when a discount is
        // active.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnSlotMachine_CostProp", costPropNum));

        return true;
    }

    /// <summary>
    /// 打开老虎机所在UI
    /// </summary>
    public void OpenWindow()
    {
        // Each WindowType opens its own window class. Activity1 to Activity8 call InitView once
        // the window opens, and Activity9 opens with no callback.
        if (cfg == null) return;
        switch (cfg.WindowType)
        {
            case SlotMachineWindowType.Activity1:
                GameEntity.UICtrl.OpenWindow<UISlotMachine_Act1>(win =>
                {
                    win.InitView();
                });
                break;

            case SlotMachineWindowType.Activity2:
                GameEntity.UICtrl.OpenWindow<UISlotMachine>(win =>
                {
                    win.InitView();
                });
                break;

            case SlotMachineWindowType.Activity3:
                GameEntity.UICtrl.OpenWindow<UISlotMachine_Act3>(win =>
                {
                    win.InitView();
                });
                break;

            case SlotMachineWindowType.Activity4:
                GameEntity.UICtrl.OpenWindow<UISlotMachineFishing>(win =>
                {
                    win.InitView();
                });
                break;

            case SlotMachineWindowType.Activity5:
                GameEntity.UICtrl.OpenWindow<UISlotMachineAct5>(win =>
                {
                    win.InitView();
                });
                break;

            case SlotMachineWindowType.Activity6:
                GameEntity.UICtrl.OpenWindow<UISlotMachine_Act6>(win =>
                {
                    win.InitView();
                });
                break;
            case SlotMachineWindowType.Activity7:
                GameEntity.UICtrl.OpenWindow<UISlotMachine_Act7>(win =>
                {
                    win.InitView();
                });
                break;
            case SlotMachineWindowType.Activity8:
                GameEntity.UICtrl.OpenWindow<UISlotMachine_Act8>(win =>
                {
                    win.InitView();
                });
                break;
            case SlotMachineWindowType.Activity9:
                GameEntity.UICtrl.OpenWindow<UISlotMachineWishingWindow>(null);
                break;
            // None and any unmapped value only log an error and open nothing.
            case SlotMachineWindowType.None:
            default:
                Debug.LogError("请添加正确的老虎机UI类型！");
                break;
        }
    }

    /// <summary>
    /// 打开排行榜
    /// </summary>
    public void OpenRankWindow()
    {
        // Activity2 has no rank window case, so it reaches the default error log.
        if (cfg == null) return;
        switch (cfg.WindowType)
        {
            case SlotMachineWindowType.Activity1:
                GameEntity.UICtrl.OpenWindow<UISlotMachineRank_Act1>(null);
                break;

            case SlotMachineWindowType.Activity3:
                GameEntity.UICtrl.OpenWindow<UISlotMachineRank_Act3>(null);
                break;

            case SlotMachineWindowType.Activity4:
                GameEntity.UICtrl.OpenWindow<UISlotMachineRank>(null);
                break;

            case SlotMachineWindowType.Activity5:
                GameEntity.UICtrl.OpenWindow<UISlotMachineRank_Act5>(null);
                break;

            case SlotMachineWindowType.Activity6:
                GameEntity.UICtrl.OpenWindow<UISlotMachineRank_Act6>(null);
                break;
            case SlotMachineWindowType.Activity7:
                GameEntity.UICtrl.OpenWindow<UISlotMachineRank_Act7>(null);
                break;
            case SlotMachineWindowType.Activity8:
                GameEntity.UICtrl.OpenWindow<UISlotMachineRank_Act8>(null);
                break;
            case SlotMachineWindowType.Activity9:
                GameEntity.UICtrl.OpenWindow<UISlotMachineWishingRankWindow>(null);
                break;
            case SlotMachineWindowType.None:
            default:
                Debug.LogError("请添加正确的老虎机UI类型！");
                break;
        }
    }

    /// <summary>
    /// 开始抽奖
    /// </summary>
    /// <returns></returns>
    public SlotMachineRewardType StartRaffle()
    {
        // Without config the draw fails before any props are spent.
        if (this.cfg == null)
        {
            Debug.LogError("抽奖配置数据为null，请检查");
            return SlotMachineRewardType.None;
        }

        // Props are spent before the result is chosen. A failed payment returns None and leaves
        // resultId unchanged.
        if (!CostProp())
        {
            return SlotMachineRewardType.None;
        }

        //特殊的处理初始
        resultId = !GameEntity.DataCtrl.SlotMachine.IsGetFirstExtract() ? this.cfg.FirstSlotStyke : this.rewardCfg.RandomRewardType();

        //派发引导处理
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.SlotMachineRaffleStart);

        // The first draw ever returns cfg.FirstSlotStyke, and every later draw returns the reward
        // table's random pick. Both cases are kept in resultId for GetReward.
        return resultId;
    }

    /// <summary>
    /// 奖励发放
    /// </summary>
    /// <param name="posList"></param>
    public void GetReward(List<Vector3> posList)
    {
        // The finish guide is checked before any reward path, so the guide fires on first and
        // normal draws alike.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.SlotMachineRaffleFinish);
        // The first-ever draw is fully handled by CheckFirstExtract, which grants and animates its
        // props and returns true.
        if (CheckFirstExtract(posList)) return;

        // The reward row is looked up by machine id and the resultId picked in StartRaffle.
        var cfgDatas = SlotMachinecfgHelper.GetRewardCfg(this.cfg.Id, resultId);
        int propId = cfgDatas.PropId;
        double count = cfgDatas.PropCount;

        // The count is scaled by the current multiplier before it is granted. For example,
        // PropCount 10 at multiplier 5 grants 50.
        this.RewardItem = BaseRewardItem.CreateByRewardId(propId, count);
        this.RewardItem.MultiplyCount(this.cfg.Multiples[this.curMultipleIndex]);
        this.RewardItem.RewardGet(false);

        // The reward must be a GamePropsRewardItem, because the cast result is used without a null
        // check.
        var prop = (this.RewardItem as GamePropsRewardItem).PropDetail;
        switch (prop.PropType)
        {
            // Random pieces expand into their individual draw results, and each result flies
            // separately.
            case GamePropsTypeEnum.RandomManagerPiece:
                var pieceDetail = prop as RandomManagerPieceDetail;
                var details = pieceDetail.GetDrawResults();
                PlayFlyProp(details, posList);
                break;
            case GamePropsTypeEnum.RandomDevicePiece:
                var devicePieceDetail = prop as RandomDevicePieceDetail;
                var details2 = devicePieceDetail.GetDrawResults();
                PlayFlyProp(details2, posList);
                break;
            default:
                //获取开出的道具，播放飞行动画
                Vector3 pos = posList[4];
                if (GameEntity.Terrain.CurrentTerrainId == 107)
                {
                    pos = posList[1];
                }
                GameEntity.FlyAnim.PlayDelayFly(prop, 1.12f, pos, GameEntity.FlyAnim.GetAnimTargetPos(prop.PropID));
                break;
        }
    }

    /// <summary>
    /// Merges details with the same prop id, then flies each merged prop. With three or fewer, they
    /// spread around one centre point. With more, item i starts at posList[i], so posList must have
    /// at least that many entries.
    /// </summary>
    private void PlayFlyProp(BasePropDetail[] details, List<Vector3> posList)
    {
        var result = CombineReward(details);
        var count = result.Length;
        var flyPos = new List<Vector3>();
        if (count <= 3)
        {
            if (GameEntity.Terrain.CurrentTerrainId == 107)
            {
                // The centre is posList[1] on terrain id 107 and posList[4] elsewhere, matching
                // the single-prop case in GetReward.
                flyPos = GetFlyPos(posList[1], count);
            }
            else
            {
                flyPos = GetFlyPos(posList[4], count);
            }

        }
        int i = 0;
        foreach (var detail in result)
        {
            var pos = count > 3 ? posList[i] : flyPos[i];
            GameEntity.FlyAnim.PlayDelayFly(detail, 1.12f, pos, GameEntity.FlyAnim.GetAnimTargetPos(detail.PropID));
            i++;
        }
    }

    /// <summary>
    /// 检查了初始抽奖是否是必得奖励
    /// </summary>
    /// <returns></returns>
    private bool CheckFirstExtract(List<Vector3> posList)
    {
        // Marks the first draw as taken before reading the config, so even a missing config does
        // not make this path run again.
        if (!GameEntity.DataCtrl.SlotMachine.IsGetFirstExtract())
        {
            GameEntity.DataCtrl.SlotMachine.GetFirstExtract();

            var firstSlotRewards = this.cfg.FirstSlotReward;
            // FirstSlotReward[0] holds prop ids and FirstSlotReward[1] holds their base counts.
            var props = firstSlotRewards[1];
            if (props == null || props.Length == 0)
            {
                Debug.LogError("老虎机初次抽取奖励未配置！");
                // Returning false sends GetReward on to the normal reward for resultId, which is
                // FirstSlotStyke on a first draw.
                return false;
            }

            var propNums = new int[props.Length];
            int multiple = this.cfg.Multiples[this.curMultipleIndex];
            for (int i = 0; i < props.Length; i++)
            {
                // Each base count is scaled by the current multiplier. For example, counts [2, 4]
                // at multiplier 3 become [6, 12].
                propNums[i] = props[i] * multiple;
            }

            var result = BasePropDetail.Create(firstSlotRewards[0], propNums);
            for (int i = 0; i < result.Length; i++)
            {
                GameEntity.BackpackCtrl.AddProps(result[i], 1);
            }
            //获取开出的道具，播放飞行动画
            PlayFlyProp(result, posList);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sums counts per AwardPropID. For example, A:2, B:1, A:3 becomes A:5 and B:1, so one prop
    /// flies once with its total.
    /// </summary>
    private BasePropDetail[] CombineReward(BasePropDetail[] detail)
    {
        Dictionary<int, double> data = new Dictionary<int, double>();
        for (int i = 0; i < detail.Length; i++)
        {
            var id = detail[i].AwardPropID;
            var count = detail[i].AwardPropCount;
            if (!data.ContainsKey(id))
            {
                data.Add(id, count);
            }
            else
            {
                data[id] += count;
            }
        }

        var result = new BasePropDetail[data.Count];
        int j = 0;
        foreach (var item in data)
        {
            result[j] = BasePropDetail.Create(item.Key, item.Value);
            j++;
        }
        return result;
    }

    /// <summary>
    /// 获取3个飞行位置
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private List<Vector3> GetFlyPos(Vector3 pos, int propCount)
    {
        // Spreads props 2 units apart along the x axis around pos. Two props land at pos ± 1 and
        // three at pos − 2, pos and pos + 2. Any other count returns an empty list.
        List<Vector3> posArray = new List<Vector3>(propCount);
        var disPos = 2;
        if (propCount == 1)
        {
            posArray.Add(pos);
        }
        else if (propCount == 2)
        {
            posArray.Add(pos - Vector3.right * disPos / 2);
            posArray.Add(pos + Vector3.right * disPos / 2);
        }
        else if (propCount == 3)
        {
            posArray.Add(pos - Vector3.right * disPos);
            posArray.Add(pos);
            posArray.Add(pos + Vector3.right * disPos);
        }

        return posArray;
    }

    /// <summary>
    /// 改变倍率
    /// </summary>
    /// <param name="index"></param>
    public void ChangeMultiple(int index)
    {
        // Takes the index as given. Later cost, score and reward lookups index arrays with it
        // directly.
        this.curMultipleIndex = index;
    }

    public int[] GetDesigns()
    {
        // Describes the result of the last StartRaffle through resultId.
        return this.rewardCfg.GetDesigns(resultId);
    }

    public Data_SlotMachine GetSlotMachineData()
    {
        return this.cfg;
    }

    public SlotMachineRewardCfgBase GetSlotMachineRewardBaseData()
    {
        return this.rewardCfg;
    }

    public int GetSlotMachineMultiple()
    {
        // Uses the same index as CostProp and GetReward, so it matches the multiplier applied to
        // the draw.
        return this.cfg.Multiples[this.curMultipleIndex];
    }

    /// <summary>
    /// Returns indexes into the list, not its elements. When n is at least the list count, every
    /// index is returned in order.
    /// </summary>
    public List<int> GetRandomUniqueElements<T>(List<T> list, int n)
    {
        if (list == null || list.Count == 0)
        {
            throw new System.ArgumentException("数组不能为空");
        }

        if (n <= 0)
        {
            throw new System.ArgumentException("n 必须大于 0 且小于等于列表长度");
        }

        HashSet<int> resultIndices = new HashSet<int>();

        if (list.Count <= n)
        {
            for (int i = 0; i < list.Count; i++)
            {
                resultIndices.Add(i);
            }
            return resultIndices.ToList();
        }

        // Draws random indexes until n distinct ones are collected. UnityEngine.Random.Range with
        // ints excludes the maximum, so every index is within the list.
        while (resultIndices.Count < n)
        {
            int randomIndex = UnityEngine.Random.Range(0, list.Count);

            resultIndices.Add(randomIndex);
        }

        return resultIndices.ToList();
    }

    public void OnGetReward()
    {
        // Resets rank data once the reward is claimed, then runs all rank triggers so a new period
        // can start.
        GameEntity.DataCtrl.SlotMachine.ResetRankData();
        CheckAllRankDuring();
    }

    #endregion

}
