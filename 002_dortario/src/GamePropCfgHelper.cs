/*
 * Loads the game prop configuration tables into static, id-keyed dictionaries and answers lookups
 * from them for the rest of the game. Init fills every dictionary, plus a by-type index and
 * reverse indexes for device and manager pieces. InitCheck then scans prop chest references, and
 * every other method only reads this shared static state. Chest-style props use a PropParams entry
 * as the key into their matching detail table; for blueprint chests that entry is chosen by the
 * player's level. Most lookup misses log through Unity and return null, empty, zero or None rather
 * than throwing.
 */
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using ValueTuple = System.ValueTuple<string, string>;

/// <summary>
/// 游戏道具静态数据助手
/// </summary>
public class GamePropCfgHelper
{
    /// <summary>
    /// Main prop table keyed by prop id. Most per-prop methods here go through it via
    /// GetPropCfgByID, GetPropType or Contains.
    /// </summary>
    static Dictionary<int, Data_GameProps> m_dic = new Dictionary<int, Data_GameProps>();
    static Dictionary<int, Data_GamePropsQuality> m_gamePropQualityDic = new Dictionary<int, Data_GamePropsQuality>();
    static Dictionary<int, Data_BlueprintBoxDetail> m_BlueprintChestCfgs = new Dictionary<int, Data_BlueprintBoxDetail>();
    static Dictionary<int, Data_PropBoxDetail> m_PropChestCfgs = new Dictionary<int, Data_PropBoxDetail>();
    static Dictionary<int, Data_GamePropUnlock> m_gamePropUnlockCfgs = new Dictionary<int, Data_GamePropUnlock>();
    /// <summary>
    /// Prop ids grouped by useType, kept in the order they appear in the datalist passed to Init.
    /// </summary>
    static Dictionary<GamePropsTypeEnum, List<int>> m_PropsByType = new Dictionary<GamePropsTypeEnum, List<int>>();
    static Dictionary<int, Data_PetBoxDetail> m_petBoxCfgs = new Dictionary<int, Data_PetBoxDetail>();
    static Dictionary<int, Data_RuneBoxDetail> m_runeBoxCfgs = new Dictionary<int, Data_RuneBoxDetail>();
    static Dictionary<int, Data_SkinPackDetail> m_skinPackDetailDict = new Dictionary<int, Data_SkinPackDetail>();
    static Dictionary<int, Data_SupervisorBoxDetail> m_supervisorBoxDetailDict = new Dictionary<int, Data_SupervisorBoxDetail>();
    /// <summary>
    /// Reverse indexes from a device id or manager id, taken from PropParams[0], to the piece prop
    /// that carries it.
    /// </summary>
    static Dictionary<int, int> m_DeviceId2DevicePiecePropId = new Dictionary<int, int>();
    static Dictionary<int, int> m_ManagerId2ManagerPiecePropId = new Dictionary<int, int>();
    static Dictionary<int, Data_OperationBox> m_OperationBoxDic = new Dictionary<int, Data_OperationBox>();
    /// <summary>
    /// Lazy cache for GetAwardPropID, filled one prop id at a time on first request and never
    /// cleared.
    /// </summary>
    static Dictionary<int, int> m_PropID2AwardPropIDDic = new Dictionary<int, int>();

    public static Data_GameProps_Const Const { get; private set; }
    /// <summary>
    /// Must run once before any lookup. None of the dictionaries is cleared, and Add throws on a
    /// duplicate key, so a second call or duplicate ids in a table throw. The exception is
    /// operation boxes, which keep the first row for each id.
    /// </summary>
    public static void Init(Data_GameProps_Const[] constConfigArray, Data_GameProps[] datalist, Data_GamePropsQuality[] qualitys,
       Data_BlueprintBoxDetail[] blueprintChestDetailCfgs, Data_PropBoxDetail[] propChestDetailCfgs, Data_GamePropUnlock[] propUnlockCfgs, Data_OperationBox[] operationBoxCfgs,
       Data_PetBoxDetail[] petBoxCfgs, Data_RuneBoxDetail[] runeBoxCfgs, Data_SkinPackDetail[] skinPackDetailArray, Data_SupervisorBoxDetail[] supervisorBoxDetailArray)
    {
        foreach (var item in datalist)
        {
            // Const takes the first constant row. It is assigned inside the prop loop, so it stays
            // unset when datalist is empty.
            Const = constConfigArray[0];
            m_dic.Add(item.id, item);

            // Appends the id to the list GetOrAdd returns for this useType, which builds the index
            // that GetPropsByGamePropsType reads.
            m_PropsByType.GetOrAdd(item.useType).Add(item.id);

            // For piece props, PropParams[0] holds the device or manager id. Two pieces naming the
            // same id make Add throw.
            if (item.useType == GamePropsTypeEnum.DevicePiece)
            {
                m_DeviceId2DevicePiecePropId.Add(item.PropParams[0], item.id);
            }
            else if (item.useType == GamePropsTypeEnum.ManagerPiece)
            {
                m_ManagerId2ManagerPiecePropId.Add(item.PropParams[0], item.id);
            }
        }
        foreach (var item in qualitys)
        {
            m_gamePropQualityDic.Add((int)item.id, item);
        }
        foreach (var item in blueprintChestDetailCfgs)
        {
            m_BlueprintChestCfgs.Add(item.BlueprintBoxId, item);
        }
        foreach (var item in propChestDetailCfgs)
        {
            m_PropChestCfgs.Add(item.PropBoxId, item);
        }
        foreach (var item in propUnlockCfgs)
        {
            m_gamePropUnlockCfgs.Add(item.Id, item);
        }
        foreach (var item in operationBoxCfgs)
        {
            // Unlike the other tables, duplicate operation box ids are tolerated: the earliest row
            // wins and later ones are dropped.
            if (!m_OperationBoxDic.ContainsKey(item.OperationBoxId))
                m_OperationBoxDic.Add(item.OperationBoxId, item);
        }
        foreach (var item in petBoxCfgs)
        {
            m_petBoxCfgs.Add(item.PetBoxId, item);
        }
        foreach (var item in runeBoxCfgs)
        {
            m_runeBoxCfgs.Add(item.RuneBoxId, item);
        }

        foreach (var item in skinPackDetailArray)
        {
            m_skinPackDetailDict.Add(item.SkinPackId, item);
        }
        foreach (var item in supervisorBoxDetailArray)
        {
            m_supervisorBoxDetailDict.Add(item.SupervisorBoxId, item);
        }
    }

    /// <summary>
    /// Intended to run after Init. For each prop chest, every PropParams entry is treated as a
    /// reward prop id and must name an existing prop that is not itself a prop chest. Problems are
    /// only logged, so loading continues.
    /// </summary>
    public static void InitCheck()
    {
        foreach (var cfg in m_dic.Values)
        {
            if (cfg.useType == GamePropsTypeEnum.PropChest)
            {
                foreach (var rewardId in cfg.PropParams)
                {
                    if (!m_dic.ContainsKey(rewardId))
                    {
                        UnityEngine.Debug.LogError(string.Format("配置错误：{0}道具宝箱奖励id[{1}]不存在！", cfg.id, rewardId));
                    }
                    else if (m_dic[rewardId].useType == GamePropsTypeEnum.PropChest)
                    {
                        UnityEngine.Debug.LogError(string.Format("配置错误：{0}道具宝箱奖励中循环包含了道具宝箱:[{1}]！", cfg.id, rewardId));
                    }
                }
            }
        }
    }

    public static Data_GameProps[] GetAllGamePropCfg()
    {
        return m_dic.Values.ToArray();
    }

    /// <summary>
    /// Logs and returns null on a miss. Callers that must not log should test with Contains or
    /// GetPropType first.
    /// </summary>
    public static Data_GameProps GetPropCfgByID(int id)
    {
        Data_GameProps cfg = null;
        if (!m_dic.TryGetValue(id, out cfg))
        {
            UnityEngine.Debug.LogError("Error cannot find Gameprop cfg id:" + id);
        }

        return cfg;
    }

    public static bool Contains(int id)
    {
        return m_dic.ContainsKey(id);
    }
    /// <summary>
    /// 道具是否在所有地图都显示
    /// </summary>
    public static bool IsCommonInAllTerrain(int propid)
    {
        var cfg = GetPropCfgByID(propid);
        if (cfg == null) { return false; }
        return cfg.IsCommonInAllTerrain;
    }

    /// <summary>
    /// Returns None without logging, which is why the ByPropId helpers below use it for their type
    /// checks.
    /// </summary>
    public static GamePropsTypeEnum GetPropType(int propID)
    {
        if (m_dic.ContainsKey(propID))
        {
            return m_dic[propID].useType;
        }

        return GamePropsTypeEnum.None;
    }

    public static CurrencyEnum GetPropCurrencyEnum(PropsIdEnum propID)
    {
        return GetPropCurrencyEnum((int)propID);
    }

    /// <summary>
    /// Resolves which currency a prop stands for. A Currency prop stores the enum value in
    /// PropParams[0]. A time-income prop stores another prop id there and is resolved recursively;
    /// for example, a CurrencyTimeIncome prop with PropParams [X] returns X's currency. Anything
    /// else yields None.
    /// </summary>
    public static CurrencyEnum GetPropCurrencyEnum(int propID)
    {
        if (m_dic.ContainsKey(propID))
        {
            var cfg = m_dic[propID];
            if (cfg.useType == GamePropsTypeEnum.Currency)
            {
                return (CurrencyEnum)cfg.PropParams[0];
            }
            else if (cfg.useType == GamePropsTypeEnum.CurrencyTimeIncome || cfg.useType == GamePropsTypeEnum.CurrencyTimeIncome_TimeText)
            {
                return GetPropCurrencyEnum(GetPropParams(propID)[0]);
            }
        }

        return CurrencyEnum.None;
    }
    /// <summary>
    /// Checks with Contains first so the miss is logged here with its own message; the return value
    /// on a miss is an empty string.
    /// </summary>
    public static string GetPropsIconPath(int propsId)
    {
        if (Contains(propsId))
            return GetPropCfgByID(propsId).iconPath;
        else
            UnityEngine.Debug.LogError(string.Format("不存在的道具id：{0}", propsId));
        return "";
    }
    /// <summary>
    /// Name and description text come from the language controller using the string id stored in
    /// the config.
    /// </summary>
    public static string GetPropName(int propID)
    {
        var cfg = GetPropCfgByID(propID);
        if(cfg==null)
        {
            return "";
        }
         return GameEntity.LanguageCtrl.GetById(cfg.name, Language.Default);
     }

    public static string GetPropDesc(int propID)
    {
        var cfg = GetPropCfgByID(propID);
        if (cfg == null)
        {
            return "";
        }
        return GameEntity.LanguageCtrl.GetById(cfg.desc, Language.Default);
    }

    /// <summary>
    /// Only prop 1002 gets a formatted description. Its localized text is used as a format string,
    /// and the first PropParams2 value, followed by a percent sign, fills the {0} slot; a value of
    /// 15 becomes "15%". Every other prop returns its plain localized description.
    /// </summary>
    public static string GetFinalPropDesc(int propId)
    {
        var cfg = GetPropCfgByID(propId);
        if (cfg == null)
        {
            return "";
        }
        string desc;
        if (cfg.id == 1002)
        {
            string val = string.Format("{0}%", cfg.PropParams2[0]);
            desc = string.Format(GameEntity.LanguageCtrl.GetById(cfg.desc, Language.Default), val);
        }
        else
        {
            desc = GameEntity.LanguageCtrl.GetById(cfg.desc, Language.Default);
        }
        return desc;
    }

    public static string GetGainDesc(int propID)
    {
        var cfg = GetPropCfgByID(propID);
        if (cfg == null)
        { 
            return "";
        }
        return GameEntity.LanguageCtrl.GetById(cfg.gainDesc, Language.Default);
    }

    /// <summary>
    /// The three parameter getters return a new empty array for an unknown id, so callers can test
    /// Length. For a known id they return the config's own array.
    /// </summary>
    public static int[] GetPropParams(int propID)
    {
        var cfg = GetPropCfgByID(propID);
        if (cfg == null)
            return new int[0];
        return cfg.PropParams;
    }

    public static int[] GetPropParams2(int propID)
    {
        var cfg = GetPropCfgByID(propID);
        if (cfg == null)
            return new int[0];
        return cfg.PropParams2;
    }
    public static int[] GetPropParams3(int propID)
    {
        var cfg = GetPropCfgByID(propID);
        if (cfg == null)
            return new int[0];
        return cfg.PropParams3;
    }

    public static int GetActPropTerrain(int propID)
    {
        var cfg = GetPropCfgByID(propID);
        // Terrain ids below 100 are treated as no terrain and map to 0. A config value of 50
        // returns 0, and 101 returns 101.
        if (cfg == null || cfg.ActPropTerrainID < 100)
            return 0;
        return cfg.ActPropTerrainID;
    }

    /// <summary>
    /// Goes through GetOrAdd and ToArray, so callers get an array they can modify without touching
    /// the index.
    /// </summary>
    public static int[] GetPropsByGamePropsType(GamePropsTypeEnum type)
    {
        return m_PropsByType.GetOrAdd(type).ToArray();
    }

    /// <summary>
    /// Currency enum values double as prop ids, so the cast is the whole mapping. HasDiamond relies
    /// on the same equivalence.
    /// </summary>
    public static int GetPropIDByCurrencyEnum(CurrencyEnum currency)
    {
        return (int)currency;
    }

    /// <summary>
    /// Finds the first position of the diamond prop id. The index is -1 when it is absent,
    /// including for an empty array.
    /// </summary>
    public static bool HasDiamond(int[] ids, out int index)
    {
        index = -1;
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == (int)CurrencyEnum.Diamond)
            {
                index = i;
                return true;
            }
        }
        return false;
    }

    public static double GetAwardPropCount(int propId, double propCount)
    {
        return BasePropDetail.Create(propId, propCount).AwardPropCount;
    }
    /// <summary>
    /// Builds a BasePropDetail with count 1 once per prop id and caches the AwardPropID it reports,
    /// so later calls skip the construction.
    /// </summary>
    public static int GetAwardPropID(int propId)
    {
        if (!m_PropID2AwardPropIDDic.ContainsKey(propId))
        {
            var awardPropId = BasePropDetail.Create(propId, 1).AwardPropID;
            m_PropID2AwardPropIDDic.Add(propId, awardPropId);
        }
        return m_PropID2AwardPropIDDic[propId];
    }

    /// <summary>
    /// 根据道具id获取宝箱spine配置<para />
    /// Item1【SkeletonAssetPath】 Item2【SpineSkinName】
    /// </summary>
    public static ValueTuple GetChestSpineCfgByPropId(int propId)
    {
        // Dispatches on prop type to the matching detail table, whose config supplies the skeleton
        // asset path and the skin name. Types without a chest config fall through to a pair of
        // empty strings.
        var propType = GetPropType(propId);
        if (propType == GamePropsTypeEnum.PropChest)
        {
            var cfg = GetPropChestCfgByPropId(propId);
            return new ValueTuple(cfg.SkeletonAssetPath, cfg.SpineSkinName);
        }
        else if (propType == GamePropsTypeEnum.BlueprintChest)
        {
            var cfg = GetBlueprintChestCfgByPropId(propId);
            return new ValueTuple(cfg.SkeletonAssetPath, cfg.SpineSkinName);
        }
        else if (propType == GamePropsTypeEnum.OperationBox)
        {
            var cfg = GetOperationBoxCfgByPropId(propId);
            return new ValueTuple(cfg.SkeletonAssetPath, cfg.SpineSkinName);
        }
        else if (propType == GamePropsTypeEnum.PetChest)
        {
            var cfg = GetPetBoxCfgByPropId(propId);
            return new ValueTuple(cfg.SkeletonAssetPath, cfg.SpineSkinName);
        }
        else if (propType == GamePropsTypeEnum.TacticalEquipChest)
        {
            var cfg = GetRuneBoxCfgByPropId(propId);
            return new ValueTuple(cfg.SkeletonAssetPath, cfg.SpineSkinName);
        }
        else if (propType == GamePropsTypeEnum.SkinPack)
        {
            var cfg = GetSkinPackDetailCfgByPropId(propId);
            return new ValueTuple(cfg.SkeletonAssetPath, cfg.SpineSkinName);
        }
        else if (propType == GamePropsTypeEnum.SupervisorBox)
        {
            var cfg = GetSupervisorBoxDetailCfgByPropId(propId);
            return new ValueTuple(cfg.SkeletonAssetPath, cfg.SpineSkinName);
        }
        else
        {
            return new ValueTuple(string.Empty, string.Empty);
        }
    }

    public static Data_PropBoxDetail GetPropChestCfg(int chestId)
    {
        Data_PropBoxDetail cfg;
        if (!m_PropChestCfgs.TryGetValue(chestId, out cfg))
        {
            UnityEngine.Debug.LogError(string.Format("不能存在ID为{0}的图纸宝箱配置", chestId));
        }
        return cfg;
    }
    /// <summary>
    /// Prop chests store their detail id in PropParams[0]. A prop of another type logs and returns
    /// null before that lookup.
    /// </summary>
    public static Data_PropBoxDetail GetPropChestCfgByPropId(int propId)
    {
        if (GetPropType(propId) != GamePropsTypeEnum.PropChest)
        {
            UnityEngine.Debug.LogError(string.Format("道具id：{0}不是道具宝箱", propId));
            return null;
        }
        return GetPropChestCfg(GetPropParams(propId)[0]);
    }

    public static Data_BlueprintBoxDetail GetBlueprintChestCfg(int chestId)
    {
        Data_BlueprintBoxDetail cfg;
        if (!m_BlueprintChestCfgs.TryGetValue(chestId, out cfg))
        {
            UnityEngine.Debug.LogError(string.Format("不能存在ID为{0}的图纸宝箱配置", chestId));
        }
        return cfg;
    }
    /// <summary>
    /// A chest id of 0 or below means the prop is not a blueprint chest, which has already been
    /// logged, so null is returned without a second lookup.
    /// </summary>
    public static Data_BlueprintBoxDetail GetBlueprintChestCfgByPropId(int propId)
    {
        var chestId = GetBlueprintChestIdByPropId(propId);
        if (chestId <= 0)
        {
            return null;
        }
        return GetBlueprintChestCfg(chestId);
    }
    public static int GetBlueprintChestIdByPropId(int propId)
    {
        if (GetPropType(propId) != GamePropsTypeEnum.BlueprintChest)
        {
            UnityEngine.Debug.LogError(string.Format("道具id：{0}不是图纸宝箱", propId));
            return 0;
        }
        // PropParams2 holds ascending level thresholds, and PropParams holds one chest id per
        // level band, so it needs one more entry than PropParams2. With no thresholds, the single
        // chest id in PropParams[0] is used.
        var shopLvArray = GetPropParams2(propId); // 配置的商店gearLv数组
        if (shopLvArray.Length == 0)
        {
            return GetPropParams(propId)[0];
        }
        var playerShopLv = GameEntity.DataCtrl.Blueprint.GetLv();
        var idx = 0;
        // Scans from the highest threshold downward and picks the band just above the highest
        // threshold the player has reached; idx stays 0 below every threshold. With PropParams2
        // [5,10] and PropParams [a,b,c], level 3 gives a, level 7 gives b, and level 12 gives c.
        for (int i = shopLvArray.Length - 1; i >= 0; i--)
        {
            if (playerShopLv >= shopLvArray[i])
            {
                idx = i + 1;
                break;
            }
        }
        return GetPropParams(propId)[idx];
    }
    /// <summary>
    /// Copies the reward ids and amounts into new lists, so callers can change the result without
    /// affecting the config. The weekly rank lists replace the normal ones while that activity is
    /// running.
    /// </summary>
    public static (List<int> ids, List<double> nums) GetBlueprintChestRewardIdsAndNums(Data_BlueprintBoxDetail cfg)
    {
        var ids = new List<int>();
        var nums = new List<double>();
        if (WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress())
        {
            ids.AddRange(cfg.RewardIds_WeeklyRank);
            nums.AddRange(cfg.RewardNums_WeeklyRank);
        }
        else
        {
            ids.AddRange(cfg.RewardIds);
            nums.AddRange(cfg.RewardNums);
        }
        return (ids, nums);
    }

    public static Data_PetBoxDetail GetPetBoxCfg(int chestId)
    {
        Data_PetBoxDetail cfg;
        if (!m_petBoxCfgs.TryGetValue(chestId, out cfg))
        {
            UnityEngine.Debug.LogError(string.Format("不能存在ID为{0}的宠物宝箱配置", chestId));
        }
        return cfg;
    }
    public static Data_PetBoxDetail GetPetBoxCfgByPropId(int propId)
    {
        if (GetPropType(propId) != GamePropsTypeEnum.PetChest)
        {
            UnityEngine.Debug.LogError(string.Format("道具id：{0}不是宠物宝箱", propId));
            return null;
        }
        return GetPetBoxCfg(GetPropParams(propId)[0]);
    }

    public static Data_RuneBoxDetail GetRuneBoxCfg(int chestId)
    {
        Data_RuneBoxDetail cfg;
        if (!m_runeBoxCfgs.TryGetValue(chestId, out cfg))
        {
            UnityEngine.Debug.LogError(string.Format("不能存在ID为{0}的铭文宝箱配置", chestId));
        }
        return cfg;
    }
    public static Data_RuneBoxDetail GetRuneBoxCfgByPropId(int propId)
    {
        if (GetPropType(propId) != GamePropsTypeEnum.TacticalEquipChest)
        {
            UnityEngine.Debug.LogError(string.Format("道具id：{0}不是铭文宝箱", propId));
            return null;
        }
        return GetRuneBoxCfg(GetPropParams(propId)[0]);
    }

    public static Data_SkinPackDetail GetSkinPackDetailCfg(int skinPackId)
    {
        if (!m_skinPackDetailDict.TryGetValue(skinPackId, out Data_SkinPackDetail cfg))
        {
            UnityEngine.Debug.LogError(string.Format("不能存在ID为{0}的皮肤卡包配置", skinPackId));
        }
        return cfg;
    }
    public static Data_SkinPackDetail GetSkinPackDetailCfgByPropId(int propId)
    {
        if (GetPropType(propId) != GamePropsTypeEnum.SkinPack)
        {
            UnityEngine.Debug.LogError(string.Format("道具id：{0}不是皮肤卡包", propId));
            return null;
        }
        return GetSkinPackDetailCfg(GetPropParams(propId)[0]);
    }
    /// <summary>
    /// Returns the first skin pack whose quality matches, in dictionary enumeration order, or null
    /// when none matches.
    /// </summary>
    public static Data_SkinPackDetail GetSkinPackDetailCfgByQuality(SkinQuality quality)
    {
        return m_skinPackDetailDict.Values.FirstOrDefault(e => e.Quality == quality);
    }

    public static Data_SupervisorBoxDetail GetSupervisorBoxDetailCfg(int supervisorBoxId)
    {
        if (!m_supervisorBoxDetailDict.TryGetValue(supervisorBoxId, out Data_SupervisorBoxDetail cfg))
        {
            UnityEngine.Debug.LogError(string.Format("不能存在ID为{0}的经理卡包配置", supervisorBoxId));
        }
        return cfg;
    }
    public static Data_SupervisorBoxDetail GetSupervisorBoxDetailCfgByPropId(int propId)
    {
        if (GetPropType(propId) != GamePropsTypeEnum.SupervisorBox)
        {
            UnityEngine.Debug.LogError(string.Format("道具id：{0}不是经理卡包", propId));
            return null;
        }
        return GetSupervisorBoxDetailCfg(GetPropParams(propId)[0]);
    }
    public static Data_SupervisorBoxDetail GetSupervisorBoxDetailCfgByQuality(SupervisorQuality quality)
    {
        return m_supervisorBoxDetailDict.Values.FirstOrDefault(e => e.Quality == quality);
    }
    public static Data_GamePropUnlock GetPropUnlockCfg(int id)
    {
        if (!m_gamePropUnlockCfgs.TryGetValue(id, out var cfg))
        {
            UnityEngine.Debug.LogError(string.Format("不存在id为{0}的道具解锁配置", id));
            return null;
        }
        return cfg;
    }

    public static List<int> GetAllUnlockedPropUnlockCfgs()
    {
        // Keeps an unlock entry when its owning system is unlocked, or when the player already
        // holds at least one of its prop, and returns the ids of the entries kept.
        return m_gamePropUnlockCfgs.
                Where(d => GameEntity.SystemCtrl.IsSystemUnlock(d.Value.SubjectionSystem) || GameEntity.BackpackCtrl.GetPropsCount(d.Value.PropId, true) > 0).
                Select(d => d.Key).ToList();
    }
    #region 道具品质

    /// <summary>
    /// 根据道具id获取品质
    /// </summary>
    public static GamePropQualityEnum GetPropQuality(int propId)
    {
        // Contains is checked first, so GetPropCfgByID cannot return null here. The miss case logs
        // once and returns None.
        if (Contains(propId))
            return GetPropCfgByID(propId).quality;

        UnityEngine.Debug.LogError(string.Format("不存在的道具id：{0}", propId));
        return GamePropQualityEnum.None;
    }

    /// <summary>
    /// 根据品质获取品质配置
    /// </summary>
    public static Data_GamePropsQuality GetPropQualityCfg(GamePropQualityEnum quality)
    {
        // Quality configs are keyed by the enum's integer value.
        if (m_gamePropQualityDic.ContainsKey((int)quality))
            return m_gamePropQualityDic[(int)quality];

        UnityEngine.Debug.LogError(string.Format("不存在的道具品质：{0}", quality));
        return null;
    }

    /// <summary>
    /// 根据品质获取背景路径
    /// </summary>
    public static string GetPropQualityBgPath(GamePropQualityEnum quality)
    {
        var cfg = GetPropQualityCfg(quality);
        if (cfg != null)
            return cfg.BgPath;
        return string.Empty;
    }

    /// <summary>
    /// 根据道具id获取背景路径
    /// </summary>
    public static string GetPropQualityBgPath(int propId)
    {
        // Chains the id-to-quality and quality-to-config lookups. An unknown prop logs twice: once
        // for the id and once for the None quality.
        return GetPropQualityBgPath(GetPropQuality(propId));
    }
    #endregion

    public static double GetSumPropsIncomeAdditionPercent()
    {
        // Adds up PropParams[0] over every IncomeAddition prop in the config, whether or not the
        // player owns it. Props with values 5 and 10 give 15, and no such props give 0.
        return GetPropsByGamePropsType(GamePropsTypeEnum.IncomeAddition).Sum(propId => GetPropParams(propId)[0]);
    }

    /// <summary>
    /// 根据deviceId获取木板propId和id
    /// </summary>
    public static bool TryGetDevicePiecePropIdByDeviceId(int deviceId, out int propId)
    {
        // Both piece lookups follow the TryGetValue pattern: they return false with propId 0 when
        // no piece maps to the given id.
        return m_DeviceId2DevicePiecePropId.TryGetValue(deviceId, out propId);
    }
    /// <summary>
    /// 根据managerId获取名牌propId和id
    /// </summary>
    public static bool TryGetManagerPiecePropIdByManagerId(int managerId, out int propId)
    {
        return m_ManagerId2ManagerPiecePropId.TryGetValue(managerId, out propId);
    }
    public static Data_OperationBox GetOperationBoxCfg(int operationBoxId)
    {
        Data_OperationBox value;
        if (m_OperationBoxDic.TryGetValue(operationBoxId, out value))
        {
            return value;
        }

        UnityEngine.Debug.LogError(string.Format("不存在Id为：{0}的运营沙盘宝箱！", operationBoxId));
        return null;
    }
    public static Data_OperationBox GetOperationBoxCfgByPropId(int propId)
    {
        if (GetPropType(propId) != GamePropsTypeEnum.OperationBox)
        {
            UnityEngine.Debug.LogError(string.Format("道具id：{0}不是运营沙盘宝箱", propId));
            return null;
        }
        return GetOperationBoxCfg(GetPropParams(propId)[0]);
    }

    public static int GetOperationBoxAllCount(int operationBoxId)
    {
        var cfg = GetOperationBoxCfg(operationBoxId);
        // Each count is the first element of its array, and an empty array counts as 0. Arrays
        // [2], [] and [3] give a total of 5.
        var rareManagerNum = cfg.RareManagerNum.Length == 0 ? 0 : (int)cfg.RareManagerNum[0];
        var epicRareManagerNum = cfg.EpicRareManagerNum.Length == 0 ? 0 : (int)cfg.EpicRareManagerNum[0];
        var deviceNum = cfg.DeviceNum.Length == 0 ? 0 : (int)cfg.DeviceNum[0];
        return rareManagerNum + epicRareManagerNum + deviceNum;
    }

    /// <summary>
    /// 根据图纸装备碎片的道具id获取装备的品质
    /// </summary>
    public static EquipQuality GetGearPieceQualityByPropId(int propId)
    {
        // A prop that is not a gear piece logs and falls back to Normal1.
        if (GetPropType(propId) != GamePropsTypeEnum.GearPiece)
        {
            UnityEngine.Debug.LogError(string.Format("道具id：{0}不是图纸装备碎片", propId));
            return EquipQuality.Normal1;
        }
        // The piece stores an EquipQuality value in PropParams[0]. BlueprintCfgHelper turns that
        // value into the print quality that is returned.
        return BlueprintCfgHelper.GetPrintQualityByShopLv((EquipQuality)GetPropParams(propId)[0]);
    }
}
