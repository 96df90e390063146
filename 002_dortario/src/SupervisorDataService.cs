/*
 * Wraps one SupervisorData record with typed reads and writes for supervisor ownership, level and
 * star, normal and premium draw counters, daily free and ad draws, timed draw-pack and piece-pack
 * offers, growth packs, and a pass together with leftovers from the previous pass. Every member
 * works through the single data object handed to the constructor; the service itself keeps no
 * other state. Several getters also write, clamping a stored level or loop to at least 1 before
 * returning it. GetLastPassId can call GameEntity.Supervisor. The timed checks compare stored
 * timestamps with GameEntity.DateTimeServer.Now against limits read from SupervisorConfigHelper.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;
using Dortario.PB;
using System.Linq;

public class SupervisorDataService
{
    /// <summary>
    /// The shared record that every method reads and mutates in place; nothing here resets it
    /// except the explicit Clear, NewDay and Reset methods.
    /// </summary>
    private readonly SupervisorData data;

    public SupervisorDataService(SupervisorData data)
    {
        this.data = data;
    }

    #region SupervisorUpgradeProp

    /// <summary>
    /// 升级道具个数
    /// </summary>
    public int UpgradePropCount => data.SupervisorUpgradePropDict.Values.Count;
    
    /// <summary>
    /// 添加升级道具
    /// </summary>
    /// <param name="counterId"></param>
    /// <param name="count"></param>
    public void AddUpgradeProp(int counterId, double count)
    {
        // Assigns rather than adds, so a second call for the same counterId replaces the earlier
        // count.
        data.SupervisorUpgradePropDict[counterId] = count;
    }
    
    /// <summary>
    /// 移除升级道具
    /// </summary>
    /// <param name="counterId"></param>
    public void RemoveUpgradeProp(int counterId)
    {
        data.SupervisorUpgradePropDict.Remove(counterId);
    }
    
    /// <summary>
    /// 获取升级道具数量
    /// </summary>
    /// <param name="counterId"></param>
    /// <returns></returns>
    public double GetUpgradeProp(int counterId)
    {
        return data.SupervisorUpgradePropDict.GetValueOrDefault(counterId, 0);
    }

    /// <summary>
    /// 是否包含升级道具
    /// </summary>
    /// <param name="counterId"></param>
    /// <returns></returns>
    public bool ContainsUpgradeProp(int counterId)
    {
        return data.SupervisorUpgradePropDict.ContainsKey(counterId);
    }

    /// <summary>
    /// 清理升级道具
    /// </summary>
    public void ClearUpgradeProp()
    {
        data.SupervisorUpgradePropDict.Clear();
    }
    
    
    #endregion
    
    #region 监工基础数据(拥有，等级，星级情况)

    public bool HasSupervisor(int supervisorId)
    {
        // A supervisor counts as owned only when its key exists and its value is true; an absent
        // key and a stored false both return false.
        if (!data.HasSupervisor.ContainsKey(supervisorId))
        {
            return false;
        }
        
        return data.HasSupervisor[supervisorId];
    }

    public List<int> AllHasSupervisors()
    {
        List<int> result = new List<int>();
        // Entries stored as false are skipped, so the result holds only owned ids, in the
        // dictionary's enumeration order.
        foreach (var (key, value) in data.HasSupervisor)
        {
            if (value)
            {
                result.Add(key);
            }
        }
        
        return result;
    }

    public void UnlockSupervisor(int supervisorId)
    {
        // All four dictionaries are written unconditionally, so calling this for an already owned
        // supervisor resets its level and star back to 1.
        data.HasSupervisor[supervisorId] = true;
        data.SupervisorLevelData[supervisorId] = 1;
        data.SupervisorStarData[supervisorId] = 1;
        data.SupervisorIsWorking[supervisorId] = false;

        // The guard keeps NewSupervisors free of duplicates, so a single RemoveNewSupervisor call
        // clears the "new" mark.
        if (!data.NewSupervisors.Contains(supervisorId))
        {
            data.NewSupervisors.Add(supervisorId);
        }
    }
    
    /// <summary>
    /// 是否是新获得的监工
    /// </summary>
    /// <param name="supervisorId"></param>
    /// <returns></returns> 
    public bool IsNewSupervisor(int supervisorId)
    {
        if (data.NewSupervisors.Contains(supervisorId))
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// 移除新获得的监工
    /// </summary>
    /// <param name="supervisorId"></param>
    public void RemoveNewSupervisor(int supervisorId)
    {
        if (data.NewSupervisors.Contains(supervisorId))
        {
            data.NewSupervisors.Remove(supervisorId);
        }
    }

    public int GetNowLevelById(int supervisorId)
    {
        // Unknown supervisors report level 0, which callers can tell apart from an unlocked
        // supervisor's starting level of 1.
        if (!data.SupervisorLevelData.ContainsKey(supervisorId))
        {
            return 0;
        }
        return data.SupervisorLevelData[supervisorId];
    }
    
    public int GetNowStarById(int supervisorId)
    {
        if (!data.SupervisorStarData.ContainsKey(supervisorId))
        {
            return 0;
        }
        return data.SupervisorStarData[supervisorId];
    }

    public void AddSupervisorLevel(int supervisorId)
    {
        // Only supervisors that already have a level entry (normally set by UnlockSupervisor) can
        // be raised; others are ignored silently. No upper limit is applied here.
        if (!data.SupervisorLevelData.ContainsKey(supervisorId))
        {
            return;
        }
        
        data.SupervisorLevelData[supervisorId]++;
    }

    public void AddSupervisorStar(int supervisorId)
    {
        // Same rule as AddSupervisorLevel: missing entries are ignored and no maximum star is
        // enforced in this method.
        if (!data.SupervisorStarData.ContainsKey(supervisorId))
        {
            return;
        }
        
        data.SupervisorStarData[supervisorId]++;
    }
    
    public void SetSupervisorIsWorking(int supervisorId, bool isWorking)
    {
        // Writing the working flag requires an owned supervisor; otherwise the call logs an error
        // and leaves SupervisorIsWorking unchanged.
        if (!data.HasSupervisor.ContainsKey(supervisorId) || !data.HasSupervisor[supervisorId])
        {
            Debug.LogError($"SetSupervisorIsWorking: MapData[HasSupervisor] supervisorId {supervisorId} not found or not unlocked");
            return;
        }

        data.SupervisorIsWorking[supervisorId] = isWorking;
    }

    public bool GetSupervisorWorkingStateById(int supervisorId)
    {
        // The result does not come from SupervisorIsWorking. It is true when some unlocked device
        // on the current terrain has this supervisor in its config, and false for supervisors that
        // are not owned.
        if (!HasSupervisor(supervisorId))
        {
            return false;
        }
        
        var deviceIds = GameEntity.DataCtrl.TerrainData.GetUnlockedDevices(GameEntity.Terrain.CurrentTerrainId);
        foreach (var deviceId in deviceIds)
        {
            var deviceCfg = DeviceCfgHelper.GetDeviceCfg(deviceId);
            // Returns at the first matching device, so one assigned device is enough.
            if (deviceCfg.SupervisorId == supervisorId)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// 监工全部获得N级和M星级
    /// </summary>
    public void UpgradeSupervisorStarAndLevel()
    {
        // For each configured supervisor: mark it owned, set the maximum star, set the maximum
        // level allowed at that star, then raise a Supervisor_Unlock event. SupervisorIsWorking
        // and NewSupervisors are not touched here.
        foreach (var supervisorId in SupervisorConfigHelper.AllSupervisorIds)
        {
            data.HasSupervisor[supervisorId] = true;
            data.SupervisorStarData[supervisorId] = SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId);
            data.SupervisorLevelData[supervisorId] = SupervisorConfigHelper.GetSupervisorMaxLevelById(supervisorId,
                SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId));
            
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Supervisor_Unlock", supervisorId));
        }
    }
    #endregion

    #region 普通抽卡

    /// <summary>
    /// 获取普通抽卡等级
    /// </summary>
    /// <returns></returns>
    public int GetCommonDrawLevel()
    {
        // The getter repairs a stored level of 0 or below to 1 and writes it back, so later reads
        // of NormalDrawLevel also see at least 1.
        if (data.NormalDrawLevel <= 0)
        {
            data.NormalDrawLevel = 1;
        }
        
        return data.NormalDrawLevel;
    }
    

    /// <summary>
    /// 获取抽卡次数
    /// </summary>
    /// <returns></returns>
    public int GetCommonDrawCount()
    {
        return data.NormalDrawCount;
    }

    /// <summary>
    /// 获取下一级所需的抽卡次数
    /// </summary>
    public int GetNextCommonDrawCount()
    {
        // With no config row for the current level, the requirement becomes int.MaxValue, which
        // the draw count can never reach.
        var needCount = SupervisorConfigHelper.GetSupervisorCommonDrawByDrawLevel(GetCommonDrawLevel())?.DrawCount ?? int.MaxValue;
        return needCount;
    }    
    
    /// <summary>
    /// 是否达到最高级
    /// </summary>
    /// <returns></returns>
    public bool IsReachMaxCommonDrawLevel()
    {
        return GetCommonDrawLevel() >= SupervisorConfigHelper.GetCommonDrawMaxLevel();
    }
    
    public void AddCommonDrawCount(int count)
    {
        // Once the maximum level is reached, further draws are no longer counted.
        if (IsReachMaxCommonDrawLevel())
        {
            return;
        }
        
        data.NormalDrawCount += count;

        // The threshold is read before AddCommonDrawLevel runs, so the amount subtracted belongs
        // to the level just completed. Example: level 1 needs 10, count 8, add 5 gives 13, level
        // becomes 2 and the count becomes 3.
        var needCount = SupervisorConfigHelper.GetSupervisorCommonDrawByDrawLevel(GetCommonDrawLevel())?.DrawCount ?? int.MaxValue;
        // A single call gains at most one level. Any surplus beyond one threshold stays in
        // NormalDrawCount until the next call.
        if (data.NormalDrawCount >= needCount)
        {
            AddCommonDrawLevel();
            data.NormalDrawCount -= needCount;
        }
    }

    private void AddCommonDrawLevel()
    {
        // Going through GetCommonDrawLevel first means a stored level of 0 or below steps from 1
        // to 2, not from 0 to 1.
        var level = GetCommonDrawLevel();
        data.NormalDrawLevel = level + 1;
    }

    /// <summary>
    /// 升级普通抽卡为最高级
    /// </summary>
    public void UpgradeSupervisorCommonDrawLevel()
    {
        // Jumps straight to the configured maximum. NormalDrawCount is left as is, and
        // AddCommonDrawCount then stops counting.
        data.NormalDrawLevel = SupervisorConfigHelper.GetCommonDrawMaxLevel();
    }
    #endregion

    #region 高级抽卡

    /// <summary>
    /// 获取抽奖次数
    /// </summary>
    /// <returns></returns>
    public int GetSuperDrawCount()
    {
        return data.PremiumDrawCount;
    }
    
    /// <summary>
    /// 增加抽卡次数
    /// </summary>
    /// <param name="count"></param>
    public void AddSuperDrawCount(int count)
    {
        data.PremiumDrawCount += count;
        
        // A negative count can lower the total, but the clamp keeps it from going below 0.
        data.PremiumDrawCount = Mathf.Clamp(data.PremiumDrawCount, 0, int.MaxValue);
    }
    
    /// <summary>
    /// 能否领取高级抽卡累积奖励
    /// </summary>
    /// <returns></returns>
    public bool CanClaimSuperDrawReward()
    {
        return data.PremiumDrawCount >= SupervisorConfigHelper.GetSuperCumulativeNeedCount();
    }
    
    /// <summary>
    /// 重置抽卡次数
    /// </summary>
    public void ResetSuperDrawCount()
    {
        // Subtracts the threshold instead of zeroing, so any surplus carries into the next cycle.
        // Example: need 50, count 57 leaves 7; count 30 would clamp to 0.
        var needCount = SupervisorConfigHelper.GetSuperCumulativeNeedCount();
        data.PremiumDrawCount -= needCount;
        data.PremiumDrawCount = Mathf.Clamp(data.PremiumDrawCount, 0, int.MaxValue);
    }

    /// <summary>
    /// 重置未抽取传说监工次数
    /// </summary>
    public void ResetNoLegendaryCount()
    {
        data.PremiumNoLegendaryCount = 0;
    }
    
    /// <summary>
    /// 增加未抽取传说监工次数
    /// </summary>
    /// <param name="count"></param>
    public void AddNoDrawLegendaryCount(int count)
    {
        data.PremiumNoLegendaryCount += count;
    }

    /// <summary>
    /// 获取未抽取传说监工次数
    /// </summary>
    /// <returns></returns>
    public int GetNoDrawLegendaryCount()
    {
        return data.PremiumNoLegendaryCount;
    }
    #endregion
    
    #region 高级抽卡免费和付费逻辑

    /// <summary>
    /// 是否有免费领取次数
    /// </summary>
    /// <returns></returns>
    public bool HasFreeClaimTimes()
    {
        // True until CostTodayFreeDrawTimes sets the flag; only NewDay or Clear turns it back.
        return !data.IsFreeDrawToday;
    }

    /// <summary>
    /// 今天免费次数消耗掉
    /// </summary>
    public void CostTodayFreeDrawTimes()
    {
        data.IsFreeDrawToday = true;
    }
    
    /// <summary>
    /// 是否能看视频
    /// </summary>
    /// <returns></returns>
    public bool CanWatchVideo()
    {
        var lastTime = data.LastWatchedVideoTime;
        var lastDateTime = TimeUtils.FromLongTimeStamp(lastTime);
        //讲上个时间点转为DateTime

        var nowDateTime = GameEntity.DateTimeServer.Now;

        // Elapsed real time since the stored timestamp; the cooldown is open once it reaches the
        // configured interval in seconds.
        var passTime = nowDateTime - lastDateTime;

        int cdTime = SupervisorConfigHelper.GetVideoIntervalSeconds(); //cd
        if (passTime.TotalSeconds >= cdTime)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// 看视频
    /// </summary>
    public void WatchVideo()
    {
        // Each watch is counted, but the timestamp is stamped only once today's count reaches the
        // no-cooldown limit. Before that, CanWatchVideo keeps measuring from the earlier stored
        // time. Example: with a limit of 3, the first two watches leave the timestamp alone and
        // the third one stamps it.
        data.TodayAdDrawCount++;
        if (data.TodayAdDrawCount >= SupervisorConfigHelper.GetNoCoolDownAdDrawCount())
        {
            data.LastWatchedVideoTime = TimeUtils.GetLongTimeStamp(GameEntity.DateTimeServer.Now);
        }
    }

    public string GetWaitToNextDayTimeText()
    {
        // Midnight after today's server date; the span is the time remaining until that day
        // change.
        var nowDateTime = GameEntity.DateTimeServer.Now.Date;
        var nextDate = nowDateTime.AddDays(1);

        var timeSpan = nextDate - GameEntity.DateTimeServer.Now;

        var totalSeconds = (int)timeSpan.TotalSeconds;

        // The span is split into day, hour, minute and second parts, and only the two largest
        // non-zero units are shown. Example: 11,120 seconds gives 3h5m20s and is shown as "3h5m".
        var day = totalSeconds / (24 * 3600);
        var hours = (totalSeconds % (24 * 3600)) / 3600;
        var min = (totalSeconds % 3600) / 60;
        var sec = totalSeconds % 60;
        
        if (day != 0)
        {
            return $"{day}d{hours}h";
        }

        if (hours != 0)
        {
            return $"{hours}h{min}m";
        }

        if (min != 0)
        {
            return $"{min}m{sec}s";
        }

        return $"{sec}s";
    }
    
    public string GetWaitToWatchVideoTimeText()
    {
        
        var lastTime = data.LastWatchedVideoTime;
        var lastDateTime = TimeUtils.FromLongTimeStamp(lastTime);
        //讲上个时间点转为DateTime

        var nowDateTime = GameEntity.DateTimeServer.Now;

        var passTime = nowDateTime - lastDateTime;
        
        // Remaining cooldown equals the configured interval minus elapsed seconds. After the
        // cooldown has passed this is negative, and C# integer division gives negative parts, e.g.
        // -75 turns into "-1m-15s".
        var totalSeconds = SupervisorConfigHelper.GetVideoIntervalSeconds() - (int)passTime.TotalSeconds;

        var day = totalSeconds / (24 * 3600);
        var hours = (totalSeconds % (24 * 3600)) / 3600;
        var min = (totalSeconds % 3600) / 60;
        var sec = totalSeconds % 60;

        if (day != 0)
        {
            return $"{day}d{hours}h";
        }

        if (hours != 0)
        {
            return $"{hours}h{min}m";
        }

        if (min != 0)
        {
            return $"{min}m{sec}s";
        }

        return $"{sec}s";
    }

    /// <summary>
    /// Resets the daily free draw, the ad watch count and the video timestamp together, so the next
    /// day starts with no ad cooldown carried over.
    /// </summary>
    public void NewDay()
    {
        data.IsFreeDrawToday = false;
        data.TodayAdDrawCount = 0;
        data.LastWatchedVideoTime = 0;
    }
    #endregion
    
    #region 新手引导
    
    public bool HasParticipatedDraw()
    {
        return data.HasParticipatedDraw;
    }
    
    public void SetHasFirstDrawSupervisor()
    {
        data.HasParticipatedDraw = true;
    }
    #endregion

    #region 自选礼包逻辑

    //最近一次打开自选礼包的时间

    public bool IsDrawPackEntryAvailable()
    {
        var lastTime = data.LastOpenDrawPackTime;
        var lastDateTime = TimeUtils.FromLongTimeStamp(lastTime);
        //讲上个时间点转为DateTime

        var nowDateTime = GameEntity.DateTimeServer.Now;

        var passTime = nowDateTime - lastDateTime;

        // The window length depends on the current pack level, so changing the level also moves
        // the expiry of an already opened entry.
        var duration = SupervisorConfigHelper.GetDrawPackDurationSeconds(GetNowDrawPackLevel());

        //超过了持续时间，那就不可用
        if (passTime.TotalSeconds >= duration)
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// 激活自选礼包
    /// </summary>
    public void ActiveDrawPackEntry()
    {
        // Opening the entry restarts the whole duration from the current server time.
        data.LastOpenDrawPackTime = TimeUtils.GetLongTimeStamp(GameEntity.DateTimeServer.Now);
    }
    
    public string GetDrawPackRemainingTimeText()
    {
        var lastTime = data.LastOpenDrawPackTime;
        var lastDateTime = TimeUtils.FromLongTimeStamp(lastTime);
        //讲上个时间点转为DateTime

        var nowDateTime = GameEntity.DateTimeServer.Now;

        var passTime = nowDateTime - lastDateTime;

        // Remaining seconds of the draw-pack window, shown in the same two-unit format as the
        // other timers; the value turns negative once the window has expired.
        var totalSeconds = SupervisorConfigHelper.GetDrawPackDurationSeconds(GetNowDrawPackLevel()) - (int)passTime.TotalSeconds;

        var day = totalSeconds / (24 * 3600);
        var hours = (totalSeconds % (24 * 3600)) / 3600;
        var min = (totalSeconds % 3600) / 60;
        var sec = totalSeconds % 60;

        if (day != 0)
        {
            return $"{day}d{hours}h";
        }

        if (hours != 0)
        {
            return $"{hours}h{min}m";
        }

        if (min != 0)
        {
            return $"{min}m{sec}s";
        }

        return $"{sec}s";
    }
    
    /// <summary>
    /// 重置自选礼包入口
    /// </summary>
    public void ResetDrawPackEntry()
    {
        data.LastOpenDrawPackTime = 0;
    }
    
    /// <summary>
    /// 获取当前抽卡礼包等级
    /// </summary>
    /// <returns></returns>
    public int GetNowDrawPackLevel()
    {
        // Clamps to the range from 1 to the configured maximum and writes the result back, so an
        // unset level of 0 reads as 1. Math.Clamp throws if that maximum is below 1.
        data.DrawPackLevel = Math.Clamp(data.DrawPackLevel, 1, SupervisorConfigHelper.DrawPackMaxLevel);
        return data.DrawPackLevel;
    }

    /// <summary>
    /// 增加自选礼包等级
    /// </summary>
    public void AddDrawPackLevel()
    {
        // The clamp before the increment normalizes an out-of-range stored value; the clamp after
        // it keeps the maximum sticky. Example: with a maximum of 5, level 5 becomes 6 and is
        // clamped back to 5.
        data.DrawPackLevel = Math.Clamp(data.DrawPackLevel, 1, SupervisorConfigHelper.DrawPackMaxLevel);
        data.DrawPackLevel++;
        data.DrawPackLevel = Math.Clamp(data.DrawPackLevel, 1, SupervisorConfigHelper.DrawPackMaxLevel);
    }
    
    public void SubtractDrawPackLevel(int val)
    {
        // Example: level 3 minus 5 gives -2, which clamps to 1. A negative val raises the level
        // instead, up to the maximum.
        data.DrawPackLevel = Math.Clamp(data.DrawPackLevel, 1, SupervisorConfigHelper.DrawPackMaxLevel);
        data.DrawPackLevel -= val;
        data.DrawPackLevel = Math.Clamp(data.DrawPackLevel, 1, SupervisorConfigHelper.DrawPackMaxLevel);
    }
    
    /// <summary>
    /// 上次购买自选礼包的轮次
    /// </summary>
    public int LastHasBoughtDrawPackLoop()
    {
        return data.LastHasBoughtDrawPackLoop;
    }

    public void SetDrawPackBoughtLoop(int loop)
    {
        data.LastHasBoughtDrawPackLoop = loop;
    }
    /// <summary>
    /// 当前轮次
    /// </summary>
    /// <returns></returns>
    public int GetNowDrawPackLoop()
    {
        // A loop value of 0 or below is stored back as 1, so loops are counted from 1.
        data.DrawPackLoop = Math.Max(1, data.DrawPackLoop);
        return data.DrawPackLoop;
    }

    public void SetDrawPackLoop(int loop)
    {
        data.DrawPackLoop = loop;
        data.DrawPackLoop = Math.Max(1, data.DrawPackLoop);
    }
    
    #endregion
    
    #region 部件礼包

    public bool IsPiecePropPackEntryAvailable()
    {
        var lastTime = data.LastOpenPiecePropPackTime;
        var lastDateTime = TimeUtils.FromLongTimeStamp(lastTime);
        //讲上个时间点转为DateTime

        var nowDateTime = GameEntity.DateTimeServer.Now;

        var passTime = nowDateTime - lastDateTime;

        // Unlike GetPiecePropPackLevel, this reads the stored level directly, without raising it
        // to at least 1 first.
        var duration = SupervisorConfigHelper.GetPiecePropPackDurationSeconds(data.PiecePropPackLevel);

        //超过了持续时间，那就不可用
        if (passTime.TotalSeconds >= duration)
        {
            return false;
        }

        return true;
    }

    #region 部件礼包id

    public void SetPiecePropPackPiecePropId(int pieceId)
    {
        data.PiecePropPackPiecePropId = pieceId;
    }

    /// <summary>
    /// 获取部件礼包部件PropId
    /// </summary>
    /// <returns></returns>
    public int GetPiecePropPackPieceId()
    {
        return data.PiecePropPackPiecePropId;
    }
    #endregion
    
    /// <summary>
    /// 设置部件礼包等级
    /// </summary>
    /// <param name="supervisorId"></param>
    /// <param name="level"></param>
    public void SetPiecePropPackLevel(int supervisorId, int level)
    {
        // The level is clamped per supervisor, to the range from 1 to that supervisor's configured
        // piece-pack maximum. Math.Clamp throws if that maximum is below 1.
        data.PiecePropPackLevel = level;
        
        var maxLevelPiecePack = SupervisorConfigHelper.GetPiecePropPackMaxLevel(supervisorId);
        data.PiecePropPackLevel = Math.Clamp(data.PiecePropPackLevel, 1, maxLevelPiecePack);
    }
    
    public int GetPiecePropPackLevel()
    {
        // Stores the value back with a floor of 1, so an unset level reads as 1.
        data.PiecePropPackLevel = Math.Max(1, data.PiecePropPackLevel);
        return data.PiecePropPackLevel;
    }

    /// <summary>
    /// 激活部件礼包入口
    /// </summary>
    public void ActivePiecePropPackEntry()
    {
        // Opening the entry restarts the duration that IsPiecePropPackEntryAvailable checks.
        data.LastOpenPiecePropPackTime = TimeUtils.GetLongTimeStamp(GameEntity.DateTimeServer.Now);
    }
    
    public string GetPiecePropPackRemainingTimeText()
    {
        var lastTime = data.LastOpenPiecePropPackTime;
        var lastDateTime = TimeUtils.FromLongTimeStamp(lastTime);
        //讲上个时间点转为DateTime

        var nowDateTime = GameEntity.DateTimeServer.Now;

        var passTime = nowDateTime - lastDateTime;

        // Uses the raw stored level for the duration, like IsPiecePropPackEntryAvailable, and
        // prints in the same two-unit format. The value is negative after expiry.
        var totalSeconds = SupervisorConfigHelper.GetPiecePropPackDurationSeconds(data.PiecePropPackLevel) - (int)passTime.TotalSeconds;

        var day = totalSeconds / (24 * 3600);
        var hours = (totalSeconds % (24 * 3600)) / 3600;
        var min = (totalSeconds % 3600) / 60;
        var sec = totalSeconds % 60;

        if (day != 0)
        {
            return $"{day}d{hours}h";
        }

        if (hours != 0)
        {
            return $"{hours}h{min}m";
        }

        if (min != 0)
        {
            return $"{min}m{sec}s";
        }

        return $"{sec}s";
    }
    
    /// <summary>
    /// 重置部件礼包入口
    /// </summary>
    public void ResetPiecePropPackEntry()
    {
        data.LastOpenPiecePropPackTime = 0;
    }
    
    /// <summary>
    /// 当前轮次
    /// </summary>
    /// <returns></returns>
    public int GetNowPiecePropPackLoop()
    {
        // Reads raise a loop of 0 or below to 1 and store it.
        data.PiecePropPackLoop = Math.Max(1, data.PiecePropPackLoop);
        return data.PiecePropPackLoop;
    }

    public void SetPiecePropPackLoop(int loop)
    {
        data.PiecePropPackLoop = loop;
        data.PiecePropPackLoop = Math.Max(1, data.PiecePropPackLoop);
    }
    
    /// <summary>
    /// 重置购买信息
    /// </summary>
    public void ResetPiecePropPackData()
    {
        // Clears only the per-quality purchase counters. The entry timestamp, level and loop are
        // left unchanged.
        data.PiecePropPackBuyingData.Clear();
    }
    
    public void AddPiecePropPackCount(SupervisorQuality quality)
    {
        // Purchase counts are keyed by the quality enum cast to int. The first purchase creates
        // the entry with the value 1.
        if (data.PiecePropPackBuyingData.ContainsKey((int)quality))
        {
            data.PiecePropPackBuyingData[(int)quality]++;
        }
        else
        {
            data.PiecePropPackBuyingData[(int)quality] = 1;
        }
    }

    public int GetPiecePropPackBuyingCount(SupervisorQuality quality)
    {
        // A quality that has never been bought reports 0.
        return data.PiecePropPackBuyingData.TryGetValue((int)quality, out var value) ? value : 0;
    }
    #endregion

    #region 成长礼包
    
    public int CurrentGrowthPackRound
    {
        get { return data.CurrentGrowthPackRound; }
        set { data.CurrentGrowthPackRound = value;}
    }
    
    public SupervisorGrowthPackState CurrentGrowthPackState
    {
        // The state and pay tag are stored as ints and cast on each access, so the stored numbers
        // must match the enum values.
        get { return (SupervisorGrowthPackState)data.CurrentGrowthPackState; }
        set { data.CurrentGrowthPackState = (int)value;}
    }
    
    public StoreProductEnum CurrentGrowthPackPayTag
    {
        get { return (StoreProductEnum)data.CurrentGrowthPackPayTag; }
        set { data.CurrentGrowthPackPayTag = (int)value;}
    }

    public bool HasPurchasedGrowthPack
    {
        get => data.HasPurchasedGrowthPack;
        set => data.HasPurchasedGrowthPack = value;
    }

    public bool HasClaimedGrowthPackId(int growthPackId)
    {
        return data.ClaimedGrowthPackIdSet.Contains(growthPackId);
    }
    
    public void AddClaimedGrowthPackId(int growthPackId)
    {
        // The Contains check keeps each pack id recorded only once.
        if (!data.ClaimedGrowthPackIdSet.Contains(growthPackId))
        {
            data.ClaimedGrowthPackIdSet.Add(growthPackId);
        }
    }
    
    public void ClearClaimedGrowthPackId()
    {
        data.ClaimedGrowthPackIdSet.Clear();
    }

    /// <summary>
    /// 当前成长礼包里对应奖励的个数
    /// </summary>
    public int ClaimableRewardCount => data.ClaimableRewardMap.Count;

    /// <summary>
    /// 当前礼包奖励Id集合
    /// </summary>
    /// <returns></returns>
    public List<int> GetClaimableRewardIdList()
    {
        // Returns a new list of the current keys, so callers can iterate it while the map changes.
        return data.ClaimableRewardMap.Keys.ToList();
    }
    
    /// <summary>
    /// 获取对应奖励Id的个数
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public double GetClaimableRewardCount(int rewardId)
    {
        return data.ClaimableRewardMap.GetValueOrDefault(rewardId, 0);
    }

    /// <summary>
    /// 增加奖励
    /// </summary>
    /// <param name="rewardId"></param>
    /// <param name="rewardCount"></param>
    public void AddClaimableReward(int rewardId, double rewardCount)
    {
        // Assigns rather than accumulates: adding the same rewardId again replaces its earlier
        // count.
        data.ClaimableRewardMap[rewardId] = rewardCount;
    }

    /// <summary>
    /// 清理奖励
    /// </summary>
    public void ClearClaimableReward()
    {
        data.ClaimableRewardMap.Clear();
    }
    #endregion

    #region Pass

    public void SetPassId(int id)
    {
        data.PassId = id;
        // Pass ids are kept at 1 or above; any lower value is stored as 1.
        data.PassId = Math.Max(1, data.PassId);
    }

    public void ClearPassData()
    {
        // Resets progress for the current pass only. PassId and the last-pass snapshot are left
        // unchanged.
        data.HasClaimedNormalLevel.Clear();
        data.HasClaimedVipLevel.Clear();
        data.PassLevel = 1;
        data.AllPassExp = 0;
        data.IsVipAble = false;
        data.HasClaimedPassTaskReward.Clear();
    }

    public int GetPassId()
    {
        data.PassId = Math.Max(1, data.PassId);
        return data.PassId;
    }
    
    public int GetPassLevel()
    {
        data.PassLevel = Math.Max(1, data.PassLevel);
        return data.PassLevel;
    }
    
    /// <summary>
    /// 是否有vip资格
    /// </summary>
    /// <returns></returns>
    public bool IsVipAble()
    {
        return data.IsVipAble;
    }

    /// <summary>
    /// 购买通行证VIP
    /// </summary>
    public void BuyPassVip()
    {
        data.IsVipAble = true;
    }
    
    /// <summary>
    /// 是否领取过目标奖励
    /// </summary>
    /// <param name="passLevel"></param>
    /// <param name="passVipEnum"></param>
    /// <returns></returns>
    public bool HasClaimedPassReward(int passLevel, SupervisorPassVipEnum passVipEnum)
    {
        // Normal and Vip rewards are tracked by level in separate sets, so claiming one tier does
        // not mark the other.
        switch (passVipEnum)
        {
            case SupervisorPassVipEnum.Normal:
                return data.HasClaimedNormalLevel.Contains(passLevel);

            case SupervisorPassVipEnum.Vip:
                return data.HasClaimedVipLevel.Contains(passLevel);
        }

        // Any other enum value counts as already claimed, which makes ClaimPassReward a no-op for
        // it.
        return true;
    }

    public void ClaimPassReward(int passLevel, SupervisorPassVipEnum passVipEnum)
    {
        // Claiming twice is ignored; the early return also covers enum values other than Normal
        // and Vip.
        if (HasClaimedPassReward(passLevel, passVipEnum))
        {
            return;
        }
        switch (passVipEnum)
        {
            case SupervisorPassVipEnum.Normal:
                data.HasClaimedNormalLevel.Add(passLevel);
                break;
            
            case SupervisorPassVipEnum.Vip:
                data.HasClaimedVipLevel.Add(passLevel);
                break;
        }
    }

    /// <summary>
    /// 获取总通行证所搜集的经验
    /// </summary>
    /// <returns></returns>
    public int GetAllPassExp()
    {
        return data.AllPassExp;
    }

    /// <summary>
    /// 添加经验
    /// </summary>
    /// <param name="exp"></param>
    public void AddAllPassExp(int exp)
    {
        data.AllPassExp += exp;
        // Experience is clamped to the range from 0 to the largest ExpNeed of the current pass, so
        // negative exp can lower it but never below 0.
        data.AllPassExp = Mathf.Clamp(data.AllPassExp, 0, GetMaxPassExp());
    }

    /// <summary>
    /// 添加通行证等级
    /// </summary>
    /// <param name="addLevel"></param>
    public void AddPassLevel(int addLevel)
    {
        // Only positive increments are accepted; zero or negative values are logged as errors and
        // ignored.
        if (addLevel <= 0)
        {
            Debug.LogError($"感恩节活动通行证等级添加错误，添加的等级为{addLevel}，应大于0");
            return;
        }
        
        data.PassLevel += addLevel;
        // The result is clamped to the range from 1 to the highest configured PassLevel. Example:
        // level 8 plus 5 with a maximum of 10 gives 10.
        data.PassLevel = Math.Clamp(data.PassLevel, 1, GetMaxPassLevel());
    }

    /// <summary>
    /// 获取最大经验数
    /// </summary>
    /// <returns></returns>
    public int GetMaxPassExp()
    {
        // Uses the stored PassId as it is, without going through GetPassId. If the pass has no
        // level rows, LINQ Max throws InvalidOperationException.
        return SupervisorConfigHelper.GetPassLevelsByPassId(data.PassId).Values.Max(x => x.ExpNeed);
    }
    
    /// <summary>
    /// 获取最大通行证等级
    /// </summary>
    /// <returns></returns>
    public int GetMaxPassLevel()
    {
        return SupervisorConfigHelper.GetPassLevelsByPassId(data.PassId).Values.Max(x => x.PassLevel);
    }
    
    /// <summary>
    /// 领取目标奖励
    /// </summary>
    /// <param name="taskId"></param>
    public void ClaimPassTaskReward(int taskId)
    {
        if (!data.HasClaimedPassTaskReward.Contains(taskId))
        {
            data.HasClaimedPassTaskReward.Add(taskId);
        }
    }
    
    /// <summary>
    /// 清除所有目标任务数据
    /// </summary>
    public void ClearAllPassTaskData()
    {
        data.HasClaimedPassTaskReward.Clear();
    }
    
    public bool HasClaimedPassTaskReward(int taskId)
    {
        if (data.HasClaimedPassTaskReward.Contains(taskId))
        {
            return true;
        }
        
        return false;
    }
    #endregion

    #region PassRuntime

    /// <summary>
    /// 获取上次未领取的Pass普通奖励
    /// </summary>
    /// <returns></returns>
    public List<Data_SupervisorPassLevel> GetLastUnClaimedPassNormalReward()
    {
        List<Data_SupervisorPassLevel> result = new List<Data_SupervisorPassLevel>();
        // The config drives the iteration, so the result follows config order, and any stored
        // level with no config row in the last pass is dropped.
        foreach (var level in SupervisorConfigHelper.GetPassLevelsByPassId(GetLastPassId()).Values)
        {
            if (data.LastUnClaimedPassNormalRewards.Contains(level.PassLevel))
            {
                result.Add(level);
            }
        }
        
        return result;
    }
    
    /// <summary>
    /// 获取上次未领取的Pass vip奖励
    /// </summary>
    /// <returns></returns>
    public List<Data_SupervisorPassLevel> GetLastUnClaimedPassVipReward()
    {
        List<Data_SupervisorPassLevel> result = new List<Data_SupervisorPassLevel>();
        // Same filtering as the normal-reward list, applied to the VIP set.
        foreach (var level in SupervisorConfigHelper.GetPassLevelsByPassId(GetLastPassId()).Values)
        {
            if (data.LastUnClaimedPassVipRewards.Contains(level.PassLevel))
            {
                result.Add(level);
            }
        }
        
        return result;
    }
    
    /// <summary>
    /// 设置上次通行证Id
    /// </summary>
    /// <param name="passId"></param>
    public void SetLastPassId(int passId)
    {
        data.LastPassId = passId;
    }
    
    /// <summary>
    /// 获取上次通行证Id
    /// </summary>
    /// <returns></returns>
    public int GetLastPassId()
    {
        //数值不对，可能是刚启用，使其等于当前通行证
        if (data.LastPassId > SupervisorConfigHelper.GetPassCount() || data.LastPassId <= 0)
        {
            // An id of 0 or below, or one above the pass count, is treated as unset: it is
            // replaced with the current pass id and UpdateLastPassData is called. Reading this
            // value, including through the two reward lists above, can therefore trigger that
            // update.
            data.LastPassId = GetPassId();
            GameEntity.Supervisor.UpdateLastPassData();
        }
        
        return data.LastPassId;
    }
    
    /// <summary>
    /// 上次通行证是否为vip
    /// </summary>
    /// <returns></returns>
    public bool LastVipAvailable()
    {
        return data.LastVipAvailable;
    }

    public void SetLastVipAvailable(bool available)
    {
        data.LastVipAvailable = available;
    }
    
    /// <summary>
    /// 设置是否参与通行证
    /// </summary>
    public void SetHasParticipatedPass()
    {
        data.HasParticipatedPass = true;
    }

    public bool HasParticipatedPass()
    {
        return data.HasParticipatedPass;
    }

    /// <summary>
    /// 清理上次通行证数据
    /// </summary>
    public void ClearLastPassData()
    {
        data.LastUnClaimedPassNormalRewards.Clear();
        data.LastUnClaimedPassVipRewards.Clear();

        // Snapshots the current pass id and VIP flag as the last pass. Calling this after
        // ClearPassData records the VIP flag as false, because ClearPassData resets it.
        data.LastPassId = GetPassId();
        
        data.LastVipAvailable = IsVipAble();
    }

    /// <summary>
    /// 添加上次未领取的普通奖励
    /// </summary>
    /// <param name="passLevel"></param>
    public void AddLassPassUnClaimedNormalReward(int passLevel)
    {
        // The Contains check keeps each level recorded only once in the normal list.
        if (data.LastUnClaimedPassNormalRewards.Contains(passLevel))
        {
            return;
        }
        
        data.LastUnClaimedPassNormalRewards.Add(passLevel);
    }
    
    /// <summary>
    /// 添加上次未领取的vip奖励
    /// </summary>
    /// <param name="passLevel"></param>
    public void AddLassPassUnClaimedVipReward(int passLevel)
    {
        // The same duplicate guard applies to the VIP list.
        if (data.LastUnClaimedPassVipRewards.Contains(passLevel))
        {
            return;
        }
        
        data.LastUnClaimedPassVipRewards.Add(passLevel);
    }
    #endregion
    
    public void AddDeviceId(int deviceId)
    {
        // The set tracks device ids already seen as unlocked. HasInitializedUnlockedDeviceIdSet
        // records whether it has been filled.
        data.UnlockedDeviceIdSet.Add(deviceId);
    }

    public bool ContainsDeviceId(int deviceId)
    {
        return data.UnlockedDeviceIdSet.Contains(deviceId);
    }
    
    /// <summary>
    /// 初始化已解锁设备Id集合
    /// </summary>
    public bool HasInitializedUnlockedDeviceIdSet
    {
        get => data.HasInitializedUnlockedDeviceIdSet;
        set => data.HasInitializedUnlockedDeviceIdSet = value;
    }


    #region 清理

    public void Clear()
    {
        // Resets ownership, draw counters, growth-pack claims, pass progress, draw-pack level and
        // piece-pack purchases. It leaves NewSupervisors, upgrade props, the ad and video timers,
        // pack timestamps and loops, PassId, last-pass data and the unlocked device set untouched.
        data.IsFreeDrawToday = false;
        
        data.HasSupervisor.Clear();
        data.SupervisorLevelData.Clear();
        data.SupervisorStarData.Clear();
        data.SupervisorIsWorking.Clear();
        
        data.NormalDrawCount = 0;
        data.PremiumDrawCount = 0;
        // Levels restart at 1, the same floor the getters enforce, while the counters restart at
        // 0.
        data.NormalDrawLevel = 1;
        data.PremiumNoLegendaryCount = 0;
        
        data.CurrentGrowthPackRound = 0;
        data.HasPurchasedGrowthPack = false;
        data.ClaimedGrowthPackIdSet.Clear();
        data.ClaimableRewardMap.Clear();
        
        data.IsVipAble = false;
        data.AllPassExp = 0;
        data.PassLevel = 1;
        data.HasClaimedNormalLevel.Clear();
        data.HasClaimedVipLevel.Clear();
        data.HasClaimedPassTaskReward.Clear();

        data.DrawPackLevel = 1;
        
        data.PiecePropPackBuyingData.Clear();
    }
    #endregion
}
