/*
 * Holds the blueprint system's runtime state on top of one BlueprintData object and gives it typed
 * get, set and add methods. Every method except the current-selection ones reads or writes `data`
 * directly. The selected print uid and its counterweight prop ids live only in this service and
 * are not part of `data`. Unique id 0 stands for random prints, which are kept as a count
 * (RandomPrintNum) instead of stored entries. Prints and gears draw ids from their own stacks of
 * freed ids first, then from their own counters. Equipped gears are kept in two dictionaries that
 * are always written together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.PB;

public class BlueprintDataService
{
    /// <summary>
    /// Backing store for every value except the current selection; all reads and writes go to this
    /// object.
    /// </summary>
    private BlueprintData data;
    
    // 当前选择的图纸uid以及需要的配重材料ids
    private int? curSelectPrintUid;
    /// <summary>
    /// Rebuilt whenever a print is selected and emptied when the selection is cleared, so it always
    /// matches curSelectPrintUid.
    /// </summary>
    private HashSet<int> curBuildNeedPropIds = new HashSet<int>();

    public BlueprintDataService(BlueprintData d)
    {
        this.data = d;
    }

    /// <summary>
    /// 设置当前选择的图纸id
    /// </summary>
    /// <param name="printUid">null则为取消选中</param>
    public void SetCurSelectPrintUid(int? printUid)
    {
        // The uid is stored before the lookup, so a uid that cannot be resolved stays selected
        // while the error is logged.
        curSelectPrintUid = printUid;
        if (printUid.HasValue)
        {
            // Uid 0 resolves to the shared random print info, but only while RandomPrintNum is
            // above 0.
            if (TryGetBlueprintInfo(printUid.Value, out var info))
            {
                // 设置对应图纸配重道具
                SetCurBuildNeedPropIds(BlueprintCfgHelper.GetPrintBuildNeedProps(info));
            }
            else
            {
                UnityEngine.Debug.LogError($"无法获取的蓝图数据：{printUid.Value}");
            }
        }
        else
        {
            ClearCurBuildNeedPropIds();
        }
    }
    
    /// <summary>
    /// 是否为当前选中的图纸
    /// </summary>
    public bool IsCurSelectedPrint(int printUid)
    {
        if (curSelectPrintUid.HasValue)
        {
            return curSelectPrintUid.Value.Equals(printUid);
        }

        return false;
    }

    /// <summary>
    /// 获得当前选择的图纸id
    /// </summary>
    public int? GetCurSelectedPrintUid()
    {
        return curSelectPrintUid;
    }

    /// <summary>
    /// 当前正在选择图纸
    /// </summary>
    /// <returns></returns>
    public bool IsSelectedPrint()
    {
        return curSelectPrintUid.HasValue;
    }

    #region 当前图纸配置升级需要的配重
    
    // 获取当前图纸配置升级需要的配重道具种类
    public HashSet<int> GetCurBuildNeedPropIds()
    {
        return curBuildNeedPropIds;
    }
    
    // 判断某物品id是不是当前建造所需的物品（配重）
    public bool IsCurBuildNeedPropIdsContains(int propId)
    {
        return curBuildNeedPropIds.Contains(propId);
    }

    // 设置当前选择的图纸需要的配重材料
    public void SetCurBuildNeedPropIds(BasePropDetail[] propDetail)
    {
        // Clears first, so props from a previously selected print do not carry over; duplicate
        // prop ids collapse in the set.
        ClearCurBuildNeedPropIds();
        foreach (var detail in propDetail)
        {
            curBuildNeedPropIds.Add(detail.AwardPropID);
        }
    }

    // 清空当前所选图纸的建造配重
    public void ClearCurBuildNeedPropIds()
    {
        curBuildNeedPropIds.Clear();
    }
    #endregion

    /// <summary>
    /// Clears both "don't notify again today" flags, for prints and for gears.
    /// </summary>
    public void ResetData_Daily()
    {
        ResetDisableNoticeToday_Print();
        ResetDisableNoticeToday_Gear();
    }

    #region 制图等级
    
    public int GetLv()
    {
        return data.Lv;
    }

    public void AddLv(int addCount)
    {
        data.Lv += addCount;
    }

    public void SetLv(int lv)
    {
        data.Lv = lv;
    }
    #endregion
	
	#region 制图经验
    
    public long GetExp()
    {
        return (int)data.Exp;
    }
    public void AddExp(long addCount)
    {
        data.Exp += addCount;
    }
    #endregion
    
    #region 制图阶位
    
    public void SetRank(int rank)
    {
        data.Rank = rank;
    }
    
    public int GetRank()
    {
        return data.Rank;
    }
    
    public void AddRank(int addCount)
    {
        data.Rank += addCount;
    }
    
    public void CompleteTask(int taskId)
    {
        data.CompletedTasks.Add(taskId);
    }
    
    public bool IsTaskCompleted(int taskId)
    {
        return data.CompletedTasks.Contains(taskId);
    }
    
    public void ClearCompletedTasks()
    {
        data.CompletedTasks.Clear();
    }
    
    /// <summary>
    /// The start time is stored as a timestamp via ToTimeStramp and read back as local time by
    /// GetRankUpgradeStartTime.
    /// </summary>
    public void StartUpgradeRank(DateTime startTime)
    {
        data.IsRankUpgrading = true;
        data.RankUpgradeStartTime = startTime.ToTimeStramp();
    }
    
    /// <summary>
    /// Clears only the flag; the stored start time is left as it was.
    /// </summary>
    public void EndUpgradeRank()
    {
        data.IsRankUpgrading = false;
    }
    
    public bool IsRankUpgrading()
    {
        return data.IsRankUpgrading;
    }
    
    public DateTime GetRankUpgradeStartTime()
    {
        return data.RankUpgradeStartTime.ToLocalDateTime();
    }

    public void SetRankUpgradeStartTime(DateTime time)
    {
        data.RankUpgradeStartTime = time.ToTimeStramp();
    }
    
    // 兼容性 - 处理总阶位超限问题
    public void ProcessCompatibility_RankOverRange(){
        // Replaces the stored rank with the one the config maps to the current level, whatever the
        // rank was before.
        data.Rank = BlueprintCfgHelper.GetRankLvByShopLv(data.Lv);
    }
    #endregion
    
    #region 熟练度
    
    public int GetProficiencyLv()
    {
        return data.ProficiencyLv;
    }
    
    public void AddProficiencyLv(int addCount)
    {
        data.ProficiencyLv += addCount;
    }
    
    public void SetProficiencyLv(int lv)
    {
        data.ProficiencyLv = lv;
    }
    
    /// <summary>
    /// Works like the rank upgrade pair: a flag plus a timestamp, and ending the upgrade clears
    /// only the flag.
    /// </summary>
    public void StartUpgradeProficiencyLv(DateTime startTime)
    {
        data.IsProficiencyLvUpgrading = true;
        data.ProficiencyLvUpgradeStartTime = startTime.ToTimeStramp();
    }
    
    public void EndUpgradeProficiencyLv()
    {
        data.IsProficiencyLvUpgrading = false;
    }
    
    public bool IsProficiencyLvUpgrading()
    {
        return data.IsProficiencyLvUpgrading;
    }
    
    public DateTime GetProficiencyLvUpgradeStartTime()
    {
        return data.ProficiencyLvUpgradeStartTime.ToLocalDateTime();
    }
    
    public void SetProficiencyLvUpgradeStartTime(DateTime time)
    {
        data.ProficiencyLvUpgradeStartTime = time.ToTimeStramp();
    }
    #endregion
    
    #region 图纸 - 仅数据操作，不影响库识读状态（也不会消耗）
    
    // 获得全部图纸
    public PrintInfo[] GetAllBlueprints()
    {
        // Random prints are not stored one by one, so a single config PrintInfo is fetched and
        // repeated RandomPrintNum times.
        PrintInfo randomPrintInfo = BlueprintCfgHelper.GetRandomPrintInfo();
        List<PrintInfo> returnValue = data.Blueprints.Values.Select(item => item.GetPrintInfo()).ToList();
        if (data.RandomPrintNum > 0)
        {
            // Example: 3 stored prints and RandomPrintNum 2 give 5 entries, the stored ones first
            // and then 2 identical random ones.
            returnValue.Capacity = returnValue.Count + data.RandomPrintNum;
            var array = new PrintInfo[data.RandomPrintNum];
            for (var i = 0; i < data.RandomPrintNum; i++)
            {
                array[i] = randomPrintInfo;
            }
            returnValue.AddRange(array);
        }

        return returnValue.ToArray();
    }
    
    // 获得所有确定的图纸（不包括随机）
    public PrintInfo[] GetAllDirBlueprints()
    {
        return data.Blueprints.Values.Select(item => item.GetPrintInfo()).ToArray();
    }
    
    // 获得所有随机图纸
    public PrintInfo[] GetAllRandomBlueprints()
    {
        var randomPrintInfo = BlueprintCfgHelper.GetRandomPrintInfo();
        var returnValue = new PrintInfo[data.RandomPrintNum];
        for (var i = 0; i < data.RandomPrintNum; i++)
        {
            returnValue[i] = randomPrintInfo;
        }

        return returnValue;
    }
    
    // 获得一个随机图纸
    public PrintInfo? GetOneRandomBlueprints()
    {
        // Returns null when no random prints are held; otherwise returns the shared random info,
        // not a distinct print.
        if (data.RandomPrintNum <= 0)
        {
            return null;
        }
        return BlueprintCfgHelper.GetRandomPrintInfo();
    }
    
    // 是否存在该蓝图（若为随机蓝图则随机只要个数大于0即可）
    public bool HasBlueprint(int printUniqueId)
    {
        // Uid 0 is the random-print slot, so existence means at least one random print is held.
        if (printUniqueId == 0)
        {
            return data.RandomPrintNum > 0;
        }

        return data.Blueprints.ContainsKey(printUniqueId);
    }
    
    // 获得图纸数据（若为随机图纸id则为0，若为无则随机只要个数大于0则返回值）
    public bool TryGetBlueprintInfo(int printUniqueId, out PrintInfo info)
    {
        if (printUniqueId == 0)
        {
            if (data.RandomPrintNum > 0)
            {
                info = BlueprintCfgHelper.GetRandomPrintInfo();
                return true;
            }
            info = default;
            return false;
        }
        if (data.Blueprints.ContainsKey(printUniqueId))
        {
            info = data.Blueprints[printUniqueId].GetPrintInfo();
            return true;
        }

        info = default;
        return false;
    }

    // 增加随机图纸数量
    public void AddRandomBlueprint(int count)
    {
        // Example: RandomPrintNum 5 and count -8 give v = -3, which sets the count to 0 with a
        // warning. Results above int.MaxValue are set to int.MaxValue, also with a warning.
        long v = data.RandomPrintNum + count;
        
        if (v < 0)
        {
            UnityEngine.Debug.LogWarning($"RandomPrintNum小于0，已自动修正。原始值：{v}");
            data.RandomPrintNum = 0;
        }
        else if (v > int.MaxValue)
        {
            UnityEngine.Debug.LogWarning($"RandomPrintNum超出int最大值，已自动修正。原始值：{v}");
            data.RandomPrintNum = int.MaxValue;
        }
        else
        {
            data.RandomPrintNum = (int)v;
        }
    }
    
    // 增加图纸（返回唯一id）
    public int AddBlueprint(PrintInfo info)
    {
        // Random prints only raise the count and get no stored entry or new id; the info's own
        // UniqueId is returned as it is.
        if (info.IsRandomPrint())
        {
            data.RandomPrintNum += 1;
            return info.UniqueId;
        }
        
        int printUniqueId = GetAvailablePrintUniqueId();
        // If the chosen id is already taken, an error is logged and that id is returned without
        // adding the print.
        if (data.Blueprints.ContainsKey(printUniqueId))
        {
            UnityEngine.Debug.LogError("存在相同UniqueId的图纸");
            return printUniqueId;
        }
        PrintData printData = new PrintData()
        {
            UniqueId = printUniqueId,
            BlueprintId = info.BlueprintId,
            Lv = info.Lv,
            Quality = (int)info.Quality,
        };
        // Quality is stored as an int; GetPrintInfo turns it back into EquipQuality and falls back
        // to config when it is None.
        this.data.Blueprints.Add(printUniqueId, printData);
        
        return printUniqueId;
    }
    
    // 删除图纸
    public void RemoveBlueprint(int printUniqueId)
    {
        // Uid 0 lowers the random count by one and skips the freed-id stack and the new-state set.
        if (printUniqueId == 0)
        {
            data.RandomPrintNum -= 1;
            return;
        }
        
        data.Blueprints.Remove(printUniqueId);
        // The freed id is pushed so that GetAvailablePrintUniqueId hands it out again before it
        // advances the counter.
        data.UniqueIdsPrint.Push(printUniqueId);
        RemovePrintNew(printUniqueId);
    }
    
    // 获得可用唯一标记
    private int GetAvailablePrintUniqueId()
    {
        int printUniqueId;
        // Recycled ids come first, in last-freed-first order; only when none are left does the
        // counter advance. Example: freed ids 3 then 5 give 5 next, then 3.
        if (data.UniqueIdsPrint.Count > 0)
        {
            printUniqueId = data.UniqueIdsPrint.Pop();
        }
        else
        {
            printUniqueId = data.UniqueIdIncrementPrint++;
        }

        return printUniqueId;
    }

    // 获得随机图纸数量
    public int GetRandomPrintNum()
    {
        return data.RandomPrintNum;
    }
    
    // 设置随机图纸数量
    public void SetRandomPrintNum(int num)
    {
        data.RandomPrintNum = num;
    }
    
    // 清空所有图纸
    public void ClearAllPrints()
    {
        data.Blueprints.Clear();
        // Discards all freed ids and restarts the counter at 1, so new prints get ids from 1
        // upward again.
        data.UniqueIdsPrint = new StackInt();
        data.UniqueIdIncrementPrint = 1;
        ClearPrintNew();
    }
    #endregion

    #region 图纸 - new状态

    public bool IsAnyPrintNew()
    {
        return data.NewGetPrints.Count > 0;
    }
    
    public bool IsPrintNew(int printUniqueId)
    {
        return data.NewGetPrints.Contains(printUniqueId);
    }
    
    public void AddPrintNew(int printUniqueId)
    {
        data.NewGetPrints.Add(printUniqueId);
    }
    
    public void RemovePrintNew(int printUniqueId)
    {
        data.NewGetPrints.Remove(printUniqueId);
    }
    
    public void ClearPrintNew()
    {
        data.NewGetPrints.Clear();
    }
    
    public bool IsDiableNoticeToday_Print()
    {
        return data.IsDisableNoticeTodayPrint;
    }

    public void SetDisableNoticeToday_Print(bool isDisable)
    {
        data.IsDisableNoticeTodayPrint = isDisable;
    }

    public void ResetDisableNoticeToday_Print()
    {
        data.IsDisableNoticeTodayPrint = false;
    }
    #endregion
    
    #region 图纸 - 兼容性
    
    // 兼容性 - 处理图纸等级超限问题
    public void ProcessCompatibility_PrintLvOverRange()
    {
        var maxShopLv = BlueprintCfgHelper.GetMaxShopLv();
        
        // Each entry is changed in place, not added or removed, so the dictionary can be edited
        // during the loop. Example: Lv 0 becomes 1, and a level above maxShopLv becomes maxShopLv.
        foreach (var pair in data.Blueprints)
        {
            if (pair.Value.Lv > maxShopLv)
            {
                pair.Value.Lv = maxShopLv;
            }else if (pair.Value.Lv <= 0)
            {
                pair.Value.Lv = 1;
            }
        }
    }
    
    // 兼容性 - 将图纸库的随机图纸转移至随机图纸栏位（若随机栏位已经大于0则无操作）
    public void ProcessCompatibility_RandomPrint()
    {
        // Runs only while the random count is 0, so existing random counts are never added to.
        if (data.RandomPrintNum > 0)
        {
            return;
        }
        var randomBlueprintId = BlueprintCfgHelper.GetRandomPrintId();
        // Keys are collected first and removed after the loop, because removing from a Dictionary
        // while enumerating it throws.
        List<int> removeKeys = new List<int>();
        foreach (var pair in data.Blueprints)
        {
            if (pair.Value.BlueprintId == randomBlueprintId)
            {
                removeKeys.Add(pair.Key);
            }
        }

        // Example: stored prints 4 and 7 carry the random blueprint id, so RandomPrintNum becomes
        // 2 and ids 4 and 7 are freed for reuse.
        data.RandomPrintNum = removeKeys.Count;
        foreach (var key in removeKeys)
        {
            data.Blueprints.Remove(key);
            data.UniqueIdsPrint.Push(key);
            RemovePrintNew(key);
        }
    }
    #endregion

    #region 槽位解锁显示状态
    
    public void AddNeedShowUnlockSlotId(int slotId)
    {
        data.UnlockSlotIds.Add(slotId);
    }
    
    public bool IsSlotIdUnlockNeedShow(int slotId)
    {
        return data.UnlockSlotIds.Contains(slotId);
    }
    
    public void RemoveNeedShowUnlockSlotId(int slotId)
    {
        data.UnlockSlotIds.Remove(slotId);
    }
    
    #endregion
    
    #region 图纸装备 - 已穿戴
    
    // 获取图纸装备穿戴状态
    public Dictionary<int, int> GetAllDressedGears()
    {
        // Returns a copy, so callers can change the result without touching the stored
        // slot-to-gear map.
        return new Dictionary<int, int>(data.DressedGears);
    }
    
    // 穿戴图纸装备
    public void DressGear(int slotId, int gearUniqueId)
    {
        // DressedGears maps slot to gear and DressedGearsReverse maps gear to slot; both are
        // written here so that lookups work in either direction.
        data.DressedGears[slotId] = gearUniqueId;
        data.DressedGearsReverse[gearUniqueId] = slotId;
    }
    
    // 根据指定槽位取消穿戴
    public void UndressGearBySlotId(int slotId)
    {
        if (!data.DressedGears.ContainsKey(slotId))
        {
            return;
        }

        // The gear id is read before the slot entry is removed, so the matching reverse entry can
        // be removed as well.
        int gearUniqueId = data.DressedGears[slotId];
        data.DressedGears.Remove(slotId);
        data.DressedGearsReverse.Remove(gearUniqueId);
    }
    
    // 根据指定唯一ID取消穿戴
    public void UndressGearByGearUniqueId(int gearUniqueId)
    {
        if (!data.DressedGearsReverse.ContainsKey(gearUniqueId))
        {
            return;
        }
        
        int slotId = data.DressedGearsReverse[gearUniqueId];
        data.DressedGears.Remove(slotId);
        data.DressedGearsReverse.Remove(gearUniqueId);
    }

    // 某个槽位是否有装备穿戴
    public bool IsSlotDressed(int slotId)
    {
        return data.DressedGears.ContainsKey(slotId);
    }
    
    // 判断某个装备是否穿戴
    public bool IsGearDressed(int gearUniqueId)
    {
        return data.DressedGearsReverse.ContainsKey(gearUniqueId);
    }
    
    // 获取某槽位的穿戴情况
    public bool TryGetDressedGearUniqueId(int slotId, out int gearUniqueId)
    {
        // The out value is -1 whenever the slot has no gear; the same rule holds for slotId in
        // TryGetDressedGearSlotId.
        gearUniqueId = -1;
        if (data.DressedGears.ContainsKey(slotId))
        {
            gearUniqueId = data.DressedGears[slotId];
            return true;
        }

        return false;
    }
    
    // 获取某个唯一ID的装备穿戴情况
    public bool TryGetDressedGearSlotId(int gearUniqueId, out int slotId)
    {
        slotId = -1;
        if (data.DressedGearsReverse.ContainsKey(gearUniqueId))
        {
            slotId = data.DressedGearsReverse[gearUniqueId];
            return true;
        }

        return false;
    }

    // 某个槽位是否有装备穿戴
    public bool IsExistGearInSlot(int slotId)
    {
        return data.DressedGears.ContainsKey(slotId);
    }
    #endregion
    
    #region 图纸装备 - 全部

    // 获得所有图纸装备
    public GearInfo[] GetAllGears()
    {
        return data.Gears.Values.Select(item => item.GetGearInfo()).ToArray();
    }

    // 是否存在该图纸装备
    public bool HasGear(int gearUniqueId)
    {
        return data.Gears.ContainsKey(gearUniqueId);
    }
    
    // 获得装备数据（传入装备栏id）
    public bool TryGetGearInfoBySlotId(int slotId, out GearInfo info)
    {
        info = default;
        // Two lookups in a row: slot to gear uid, then gear uid to gear info; both must succeed.
        if (!TryGetDressedGearUniqueId(slotId, out int gearUniqueId))
        {
            return false;
        }

        return TryGetGearInfo(gearUniqueId, out info);
    }

    // 获得装备数据（传入唯一id）
    public bool TryGetGearInfo(int gearUniqueId, out GearInfo info)
    {
        info = default;
        if (data.Gears.ContainsKey(gearUniqueId))
        {
            info = data.Gears[gearUniqueId].GetGearInfo();
            return true;
        }

        return false;
    }
    
    // 增加图纸装备（返回唯一id）
    public int AddGear(GearInfo info)
    {
        int gearUniqueId = GetAvailableGearUniqueId();
        // Returns -1 on an id collision, which gives callers a value that no added gear ever gets
        // from this path.
        if (data.Gears.ContainsKey(gearUniqueId))
        {
            UnityEngine.Debug.LogError("存在相同UniqueId的图纸装备");
            return -1;
        }
        GearData gearData = new GearData { UniqueId = gearUniqueId, GearId = info.GearId, Lv = info.Lv, Quality = info.Quality, BuildFromPrintId = info.BuildFromPrintId };
        // Affixes are copied into the stored list, so later edits to the caller's array do not
        // reach the saved data.
        gearData.Affixes.AddRange(info.Affixes);
        this.data.Gears.Add(gearUniqueId, gearData);
        // The event is fired only after the gear is stored, so listeners can already look it up by
        // the uid it carries.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Blueprint_Gear_Add", gearUniqueId));
        return gearUniqueId;
    }
    
    // 删除装备 - 需要解除所有此装备的装备栏占用
    public void RemoveGear(int gearUniqueId)
    {
        // Only the gear entry, its new state and its id are handled here; the dressed-slot maps
        // are left unchanged.
        data.Gears.Remove(gearUniqueId);
        data.UniqueIdsGear.Push(gearUniqueId);
        RemoveGearNew(gearUniqueId);
    }

    // 获得可用装备唯一标记
    private int GetAvailableGearUniqueId()
    {
        int gearUniqueId;
        if (data.UniqueIdsGear.Count > 0)
        {
            gearUniqueId = data.UniqueIdsGear.Pop();
        }
        else
        {
            gearUniqueId = data.UniqueIdIncrementGear++;
        }

        return gearUniqueId;
    }
    
    // 清空所有图纸装备
    public void ClearAllGears()
    {
        // Dressing maps are cleared together with the gears, so no slot keeps pointing at a
        // removed gear id.
        data.DressedGears.Clear();
        data.DressedGearsReverse.Clear();
        data.Gears.Clear();
        data.UniqueIdsGear = new StackInt();
        data.UniqueIdIncrementGear = 1;
        ClearGearNew();
    }
    #endregion
    
    #region - 图纸装备 new状态

    public bool IsAnyGearNew()
    {
        return data.NewGetGears.Count > 0;
    }
    
    public bool IsGearNew(int gearUniqueId)
    {
        return data.NewGetGears.Contains(gearUniqueId);
    }
    
    public void AddGearNew(int gearUniqueId)
    {
        data.NewGetGears.Add(gearUniqueId);
    }
    
    public void RemoveGearNew(int gearUniqueId)
    {
        data.NewGetGears.Remove(gearUniqueId);
    }
    
    public void ClearGearNew()
    {
        data.NewGetGears.Clear();
    }
    
    public bool IsDiableNoticeToday_Gear()
    {
        return data.IsDisableNoticeTodayGear;
    }

    public void SetDisableNoticeToday_Gear(bool isDisable)
    {
        data.IsDisableNoticeTodayGear = isDisable;
    }

    public void ResetDisableNoticeToday_Gear()
    {
        data.IsDisableNoticeTodayGear = false;
    }
    #endregion

    #region 图纸装备 - 一般装备

    public int GetAutoBuildGearUid()
    {
        return data.AutoBuildGearUid;
    }

    public void SetAutoBuildGearUid(int i)
    {
        data.AutoBuildGearUid = i;
    }
    #endregion

    #region 图纸装备 - 兼容性
    
    // 兼容性 - 处理图纸装备等级超限问题
    public void ProcessCompatibility_GearLvOverRange()
    {
        var maxShopLv = BlueprintCfgHelper.GetMaxShopLv();
        
        // Same clamp as for prints: levels are kept within 1..maxShopLv.
        foreach (var pair in data.Gears)
        {
            if (pair.Value.Lv > maxShopLv)
            {
                pair.Value.Lv = maxShopLv;
            }else if (pair.Value.Lv <= 0)
            {
                pair.Value.Lv = 1;
            }
        }
    }
    #endregion

	#region 装备自动建造

	/// <summary>
	/// Stored as a timestamp and converted to local time on read, like the upgrade start times.
	/// </summary>
	public DateTime GetAutoBuildEndTime()
	{
		return data.AutoBuildEndTime.ToLocalDateTime();
	}
	public void SetAutoBuildEndTime(DateTime dateTime)
	{
		data.AutoBuildEndTime = dateTime.ToTimeStramp();
	}

	#endregion

	public bool HasOpenedInstructionFlag
	{
		get => data.HasOpenedInstruction;
		set => data.HasOpenedInstruction = value;
	}
}
