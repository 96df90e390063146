/*
 * Works out the coin and supervisor level-up prop income earned while the player was away from the
 * current terrain, and decides when the offline window is shown. The away time is the saved enter
 * timestamp minus the saved leave timestamp, capped by a maximum that depends on the scene and on
 * technology, shop-rank and coach bonuses. CalOfflineIncome turns the capped minutes into two
 * income properties, which stay pending until ReceiveOfflineIncome pays them out and resets them.
 * Every time-based result depends on SaveTerrainLeaveTime and SaveTerrainEnterTime having stored
 * both moments.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class OfflineIncomeCtrl : BaseCtrl
{
    private DateTime CurTerrainEnterTime;//进入该地形的时间
    public double OfflineCoinIncome { get; private set; }
    public double OfflineSupervisorLevelUpPropIncome { get; private set; }

    public bool IsJumpStore { get; set; }
    public override void InitCtrl()
    {
        // A coach purchase feeds GetAddOfflineMinutese into the maximum, so pending income is
        // recomputed. The window-pop condition reuses CheckShowOfflineWindow.
        GameEntity.EventCtrl.AddListener("Event_Store_PurchaseCoach_Succ", CheckCalcOfflineIncome);
        GameEntity.WindowPop.AddWindowPopCondition(WindowPopTypeEnum.Offline, new WindowPopInfo(CheckShowOfflineWindow, -1));
    }
   
    /// <summary>
    /// Coin income is factor × capped minutes × per-minute profit × technology multiplier. For
    /// example, 0.5 × 120 × 100 × 1 gives 6000. Activity scenes use a factor of 1 instead of the
    /// configured scale.
    /// </summary>
    public void CalOfflineIncome()
    {
        float offlineTimeMinutes = GetOfflineTimeMinutes();

        //在线每分钟的总收益
        double benefitOnlineProfit = calcMinuteSum(); 

        // A technology effect of zero or less is treated as a multiplier of 1, so it cannot zero
        // out or flip the income.
        float IncomeMultiplier = TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff7);
        if (IncomeMultiplier <= 0)
            IncomeMultiplier = 1;

        //离线加成系数
        var OfflineIncomeFactor = GameEntity.DataCtrl.TerrainData.IsInActivityScene ? 1f : NormalCfgHelper.Data.OfflineIncomeScale;
        //* IncomeMultiplier 新增计算离线科技加成收益*/
        OfflineCoinIncome = OfflineIncomeFactor *offlineTimeMinutes * benefitOnlineProfit *IncomeMultiplier;
        if(GameEntity.Supervisor.IsSupervisorAvailable)
        {
            // Supervisor props scale with the same capped minutes and the current unlock rate,
            // divided by 60. For example, scale 1, 120 minutes and rate 3 give 6.
            OfflineSupervisorLevelUpPropIncome = NormalCfgHelper.Data.OfflineUpgradePropScale*offlineTimeMinutes*GameEntity.Supervisor.GetCurrentUnlockUpgradePropRate() / 60;
        }
        else
        {
            OfflineSupervisorLevelUpPropIncome = 0;
        }
    }

    public void GenerateOfflineCollection()
    {
        // Integer division drops partial periods. For example, 7250 real seconds is 120 minutes,
        // and with an OfflineTime of 30 that makes 4 collections. This count uses the uncapped
        // real time, not the offline maximum.
        int createCount = ((int)GetRealTerrainOfflineTimeSec() / 60) / ActivityPassCfgHelper.Const.OfflineTime;
        // A negative gap between the enter and leave times yields no collections.
        if (createCount < 0) 
            createCount = 0;

        // The new count is trimmed so that the stored collection count plus the new ones does not
        // pass PeakNumber.
        if (GameEntity.DataCtrl.ActivityPass.CollectionCount + createCount > ActivityPassCfgHelper.Const.PeakNumber)
        {
            createCount = ActivityPassCfgHelper.Const.PeakNumber - GameEntity.DataCtrl.ActivityPass.CollectionCount;
        }
           
        GameEntity.ActivityPass.GenerateCollection(createCount).Coroutine();
    }

    private void CheckCalcOfflineIncome(BaseEventArgs args)
    {
        // Only income still waiting to be received is recomputed. After a reset both values are
        // zero, so nothing happens.
        if (OfflineCoinIncome > 0 || OfflineSupervisorLevelUpPropIncome > 0)
            CalOfflineIncome();
    }

    private double calcMinuteSum()
    {
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            // In scene 104 the per-minute value is the smaller of the zombie HP spawned per minute
            // and the automatic profit. For example, a 2-second interval and 50 HP give 1500, so
            // an automatic profit of 2000 is cut to 1500.
            if (GameEntity.DataCtrl.TerrainData.CurrentScene == 104)
            {
                Data_ZombieTDLevel zombieTDLevel = ZombieTDCfgHelper.GetLevelCfg(GameEntity.ZombieTD.CurLevel);
                double hpPerMinute = 60f / zombieTDLevel.CreateInterval * zombieTDLevel.ZombieHp;
                double dpsPerMinute = GameEntity.Device.GetAutoProfitPerMinuteSum();
                return Math.Min(hpPerMinute, dpsPerMinute);
            }

            return GameEntity.Device.GetAutoProfitPerMinuteSum();
        }
        else
        {
            // Outside activity scenes the full per-minute profit is used; other activity scenes
            // use only the automatic profit.
            return GameEntity.Device.GetProfitPerMinuteSum();
        }
    }

    /// <summary>
    /// 获取离线收益
    /// </summary>
    public double GetOfflineIncome()
    {
        return OfflineCoinIncome;
    }

    /// <summary>
    /// 达到离线上限
    /// </summary>
    public bool IsMaxOfflineTime()
    {
        // The elapsed time is already capped at the maximum, so this is true once the cap is
        // reached. The maximum is truncated to whole minutes before the comparison.
        var OfflineTimeSec = GetTerrainOfflineTimeSec();
        var OfflineMaxTimeSec = (int)GetOfflineMaxMinutes();
        return OfflineTimeSec >= OfflineMaxTimeSec * 60;
    }
    
    /// <summary>
    /// 清除离线收益
    /// </summary>
    public void ResetOfflineIncome()
    {
        OfflineCoinIncome = 0;
        OfflineSupervisorLevelUpPropIncome = 0;
        // Zeroing both amounts makes CheckShowOfflineWindow and CheckCalcOfflineIncome treat the
        // income as already taken.
        IsJumpStore = false;
    }

    /// <summary>
    /// 领取离线收益
    /// </summary>
    /// <param name="coinCount"></param>
    /// <param name="levelUpCount"></param>
    /// <param name="multiplier"></param>
    public void ReceiveOfflineIncome(double coinCount, double levelUpCount, float multiplier, Vector3 animStartPos)
    {
        // The multiplier applies to the coins and, when the supervisor is available at this
        // moment, to the level-up props. The amounts are then reset so they cannot be claimed
        // twice.
        double coin = coinCount * multiplier;
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, coin);
        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Coin, animStartPos, coin, null, true);
        
        if(GameEntity.Supervisor.IsSupervisorAvailable)
        {
            double levelUp = levelUpCount * multiplier;
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.SupervisorLevelUpPropLow, levelUp);
            GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.SupervisorLevelUpPropLow, animStartPos, levelUp, null, true);
        }
        ResetOfflineIncome();
    }

    /// <summary>
    /// 离线收益最小时长
    /// </summary>
    public float GetOfflineMinMinutes()
    {
        // Index 0 of the configured range is the minimum number of minutes before the window
        // shows; index 1 is the base maximum.
        return NormalCfgHelper.Data.OfflineIncomeTimeRange[0];
    }

    /// <summary>
    /// 离线收益最大时长
    /// </summary>
    public float GetOfflineMaxMinutes()
    {
        // Activity scenes use only their own hour cap. Elsewhere the base maximum is added to the
        // technology, shop-rank and coach bonuses. For example, 120 + 1 + 60 + 30 gives 211
        // minutes.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return NormalCfgHelper.Data.ActTerranOfflineMaxHours * 60;
        }

        var extOfflinMinute = BlueprintCfgHelper.GetCurrShopRankOfflineHoursAddtion()*60;
        var coachAddOfflineMinutes = GameEntity.Coach.GetAddOfflineMinutese();
        float minutes = NormalCfgHelper.Data.OfflineIncomeTimeRange[1];
        var offlinMinutePlusByTec = GetOfflineMinutesByTech();    // 增加科技离线时间
        return minutes + offlinMinutePlusByTec + extOfflinMinute + coachAddOfflineMinutes;
    }

    /// <summary>
    /// 离线时长（N分钟）
    /// </summary>
    public float GetOfflineTimeMinutes()
    {
        //地图经过的秒数
        var OfflineTimeSec = GetTerrainOfflineTimeSec();
        //离线收益最大时长
        var maxMin = GetOfflineMaxMinutes();
        // Minutes are clamped to the range 0 to the maximum, so 9000 seconds with a 120-minute cap
        // gives 120.
        return Mathf.Clamp((float)OfflineTimeSec / 60, 0, maxMin);
    }

    /// <summary>
    /// 当前离线时长下，三倍收益需要消耗的钻石数量
    /// </summary>
    public int GetCurrTripleRevenueCostDiamondCount()
    {
        var mins = GetOfflineTimeMinutes();
        var cfgNum = NormalCfgHelper.GetOffLineIncomeTripleRevenueCostDiamond();
        var num = mins * cfgNum;
        // A cost between 0 and 1 becomes 1 diamond, and larger costs are truncated. For example,
        // 2.5 minutes at 3 per minute costs 7.
        if (num > 0 && num < 1)
        {
            return 1;
        }

        return (int)num;
    }

    /// <summary>
    /// 经过时间（s）
    /// </summary>
    /// <returns></returns>
    public double GetTerrainOfflineTimeSec()
    {
        double terrainOfflineTimeSec = GetRealTerrainOfflineTimeSec();

        var maxOffLineTimeSec = GetOfflineMaxMinutes() * 60;

        // The real time is capped at the maximum, and a negative gap becomes 0.
        if (terrainOfflineTimeSec > maxOffLineTimeSec)
            terrainOfflineTimeSec = maxOffLineTimeSec;

        if(terrainOfflineTimeSec < 0)
            return 0;
        else
            return terrainOfflineTimeSec;
    }

    /// <summary>
    /// 真实地图经过的秒数
    /// </summary>
    public double GetRealTerrainOfflineTimeSec()
    {
        var lastLeaveTime = GameEntity.DataCtrl.TerrainData.GetCurTerrainLeaveTime();

        // Both timestamps are taken from GameEntity.DateTime.Now by SaveTerrainEnterTime and
        // SaveTerrainLeaveTime, so the difference is the time between leaving and entering again.
        return (double)TimeUtils.GetLongTimeStamp(CurTerrainEnterTime) - lastLeaveTime;
    }

    /// <summary>
    /// 保存离开地图时间
    /// </summary>
    public void SaveTerrainLeaveTime()
    {
        GameEntity.DataCtrl.TerrainData.SetCurTerrainLeaveTime(GameEntity.DateTime.Now);
    }

    /// <summary>
    /// 保存进入地图时间
    /// </summary>
    public void SaveTerrainEnterTime()
    {
        CurTerrainEnterTime = GameEntity.DateTime.Now;
    }

    /// <summary>
    /// 获取进入地图时间
    /// </summary>
    public DateTime GetCurTerrainEnterTime()
    {
        return CurTerrainEnterTime;
    }
    
    /// <summary>
    ///     检测显示离线窗口    
    /// </summary>
    public void CalOfflineIncomeAndCheckShowOfflineWindow()
    {
        // Income is computed before the show check, because that check requires a positive income.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Offline))
            return;
    
        CalOfflineIncome();
        if (!CheckShowOfflineWindow())
            return;
        
        
        // In activity scenes the window gets the computed amounts with the SkipCoin type;
        // elsewhere it opens with the Offline type and zero amounts.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            GameEntity.UICtrl.OpenWindow<UIOffLineRevenueWindow>(win =>
            {
                win.InitView(OfflineWindowType.SkipCoin, OfflineCoinIncome, OfflineSupervisorLevelUpPropIncome);
            });
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIOffLineRevenueWindow>(win =>
            {
                win.InitView(OfflineWindowType.Offline, 0, 0);
            });
        }

    }
    
    private bool CheckShowOfflineWindow()
    {
        // No window is shown while HasOpenWindow3 reports an open window or while a guide is
        // running.
        if(GameEntity.UICtrl.HasOpenWindow3())
            return false;
        
        if (GameEntity.GuideCtrl.IsGuiding)
            return false;
        
        //如果离线时间大于最短显示时间并且有协议收益 那么就返回出去
        if (GetOfflineTimeMinutes() >= GetOfflineMinMinutes()
            && (OfflineCoinIncome > 0 || OfflineSupervisorLevelUpPropIncome > 0))
        {
            return true;
        }
        
        return false;
        
    }

    /// <summary>
    /// 获得离线时间因科技增加的分钟数
    /// </summary>
    /// <returns></returns>
    public float GetOfflineMinutesByTech()
    {
        float value = TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff3);
        // A zero technology effect returns 1, so without that technology the maximum still gains
        // one minute.
        return value != 0 ? value : 1;
    }
}
