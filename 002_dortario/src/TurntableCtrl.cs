/*
 * Drives the spinning wheel. InitCtrl loads each wheel config's weight, credits spins that
 * recovered since the last use, and starts the recovery timer and the free-spin delay. A spin
 * picks a config id by weight, stores it as the last result, uses up a spin and raises an event
 * carrying the id; ReceiveReward later grants that config's reward. Spin counts and timestamps
 * live in GameEntity.DataCtrl.Turntable, which the methods read and update.
 */
#pragma warning disable 1591
using Dortario.PB;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class TurntableCtrl : BaseCtrl
{
    private Dictionary<int, int> allTurntableWeightDic = new Dictionary<int, int>();
    private int lastSpinTurntableId = 0;

    private const string turntableRecoverTimer = "turntableRecoverTimer";

    public override void InitCtrl()
    {
        List<int> turntableId = TurntableCfgHelper.GetAllTurntableCfgId();
        // Indexing [0] needs at least one configured wheel; that id is the result reported before
        // any spin.
        lastSpinTurntableId = turntableId[0];
        foreach (int i in turntableId)
        {
            Data_Turntable_Reward cfg = TurntableCfgHelper.GetTurntableCfg(i);
            if (cfg == null)
            {
                Debug.LogError($"转盘配置不存在，id:{i}");
                continue;
            }
            // Dictionary.Add throws on a repeated id, so config ids must be unique.
            allTurntableWeightDic.Add(i, cfg.weight);
        }

        CheckRecoverTurntableCount();
        CheckTurntableRecoverTimer();
        CheckFreeTurntableRecoverTime();
    }

    /// <summary>
    /// 计算根据上次转动时间，是否可以恢复转盘次数
    /// </summary>
    private void CheckRecoverTurntableCount()
    {
        TurntableDataService dataService = GameEntity.DataCtrl.Turntable;
        long _lastUseTurntableTime = dataService.GetLastUseTurntableTime();
        int recoverCD = TurntableCfgHelper.GetAdTurntableRecoverCD();
        // Each whole cooldown elapsed since the last use becomes one recovered spin: 250 elapsed
        // with a CD of 100 gives 2. The CD from config must be nonzero.
        int recoverCount = (int)((Dortario.Framework.TimeUtils.getNowTicket() - _lastUseTurntableTime) / recoverCD);
        // This only changes a local copy; the stored last-use time is set below.
        _lastUseTurntableTime += recoverCount * recoverCD;
        if (recoverCount > 0)
        {
            dataService.AddTurntableCount(recoverCount);
            dataService.SetLastUseTurntableTime();
        }
    }

    private void CheckTurntableRecoverTimer()
    {
        if (GameEntity.DataCtrl.Turntable.TurntableCountIsMax())
        {
            return;
        }

        // The keyed timer runs OnUpdateRecoverTime and is removed by the same key once the count
        // is full.
        GameEntity.TimerCtrl.AddTimer(turntableRecoverTimer, 1, -1, OnUpdateRecoverTime, destroyOnSceneChange: false);
    }

    private void OnUpdateRecoverTime()
    {
        var dataService = GameEntity.DataCtrl.Turntable;
        long _lastUseTurntableTime = dataService.GetLastUseTurntableTime();
        int recoverCD = TurntableCfgHelper.GetAdTurntableRecoverCD();

        // At most one spin is recovered per tick, and the CDTick event is raised on every tick
        // whether or not a spin was recovered.
        if (Dortario.Framework.TimeUtils.getNowTicket() >= _lastUseTurntableTime + recoverCD)
        {
            dataService.AddTurntableCount(1);
            dataService.SetLastUseTurntableTime();
            GameEntity.EventCtrl.TriggerEvent("Event_Turntable_CountChange");
        }

        GameEntity.EventCtrl.TriggerEvent("Event_Turntable_CDTick");
        if (dataService.TurntableCountIsMax())
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(turntableRecoverTimer);
        }
    }

    private void CheckFreeTurntableRecoverTime()
    {
        var leftCD = TurntableCfgHelper.GetFreeTurntableLeftCDSeconds();
        if (leftCD > 0)
        {
            // The delay fires once when the free spin's remaining CD ends; nothing is scheduled if
            // the CD is already over.
            GameEntity.TimerCtrl.Delay(leftCD, OnFreeTurntableCDEnd, true);
        }
    }

    private void OnFreeTurntableCDEnd()
    {
        GameEntity.EventCtrl.TriggerEvent("Event_Turntable_FreeCountRecover");
    }

    public void ResetTurntableData()
    {
        GameEntity.DataCtrl.Turntable.ResetTurntableData();
    }

    public int GetLastSpinTurntableCfgId()
    {
        return lastSpinTurntableId;
    }

    public void SpinAdTurntable()
    {
        var dataService = GameEntity.DataCtrl.Turntable;
        if (!dataService.IsCanUseTurntable())
        {
            return;
        }

        OnGeneralReward();
    }

    public void SpineFreeTurntable()
    {
        var dataService = GameEntity.DataCtrl.Turntable;
        if (!dataService.IsCanUseFreeTurntable())
        {
            return;
        }

        // The free-spin time is recorded before CheckFreeTurntableRecoverTime runs below, and that
        // call reads the remaining free CD afresh.
        dataService.SetLastUseFreeTurntableTime();
        OnGeneralReward();
        CheckFreeTurntableRecoverTime();
    }

    private void OnGeneralReward()
    {
        // Values and Keys of an unmodified dictionary come out in matching order, so the weighted
        // index selects the id at the same position.
        int rdmIndex = RandomUtils.GetRandomIndexOfWeights(allTurntableWeightDic.Values.ToArray());
        int cfgId = allTurntableWeightDic.Keys.ToArray()[rdmIndex];
        lastSpinTurntableId = cfgId;
        var dataService = GameEntity.DataCtrl.Turntable;
        // At full count the recovery timer had been removed, so the last-use time is reset and the
        // cooldown starts from this spin.
        if (dataService.TurntableCountIsMax())
        {
            dataService.SetLastUseTurntableTime();
        }
        dataService.UseTurntable();
        CheckTurntableRecoverTimer();

        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_Turntable_GeneralRewardSucc", cfgId));
    }

    public void ReceiveReward(Vector3 animStartPos)
    {
        var cfg = TurntableCfgHelper.GetTurntableCfg(lastSpinTurntableId);
        BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardCount).RewardGet(true);

        // “转盘获得” - ID：16
        if (cfg.RewardId == 2)
        {
            GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get16, cfg.RewardCount, "");
        }
    }

}
#pragma warning restore 1591
