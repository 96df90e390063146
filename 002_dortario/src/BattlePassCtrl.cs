/*
 * Runs the battle pass lifecycle and rewards on top of the shared BattlePassInfo object held by
 * DataCtrl; the class itself keeps only two timer keys. InitCtrl reads the stored status and picks
 * a timer: a per-second countdown while the pass runs, or a cooldown watcher after it ends. It can
 * also auto-start pass 1 when the system is unlocked but no pass is open. Experience from diamond
 * purchases and tasks enters through AddBattlePassExp, which recomputes the level from total
 * experience and unlocks level rewards in the normal tier and in each bought VIP tier. Rewards are
 * claimed one at a time through TryGetBattlePassReward or in bulk at expiry, and the reward-list
 * helpers add up amounts per reward id across levels.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Dortario.PB;
using UnityEngine;

public class BattlePassCtrl : BaseCtrl
{
    /// <summary>
    /// Timer keys checked by ExistTimer, so StartTimer and StartCDTimer add at most one timer each;
    /// RemoveAllTimer clears both by these keys.
    /// </summary>
    private const string TK_BATTLEPASS = "TK_BATTLEPASS";
    private const string TK_BATTLEPASS_CD = "TK_BATTLEPASS_CD";

    /// <summary>
    /// Read through on every access rather than cached, so all getters and writes in this class act
    /// on whatever info object DataCtrl currently holds.
    /// </summary>
    public BattlePassInfo BattlePassInfo { get => GameEntity.DataCtrl.BattlePassData.BattlePassInfo; }
    public bool IsOpen => GameEntity.DataCtrl.BattlePassData.IsOpen;
    public BattlePassStatus BPStatus => BattlePassInfo.Status;
    /// <summary>
    /// Start, expiry and cooldown-end times are converted from the protobuf timestamps to local
    /// DateTime on each access.
    /// </summary>
    public DateTime BPStartTime => ProtobufExtension.ToLocalDateTime(BattlePassInfo.StartTime);
    public DateTime BPExpireTime => ProtobufExtension.ToLocalDateTime(BattlePassInfo.ExpiredTime);
    public DateTime BPCDOverTime => ProtobufExtension.ToLocalDateTime(BattlePassInfo.CdOverTime);
    /// <summary>
    /// Only status None can start a pass here; InProgress, TimeOver and Expired only attach timers.
    /// </summary>
    public override void InitCtrl()
    {
        if (BattlePassInfo.Status == BattlePassStatus.InProgress)
            StartTimer();
        else if (BattlePassInfo.Status == BattlePassStatus.TimeOver)
        {
            // TimeOver is moved to Expired by direct assignment, not SetBattlePassStatus, so no
            // status-change event is raised during init.
            BattlePassInfo.Status = BattlePassStatus.Expired;
            StartCDTimer();
        }
        else if (BattlePassInfo.Status == BattlePassStatus.Expired)
        {
            StartCDTimer();
        }
        else if (BattlePassInfo.Status == BattlePassStatus.None)
        {
            // Auto-starts pass id 1 only when the system is unlocked and DataCtrl reports no open
            // pass.
            if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BattlePass) && !IsOpen)
                GameEntity.BattlePassCtrl.StartBattlePass(1);
        }
    }
    /// <summary>
    /// Order matters: old task ids and BattlePassTask statistics are cleared before the new pass
    /// info is built, and BattlePassTask.InitCtrl runs last so its IsOpen check and daily-task
    /// registration see the fresh info.
    /// </summary>
    public void StartBattlePass(int passId)
    {
        //首先清理普通任务的记录
        GameEntity.DataCtrl.Task.ClearBattlePassTaskIds();
        GameEntity.DataCtrl.Task.RemoveAllStatisticTaskByTaskSystem(TaskSystemEnum.BattlePassTask);
        GameEntity.DataCtrl.BattlePassData.InitBattlePassInfo(passId);
        GameEntity.BattlePassTask.InitCtrl();
    }

    public void StartTimer()
    {
        if (!GameEntity.TimerCtrl.ExistTimer(TK_BATTLEPASS))
        {
            // The callback polls remaining time from DataCtrl instead of counting ticks itself, so
            // it stays correct even if ticks are delayed.
            GameEntity.TimerCtrl.AddTimer(TK_BATTLEPASS, 1, -1, new TimerCallBack(() =>
            {
                var timeDuration = GameEntity.DataCtrl.BattlePassData.BattlePassRemainingTime;
                // While time remains, every tick broadcasts the remaining duration; once it
                // reaches 0 or below, the timer removes itself first, so TimerEnd fires only once.
                // The status itself is not changed here.
                if (timeDuration > 0)
                    GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.BattlePass_TimerDuration.ToString(), timeDuration));
                else
                {
                    GameEntity.TimerCtrl.RemoveTimerByKey(TK_BATTLEPASS);
                    GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BattlePass_TimerEnd);
                }
            }), destroyOnSceneChange: false);
        }
    }
    public void StartCDTimer()
    {
        if (!GameEntity.TimerCtrl.ExistTimer(TK_BATTLEPASS_CD))
        {
            GameEntity.TimerCtrl.AddTimer(TK_BATTLEPASS_CD, 1, -1, new TimerCallBack(() =>
            {
                // The cooldown timer raises no per-tick event; it only watches for the end and
                // then removes itself before raising CDTimerEnd.
                if (GameEntity.DataCtrl.BattlePassData.BattlePassCDRemainingTime <= 0)
                {
                    GameEntity.TimerCtrl.RemoveTimerByKey(TK_BATTLEPASS_CD);
                    GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BattlePass_CDTimerEnd);
                }
            }), destroyOnSceneChange: false);
        }
    }
    public void RemoveAllTimer()
    {
        if (GameEntity.TimerCtrl.ExistTimer(TK_BATTLEPASS))
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_BATTLEPASS);
        if (GameEntity.TimerCtrl.ExistTimer(TK_BATTLEPASS_CD))
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_BATTLEPASS_CD);
    }
    public void SetBattlePassStatus(BattlePassStatus status)
    {
        // This is the only path in the class that raises the status-change event; the status is
        // sent as an int.
        BattlePassInfo.Status = status;
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.BattlePass_BattlePassStatusChange.ToString(), (int)status));
    }

    /// <summary>
    /// While the pass runs, high VIP is flagged and each high-tier reward with Lv at or below the
    /// current level is set to CanGet; for example, at level 5, levels 1–5 become claimable. After
    /// TimeOver or Expired only the flag is set. A repeat purchase returns before the confirm
    /// window, while any other status skips all of this and still shows the window.
    /// </summary>
    public void BuyBattlePassHighVipsucceed()
    {
        if (BattlePassInfo.Status == BattlePassStatus.InProgress)
        {
            if (BattlePassInfo.IsHighVIP)
                return;
            BattlePassInfo.IsHighVIP = true;
            foreach (var rewardInfo in BattlePassInfo.HighVipRewardDic.Values)
            {
                if (rewardInfo.Lv <= BattlePassInfo.Level)
                    GameEntity.DataCtrl.BattlePassData.SetBattlePassRewardStatus(rewardInfo, BattlePassRewardStatus.CanGet);
            }
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BattlePass_BattlePassVipStatusChange);
        }
        else if (BattlePassInfo.Status == BattlePassStatus.TimeOver || BattlePassInfo.Status == BattlePassStatus.Expired)
        {
            if (BattlePassInfo.IsHighVIP)
                return;
            BattlePassInfo.IsHighVIP = true;
        }
        //下面返回的公告和弹窗，都是显示奖励或者其他内容
        //返回购买成功前，其他地方逻辑一般都已完成
        GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_battlepass_vip_high);
    }
    /// <summary>
    /// Same flow as the high-VIP purchase, but no reward statuses are changed here;
    /// UnlockVIPRewardStatus(LowVip) is what marks low-tier rewards claimable for levels already
    /// reached.
    /// </summary>
    public void BuyBattlePassVipLowsucceed()
    {
        if (BattlePassInfo.Status == BattlePassStatus.InProgress)
        {
            if (BattlePassInfo.IsLowVIP)
                return;
            BattlePassInfo.IsLowVIP = true;
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BattlePass_BattlePassVipStatusChange);
        }
        else if (BattlePassInfo.Status == BattlePassStatus.TimeOver || BattlePassInfo.Status == BattlePassStatus.Expired)
        {
            if (BattlePassInfo.IsLowVIP)
                return;
            BattlePassInfo.IsLowVIP = true;
        }
        GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_battlepass_vip_low);
    }
    public int ThisLvExp => BattlePassInfo.ThisLvExp;
    public int AllExp => BattlePassInfo.AllExp;
    public int CurExp => BattlePassInfo.CurExp;
    /// <summary>
    /// Experience still missing for the current level; for example, ThisLvExp 100 and CurExp 40
    /// give 60.
    /// </summary>
    public int NeedExp => BattlePassInfo.ThisLvExp - BattlePassInfo.CurExp;
    public int CurLv => BattlePassInfo.Level;
    /// <summary>
    /// 尝试购买通行证等级，如果余额足够，购买成功后将增加通行证经验，增加的经验为等级刚好到达下一等级所需要的经验
    /// </summary>
    /// <returns></returns>
    public bool TryBuyBattlePassLv()
    {
        // CostProps both checks and deducts the diamonds. Only on success is the exact experience
        // still missing for this level added, so one purchase raises the level by exactly one (for
        // example, 60 exp when CurExp is 40 of 100). The spend is tracked after the experience is
        // applied.
        int needDiamond = BattlePassCfgHelper.GetBuyBattlePassLvNeedDiamond();
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needDiamond))
        {
            int needExp = BattlePassInfo.ThisLvExp - BattlePassInfo.CurExp;
            AddBattlePassExp(needExp, ETBattlePassUpLvType.diamond);
            GameEntity.EventTrackCtrl.Event_gem_cost(ETCostDiamondType.gem_cost4, needDiamond);
            return true;
        }
        else
        {
            // On too few diamonds the player sees a tip, no experience is added and the result is
            // false.
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("BattlePass_10"));
            return false;
        }
    }
    /// <summary>
    /// 奖励经验通过此函数使用，只需传入奖励经验值，函数自动计算升级获得奖励等
    /// </summary>
    /// <param name="exp"></param>
    public void AddBattlePassExp(int exp, ETBattlePassUpLvType type = ETBattlePassUpLvType.None)
    {
        // At max level the experience is dropped and no exp-change event fires.
        if (GameEntity.DataCtrl.BattlePassData.IsBattlePassLvMax)
            return;
        BattlePassInfo.AllExp += exp;
        // The level is derived from accumulated total experience, not stepped one at a time, so
        // one large gain can jump several levels; AutoUnlockLvRewardStatus is then called only
        // with the resulting level.
        int curLvReal = BattlePassCfgHelper.GetBattleLvByExp(BattlePassInfo.PassId, BattlePassInfo.AllExp);
        if (curLvReal > BattlePassInfo.Level)
        {
            int oldLv = BattlePassInfo.Level;
            BattlePassInfo.Level = curLvReal;
            //设置相应可获取的奖励
            AutoUnlockLvRewardStatus(curLvReal);

            // At max level, CurExp and ThisLvExp are set to the same value, the cost of the last
            // step, so the progress bar reads full.
            if (curLvReal == BattlePassInfo.MaxLevel)
            {
                //表示已达到最大等级
                BattlePassInfo.CurExp = BattlePassCfgHelper.GetCurToNextLvNeedExp(curLvReal - 1);
                BattlePassInfo.ThisLvExp = BattlePassInfo.CurExp;
            }
            else
            {
                var levelNeedExp = BattlePassCfgHelper.GetLevelNeedExpAmount(BattlePassInfo.PassId, curLvReal);
                // CurExp resets to 0 when the total lands exactly on the new level's threshold;
                // otherwise it is taken from the config helper. ThisLvExp comes from the helper
                // with the -1 argument.
                BattlePassInfo.CurExp = BattlePassInfo.AllExp == levelNeedExp ? 0 : BattlePassCfgHelper.GetBattlePassCurExp();
                BattlePassInfo.ThisLvExp = BattlePassCfgHelper.GetCurToNextLvNeedExp(-1);
            }
            // The level-change event carries both old and new level; tracking is sent only when a
            // source type other than None was given.
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2(GameEventDefines.BattlePass_BattlePassLvChange.ToString(), oldLv, curLvReal));
            if (type != ETBattlePassUpLvType.None)
                GameEntity.EventTrackCtrl.Event_pass_levelup(type);
        }
        else
            BattlePassInfo.CurExp += exp;
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BattlePass_BattlePassExpChange);
    }
    /// <summary>
    /// 解锁VIP类型通行证奖励状态，购买VIP后，需要48小时内将相应等级可领取的状态解锁
    /// </summary>
    /// <param name="e"></param>
    public void UnlockVIPRewardStatus(BattlePassVIPEnum e)
    {
        // Normal is ignored, and a VIP tier is processed only if its flag is set on the info.
        if (e == BattlePassVIPEnum.Normal)
            return;

        if (e == BattlePassVIPEnum.LowVip && !BattlePassInfo.IsLowVIP)
            return;
        if (e == BattlePassVIPEnum.HighVip && !BattlePassInfo.IsHighVIP)
            return;

        MapField<int, BattlePassRewardInfo> rewardDic = BattlePassInfo.LowVipRewardDic;
        if (e == BattlePassVIPEnum.HighVip)
            rewardDic = BattlePassInfo.HighVipRewardDic;
        // Walks levels 1 upward and stops entirely at the first level that is missing or not Lock,
        // rather than skipping it. For example, at level 5 with level 3 already CanGet, only
        // levels 1 and 2 are changed.
        for (var i = 1; i <= BattlePassInfo.Level; i++)
        {
            if (rewardDic == null || !rewardDic.ContainsKey(i))
                return;
            if (rewardDic[i].Status != BattlePassRewardStatus.Lock)
                return;
            //设置可领取
            rewardDic[i].Status = BattlePassRewardStatus.CanGet;
        }
    }
    /// <summary>
    /// 自动解锁新等级对应的通行证奖励状态
    /// </summary>
    /// <param name="lv"></param>
    private void AutoUnlockLvRewardStatus(int lv)
    {
        // Unlocks one level of one tier, and only if the entry exists and is still Lock, so CanGet
        // and AlreadyGet entries keep their status; it writes the status directly instead of going
        // through BattlePassData.
        var func = new Action<BattlePassVIPEnum, int>((e, i) =>
        {
            var rewardDic = GetBPRewardInfoOpDic(e);
            if (rewardDic == null || !rewardDic.ContainsKey(i))
                return;
            if (rewardDic[i].Status != BattlePassRewardStatus.Lock)
                return;
            rewardDic[i].Status = BattlePassRewardStatus.CanGet;
        });
        //无论vip状态，都要解锁普通奖励
        func(BattlePassVIPEnum.Normal, lv);
        //检查vip状态，相应的vip状态也要解锁
        if(BattlePassInfo.IsLowVIP)
            func(BattlePassVIPEnum.LowVip, lv);
        if(BattlePassInfo.IsHighVIP)
            func(BattlePassVIPEnum.HighVip, lv);
    }

    public void TryGetBattlePassReward(BattlePassVIPEnum rewardType, int level, Vector3 startPos, int scale = 1)
    {
        //先检查本地缓存的奖励信息
        var dic = GetBPRewardInfoOpDic(rewardType);
        // The level must be a key of the tier dictionary. The checks run in order: the cached
        // status must be CanGet, the level must not be recorded as claimed, and the VIP flag read
        // from BattlePassData must be set.
        if (dic[level].Status != BattlePassRewardStatus.CanGet)
            return;
        //再检定是否已经领取过
        if (GameEntity.DataCtrl.BattlePassData.IsRewardAlreadyGet(rewardType, level))
            return;
        //检查VIP标志
        if (rewardType == BattlePassVIPEnum.LowVip && !GameEntity.DataCtrl.BattlePassData.IsLowVip)
            return;
        if (rewardType == BattlePassVIPEnum.HighVip && !GameEntity.DataCtrl.BattlePassData.IsHighVip)
            return;
        //检查通过无误后，领取奖励并将奖励记录下来
        var rewardCfg = BattlePassCfgHelper.GetBattlePassReward(BattlePassInfo.PassId, level, rewardType);
        // Prop id 2 additionally sends a gem_get4 tracking event with the configured count.
        if (rewardCfg.PropId == 2)
            GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get4, rewardCfg.Count);
        rewardCfg.RewardGet(true, scale, startPos);
        // The reward is granted first, then marked AlreadyGet and recorded, and then the event
        // reports tier and level so the UI can refresh that slot.
        GameEntity.DataCtrl.BattlePassData.SetBattlePassRewardStatus(dic[level], BattlePassRewardStatus.AlreadyGet);
        GameEntity.DataCtrl.BattlePassData.RecordAfterGetReward(rewardType, level);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2(GameEventDefines.BattlePass_AfterGetBattlePassReward.ToString(), (int)rewardType, level));
    }
    public void GetBPAllRewardWhenExpire()
    {
        var func = new Action<BattlePassVIPEnum>(e => 
        {
            var dic = BattlePassInfo.NormalRewardDic;
            if (e == BattlePassVIPEnum.LowVip)
                dic = BattlePassInfo.LowVipRewardDic;
            else if (e == BattlePassVIPEnum.HighVip)
                dic = BattlePassInfo.HighVipRewardDic;
            // Marks every entry with key at or below the current level as claimed and records it;
            // for example, at level 4, keys 1–4 are marked whether or not they were claimed
            // earlier.
            foreach (var item in dic)
            {
                if (item.Key <= BattlePassInfo.Level)
                {
                    GameEntity.DataCtrl.BattlePassData.SetBattlePassRewardStatus(item.Value, BattlePassRewardStatus.AlreadyGet);
                    GameEntity.DataCtrl.BattlePassData.RecordAfterGetReward(e, item.Value.Lv);
                }
            }
        });
        // The unclaimed list is built before the marking loops below, so it still reflects the
        // claimed lists as they were before this call.
        List<BaseRewardItem> list = GetAllUnclaimReward();
        for (int i = 0; i < list.Count; i++)
        {
            list[i].RewardGet(false);
        }
        func(BattlePassVIPEnum.Normal);
        if (BattlePassInfo.IsLowVIP)
            func(BattlePassVIPEnum.LowVip);
        if (BattlePassInfo.IsHighVIP)
            func(BattlePassVIPEnum.HighVip);
        // The bulk-claim event is sent with no arguments and only when something was granted.
        if (list.Count > 0)
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0(GameEventDefines.BattlePass_AfterGetBattlePassReward.ToString()));
    }
    /// <summary>
    /// 检查当前通行证是否有可领取的奖励，此处主要是为了解决传入NetMessage带有Status的奖励状态对象的时候
    /// 需要先判断当前可领取的奖励存不存在，存在的话才需要检查这个传入的数据，替换本地缓存数据
    /// </summary>
    /// <returns></returns>
    public bool CheckIsHaveCanGetReward()
    {
        int curLv = BattlePassInfo.Level;
        // Compares counts only: at level 6 with 5 normal rewards claimed it returns true. This
        // assumes each claimed list holds each claimed level at most once, and VIP tiers count
        // only when their flag is set.
        return BattlePassInfo.AlreadyGetNormalReward.Count < curLv ||
            (BattlePassInfo.IsLowVIP && BattlePassInfo.AlreadyGetLowVipReward.Count < curLv) ||
            (BattlePassInfo.IsHighVIP && BattlePassInfo.AlreadyGetHighVipReward.Count < curLv);
    }
  
    public StoreProductEnum? GetStoreProductEnum(BattlePassVIPEnum e)
    {
        // Normal has no store product, so it maps to null.
        if (e == BattlePassVIPEnum.LowVip)
            return StoreProductEnum.ws_battlepass_vip_low;
        else if (e == BattlePassVIPEnum.HighVip)
            return StoreProductEnum.ws_battlepass_vip_high;
        else
            return null;
    }
    #region 处理未领取的奖励
    /// <summary>
    /// 获取所有未领取的奖励（普通，低级VIP，高级VIP）
    /// </summary>
    /// <returns></returns>
    public List<BaseRewardItem> GetAllUnclaimReward()
    {
        // All tiers share one dictionary keyed by reward id, so the same reward in several tiers
        // is merged; for example, normal id 10 x5 plus low-VIP id 10 x3 becomes a single item of
        // 8.
        Dictionary<int, double> rewardDict = new Dictionary<int, double>();
        GetUnclaimRewardCount(BattlePassVIPEnum.Normal, rewardDict);
        if (BattlePassInfo.IsLowVIP)
            GetUnclaimRewardCount(BattlePassVIPEnum.LowVip, rewardDict);
        if (BattlePassInfo.IsHighVIP)
            GetUnclaimRewardCount(BattlePassVIPEnum.HighVip, rewardDict);

        List<BaseRewardItem> list = new List<BaseRewardItem>();
        foreach (var item in rewardDict)
        {
            list.Add(BaseRewardItem.CreateByRewardId(item.Key, item.Value));
        }
        return list;
    }
    /// <summary>
    /// 获取未领取的奖励，传入VIP类型，区分领取的奖励
    /// </summary>
    /// <param name="vipEnum"></param>
    /// <returns></returns>
    public List<BaseRewardItem> GetUnclaimRewardCount(BattlePassVIPEnum vipEnum)
    {
        // Levels 1 through the current level that are not in the tier's claimed list are summed
        // per reward id; a level whose reward id is 0 adds nothing.
        int currentLevel = BattlePassInfo.Level;
        Dictionary<int, double> rewardDict = new Dictionary<int, double>();
        RepeatedField<int> alreadyGetReward = BattlePassInfo.AlreadyGetNormalReward;
        if (vipEnum == BattlePassVIPEnum.LowVip)
            alreadyGetReward = BattlePassInfo.AlreadyGetLowVipReward;
        else if (vipEnum == BattlePassVIPEnum.HighVip)
            alreadyGetReward = BattlePassInfo.AlreadyGetHighVipReward;

        // The claimed list is copied into a HashSet so each level lookup costs constant time.
        var alreadyGetRewardSet = new HashSet<int>(alreadyGetReward);
        for (int i = 1; i <= currentLevel; i++)
        {
            if (!alreadyGetRewardSet.Contains(i))
            {
                var levelData = BattlePassCfgHelper.GetPassLevelByPassIdAndLv(BattlePassInfo.PassId, i);
                int rewardId = 0;
                double amount = 0;
                switch (vipEnum)
                {
                    case BattlePassVIPEnum.Normal:
                        rewardId = levelData.NormalReward;
                        amount = levelData.NormalRewardNums;
                        break;
                    case BattlePassVIPEnum.LowVip:
                        rewardId = levelData.LowVIPReward;
                        amount = levelData.LowVIPRewardNums;
                        break;
                    case BattlePassVIPEnum.HighVip:
                        rewardId = levelData.HighVIPReward;
                        amount = levelData.HighVIPRewardNums;
                        break;
                    default:
                        break;
                }
                if (rewardId != 0)
                {
                    if (rewardDict.ContainsKey(rewardId))
                        rewardDict[rewardId] += amount;
                    else
                        rewardDict[rewardId] = amount;
                }
            }
        }

        List<BaseRewardItem> list = new List<BaseRewardItem>();
        foreach (var item in rewardDict)
        {
            list.Add(BaseRewardItem.CreateByRewardId(item.Key, item.Value));
        }
        return list;
    }
    /// <summary>
    /// 获取未领取的奖励，此方法相比前一个方法，添加了一个外部的Dictionary统一添加奖励到该Dictionary，而不是根据该方法内部的Dictionary数据进行添加
    /// </summary>
    /// <param name="vipEnum"></param>
    /// <param name="rewardDict"></param>
    /// <returns></returns>
    public void GetUnclaimRewardCount(BattlePassVIPEnum vipEnum, Dictionary<int, double> rewardDict)
    {
        int currentLevel = BattlePassInfo.Level;
        // A null argument gets a local dictionary, and the caller never sees its totals.
        if (rewardDict == null)
            rewardDict = new Dictionary<int, double>();
        RepeatedField<int> alreadyGetReward = BattlePassInfo.AlreadyGetNormalReward;
        if (vipEnum == BattlePassVIPEnum.LowVip)
            alreadyGetReward = BattlePassInfo.AlreadyGetLowVipReward;
        else if (vipEnum == BattlePassVIPEnum.HighVip)
            alreadyGetReward = BattlePassInfo.AlreadyGetHighVipReward;

        var alreadyGetRewardSet = new HashSet<int>(alreadyGetReward);
        for (int i = 1; i <= currentLevel; i++)
        {
            if (!alreadyGetRewardSet.Contains(i))
            {
                var levelData = BattlePassCfgHelper.GetPassLevelByPassIdAndLv(BattlePassInfo.PassId, i);
                int rewardId = 0;
                double amount = 0;
                switch (vipEnum)
                {
                    case BattlePassVIPEnum.Normal:
                        rewardId = levelData.NormalReward;
                        amount = levelData.NormalRewardNums;
                        break;
                    case BattlePassVIPEnum.LowVip:
                        rewardId = levelData.LowVIPReward;
                        amount = levelData.LowVIPRewardNums;
                        break;
                    case BattlePassVIPEnum.HighVip:
                        rewardId = levelData.HighVIPReward;
                        amount = levelData.HighVIPRewardNums;
                        break;
                    default:
                        break;
                }
                if (rewardId != 0)
                {
                    if (rewardDict.ContainsKey(rewardId))
                        rewardDict[rewardId] += amount;
                    else
                        rewardDict[rewardId] = amount;
                }
            }
        }
    }
    #region 购买完成后需要给玩家发的奖励
    //立马可领取的奖励
    /// <summary>
    /// 获取购买通行证后立即可以领取的奖励
    /// </summary>
    /// <param name="vipEnum"></param>
    /// <returns></returns>
    public List<BaseRewardItem> GetImmediateRewardAfterBuy(BattlePassVIPEnum vipEnum)
    {
        // Ignores claim state and sums the tier reward for every level from 1 to the current
        // level, for example levels 1–3 at level 3. Normal or any other tier leaves the id at 0,
        // so the list comes back empty.
        var rewardDict = new Dictionary<int, double>();
        int curLv = BattlePassInfo.Level;
        for (int i = 1; i <= curLv; i++)
        {
            var levelData = BattlePassCfgHelper.GetPassLevelByPassIdAndLv(BattlePassInfo.PassId, i);
            int rewardId = 0;
            double amount = 0;
            switch (vipEnum)
            {
                //此处不用考虑Normal类型，因为通行证购买按钮不区分普通类型
                case BattlePassVIPEnum.LowVip:
                    rewardId = levelData.LowVIPReward;
                    amount = levelData.LowVIPRewardNums;
                    break;
                case BattlePassVIPEnum.HighVip:
                    rewardId = levelData.HighVIPReward;
                    amount = levelData.HighVIPRewardNums;
                    break;
                default:
                    break;
            }
            if (rewardId != 0)
            {
                if (rewardDict.ContainsKey(rewardId))
                    rewardDict[rewardId] += amount;
                else
                    rewardDict[rewardId] = amount;
            }
        }
        List<BaseRewardItem> list = new List<BaseRewardItem>();
        foreach (var item in rewardDict)
        {
            list.Add(BaseRewardItem.CreateByRewardId(item.Key, item.Value));
        }
        return list;
    }
    //后续可领取的奖励
    /// <summary>
    /// 获取购买通行证后，每到一级可以领取的奖励
    /// </summary>
    /// <param name="vipEnum"></param>
    /// <returns></returns>
    public List<BaseRewardItem> GetFutureRewardAfterBuy(BattlePassVIPEnum vipEnum)
    {
        var rewardDict = new Dictionary<int, double>();
        int maxLv = BattlePassInfo.MaxLevel, curLv = BattlePassInfo.Level;
        // Covers the levels above the current one up to MaxLevel; at max level the loop does not
        // run and the list is empty.
        for (int i = curLv + 1; i <= maxLv; i++)
        {
            var levelData = BattlePassCfgHelper.GetPassLevelByPassIdAndLv(BattlePassInfo.PassId, i);
            int rewardId = 0;
            double amount = 0;
            switch (vipEnum)
            {
                case BattlePassVIPEnum.LowVip:
                    rewardId = levelData.LowVIPReward;
                    amount = levelData.LowVIPRewardNums;
                    break;
                case BattlePassVIPEnum.HighVip:
                    rewardId = levelData.HighVIPReward;
                    amount = levelData.HighVIPRewardNums;
                    break;
                default:
                    break;
            }
            if (rewardId != 0)
            {
                if (rewardDict.ContainsKey(rewardId))
                    rewardDict[rewardId] += amount;
                else
                    rewardDict[rewardId] = amount;
            }
        }
        List<BaseRewardItem> list = new List<BaseRewardItem>();
        foreach (var item in rewardDict)
        {
            list.Add(BaseRewardItem.CreateByRewardId(item.Key, item.Value));
        }
        return list;
    }
    #endregion

    #endregion
    private MapField<int, BattlePassRewardInfo> GetBPRewardInfoOpDic(BattlePassVIPEnum e)
    {
        // Any tier other than LowVip or HighVip, Normal included, falls back to the normal
        // dictionary.
        var rewardDic = BattlePassInfo.NormalRewardDic;
        if (e == BattlePassVIPEnum.LowVip)
            rewardDic = BattlePassInfo.LowVipRewardDic;
        if (e == BattlePassVIPEnum.HighVip)
            rewardDic = BattlePassInfo.HighVipRewardDic;
        return rewardDic;
    }
}
