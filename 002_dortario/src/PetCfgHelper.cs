/*
 * Loads the pet tables once through Init into static lookups, then answers every later query about
 * pets, levels, chests, attributes, combat stats and skills from them. Most getters go through a
 * logging lookup that returns null for a missing key, and the public wrappers turn that null into
 * an empty string, zero or an empty result. Battle numbers are built in layers: level and quality
 * rows give HP and ATK, and the pet's unlock thresholds decide which special attributes are added.
 * Some answers also read live player state from GameEntity, such as the backpack, the owned pets
 * and the pet in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

/// <summary>
///   宠物配置辅助类
/// </summary>
public static class PetCfgHelper
{
    /// <summary>
    ///   初始化宠物配置
    /// </summary>
    /// <param name="constCfgs"> 宠物常量配置 </param>
    /// <param name="petCfgs"> 宠物配置 </param>
    /// <param name="petLvCfgs"> 宠物等级配置 </param>
    /// <param name="petChestCfgs"> 宠物宝箱配置 </param>
    /// <param name="petLvAttrCfgs"> 宠物等级属性配置 </param>
    /// <param name="petQualityAttrCfgs"> 宠物品质属性配置 </param>
    /// <param name="petCombatAttrCfgs"> 宠物战斗属性配置 </param>
    /// <param name="petSkillAttackCfgs"> 宠物技能攻击配置 </param>
    /// <param name="petSkillHealCfgs"> 宠物技能治疗配置 </param>
    /// <param name="petSkillPoisonCfgs"> 宠物技能中毒配置 </param>
    public static void Init(
        Data_Pet_Const[] constCfgs,
        Data_Pet[] petCfgs,
        Data_Pet_Lv[] petLvCfgs,
        Data_Pet_Chest[] petChestCfgs,
        Data_Pet_LvAttr[] petLvAttrCfgs,
        Data_Pet_QualityAttr[] petQualityAttrCfgs,
        Data_Pet_CombatAttr[] petCombatAttrCfgs,
        Data_Pet_SkillAttack[] petSkillAttackCfgs,
        Data_Pet_SkillHeal[] petSkillHealCfgs,
        Data_Pet_SkillPoison[] petSkillPoisonCfgs
    )
    {
        // Init must run before any getter and only once. An empty const array throws here, and
        // because the static collections are never cleared, a second call would hit duplicate keys
        // in Add and throw.
        Const = constCfgs[0];
        foreach (Data_Pet c in petCfgs)
        {
            // Pet ids must be unique in the table, or Add throws. Only pets flagged CanGetFromDraw
            // go into the random draw pool, in table order.
            PetCfgs.Add(c.Id, c);
            if (c.CanGetFromDraw)
            {
                PetIdDrawPool.Add(c.Id);
            }
        }

        foreach (Data_Pet_Lv e in petLvCfgs)
        {
            PetLvCfgs.Add(e.Lv, e);
        }

        foreach (Data_Pet_Chest c in petChestCfgs)
        {
            PetChestCfgs.Add(c.ChestId, c);
        }

        foreach (Data_Pet_LvAttr l in petLvAttrCfgs)
        {
            PetLvAttrCfgs.Add(l.Lv, l);
        }

        foreach (Data_Pet_QualityAttr o in petQualityAttrCfgs)
        {
            PetQualityAttrCfgs.Add(o.Quality, o);
        }

        foreach (Data_Pet_CombatAttr q in petCombatAttrCfgs)
        {
            // Combat, attack, heal and poison rows are grouped first by pet id, then by quality. A
            // repeated id and quality pair makes the inner Add throw.
            PetCombatAttrCfgs.GetOrAdd(q.Id).Add(q.Quality, q);
        }

        foreach (Data_Pet_SkillAttack s in petSkillAttackCfgs)
        {
            PetSkillAttackConfigDict.GetOrAdd(s.Id).Add(s.Quality, s);
        }

        foreach (Data_Pet_SkillHeal v in petSkillHealCfgs)
        {
            PetSkillHealConfigDict.GetOrAdd(v.Id).Add(v.Quality, v);
        }

        foreach (Data_Pet_SkillPoison y in petSkillPoisonCfgs)
        {
            PetSkillPoisonConfigDict.GetOrAdd(y.Id).Add(y.Quality, y);
        }
    }

    /// <summary>
    ///   获取保底所需抽取次数
    /// </summary>
    public static int GetGuaranteeNeedDrawCount()
    {
        // The constant getters read the single row stored by Init, so calling them before Init
        // dereferences a null Const.
        return Const.GuaranteeNeedDrawCount;
    }

    /// <summary>
    ///   获取保底品质
    /// </summary>
    public static EquipQuality GetGuaranteeQuality()
    {
        return Const.GuaranteeQuality;
    }

    /// <summary>
    ///   获取保底限制分钟数
    /// </summary>
    public static int GetGuaranteeLimitMinutes()
    {
        return Const.GuaranteeLimitMinutes;
    }

    /// <summary>
    /// 获取宠物喂养所需的骨头数量
    /// </summary>
    public static int[] GetFeedBoneNums()
    {
        return Const.FeedBoneNums;
    }


    /// <summary>
    /// 获取宠物配置
    /// </summary>
    /// <param name="id"> 宠物id </param>
    public static Data_Pet GetPetCfg(int id)
    {
        // Unknown ids are logged and give null. The wrappers below turn that null into an empty
        // string, zero or false, so the UI can still draw.
        if (!PetCfgs.ContainsKey(id))
        {
            Debug.LogError($"不存在id为{id}的宠物配置");
            return null;
        }

        return PetCfgs[id];
    }

    /// <summary>
    /// 获取所有宠物id
    /// </summary>
    public static int[] GetAllPetId()
    {
        return PetCfgs.Keys.ToArray();
    }

    public static string GetPetIconPath(int id)
    {
        Data_Pet cfg = GetPetCfg(id);
        return cfg == null ? string.Empty : cfg.IconPath();
    }

    public static string GetPetName(int id)
    {
        Data_Pet cfg = GetPetCfg(id);
        return cfg == null ? string.Empty : cfg.Name();
    }

    public static int GetPetMonsterId(int id)
    {
        Data_Pet cfg = GetPetCfg(id);
        return cfg == null ? 0 : cfg.MonsterId;
    }

    /// <summary>
    /// 获取宠物攻击概率
    /// </summary>
    public static int GetPetAttackProbability(int id)
    {
        Data_Pet cfg = GetPetCfg(id);
        return cfg == null ? 0 : cfg.AttackProbability;
    }

    public static List<int> GetPetIdDrawPool()
    {
        // ToList returns a new list, so a caller that changes it leaves the draw pool untouched.
        return PetIdDrawPool.ToList();
    }

    public static int GetRandomPetId()
    {
        // Picks among draw-eligible pets only. Quality is not part of the pool and is given
        // separately by GetRandomPet.
        return PetIdDrawPool.GetRandomInList();
    }

    /// <summary>
    ///   获取宠物Spine路径和皮肤
    /// </summary>
    public static (string path, string skin) GetPetSkeletonDataPathAndSkin(int id)
    {
        Data_Pet cfg = GetPetCfg(id);
        return cfg == null ? (string.Empty, string.Empty) : cfg.SkeletonAssetPathAndSkin();
    }

    /// <summary>
    ///   获取随机宠物信息
    /// </summary>
    /// <param name="quality"> 品质 </param>
    public static PetInfo GetRandomPet(EquipQuality quality)
    {
        int id = GetRandomPetId();
        return new PetInfo(id, quality);
    }


    /// <summary>
    /// 宠物是否有技能
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    public static bool IsPetHasSkill(int petId)
    {
        Data_Pet cfg = GetPetCfg(petId);
        return cfg != null && cfg.HasSkill;
    }

    /// <summary>
    /// 获取宠物技能名字
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    public static string GetPetSkillName(int petId)
    {
        Data_Pet cfg = GetPetCfg(petId);
        // The text is always requested in Simplified Chinese, whatever language is otherwise in
        // use.
        return cfg == null ? string.Empty : GameEntity.LanguageCtrl.GetById(cfg.SkillName, Language.ChineseSimplified);
    }

    /// <summary>
    /// 获取宠物技能描述
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    public static string GetPetSkillDesc(int petId)
    {
        Data_Pet cfg = GetPetCfg(petId);
        return cfg == null ? string.Empty : GameEntity.LanguageCtrl.GetById(cfg.SkillDesc, Language.ChineseSimplified);
    }

    /// <summary>
    /// 获取宠物技能图标路径
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    public static string GetPetSkillIconPath(int petId)
    {
        Data_Pet cfg = GetPetCfg(petId);
        return cfg == null ? string.Empty : cfg.SkillIconPath;
    }


    /// <summary>
    /// 获取宠物等级配置
    /// </summary>
    /// <param name="lv"> 等级 </param>
    public static Data_Pet_Lv GetPetLvCfg(int lv)
    {
        if (!PetLvCfgs.ContainsKey(lv))
        {
            Debug.LogError($"不存在等级为{lv}的宠物等级配置");
            return null;
        }

        return PetLvCfgs[lv];
    }

    /// <summary>
    ///   获取宠物是否满级
    /// </summary>
    /// <param name="petInfo"> 宠物信息 </param>
    public static bool IsLvMax(Dortario.PB.Pet petInfo)
    {
        // The max level is the largest key in the level table, so a pet above that key also counts
        // as maxed.
        return petInfo.Level >= GetPetMaxLevel();
    }

    /// <summary>
    ///   获取宠物满级
    /// </summary>
    public static int GetPetMaxLevel()
    {
        // Scans all level keys on every call. Max throws if the level table is empty.
        return PetLvCfgs.Keys.Max();
    }

    /// <summary>
    ///   宠物是否可以升级
    /// </summary>
    /// <param name="petInfo"> 宠物信息 </param>
    public static bool IsCanUpgrade(Dortario.PB.Pet petInfo)
    {
        if (petInfo.Level >= GetPetMaxLevel())
        {
            return false;
        }

        Data_Pet_Lv petLvCfg = GetPetLvCfg(petInfo.Level);
        // Exp is compared against the current level's UpgradeNeedNum, the amount needed to leave
        // that level.
        return petInfo.Exp >= petLvCfg.UpgradeNeedNum;
    }

    /// <summary>
    ///   获取宠物升级后等级和消耗的宠物骨头数量
    /// </summary>
    /// <param name="petInfo"> 宠物信息 </param>
    public static (int upgradedLv, int costBoneCount) GetPetUpgradeLvAndCostBoneCount(Dortario.PB.Pet petInfo)
    {
        // Returns (0, 0) when even one level up is out of reach.
        if (!IsCanUpgrade(petInfo))
        {
            return (0, 0);
        }

        int exp = petInfo.Exp;
        int cost = 0;
        int maxLv = GetPetMaxLevel();
        int upgradedTimes = 0;
        // Spends Exp level by level until the next level's cost is unaffordable or max level is
        // reached. The first item returned is the number of levels gained, not the resulting
        // level. For example, with level 3, max 5, exp 250 and costs of 100 at level 3 and 120 at
        // level 4, exp falls 250 → 150 → 30, and the result is (2, 220).
        for (; petInfo.Level + upgradedTimes < maxLv && exp > 0; upgradedTimes++)
        {
            Data_Pet_Lv petLvCfg = GetPetLvCfg(petInfo.Level + upgradedTimes);
            if (exp < petLvCfg.UpgradeNeedNum)
            {
                break;
            }

            exp -= petLvCfg.UpgradeNeedNum;
            cost += petLvCfg.UpgradeNeedNum;
        }

        return (upgradedTimes, cost);
    }

    /// <summary>
    /// 宠物是否可以喂养
    /// </summary>
    public static bool IsPetCanFeed()
    {
        double haveBone = GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.PetBone);

        // True as soon as the owned PetBone currency covers any one of the configured feed
        // amounts. An empty FeedBoneNums gives false.
        foreach (int costNum in Const.FeedBoneNums)
        {
            if (haveBone >= costNum)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    ///   获取宠物宝箱配置
    /// </summary>
    /// <param name="chestId"> 宝箱Id </param>
    public static Data_Pet_Chest GetPetChestCfg(int chestId)
    {
        if (!PetChestCfgs.ContainsKey(chestId))
        {
            Debug.LogError($"不存在id为{chestId}的宠物宝箱配置");
            return null;
        }

        return PetChestCfgs[chestId];
    }

    /// <summary>
    /// 获取所有宠物宝箱id
    /// </summary>
    public static int[] GetAllPetChestId()
    {
        return PetChestCfgs.Keys.ToArray();
    }

    /// <summary>
    /// 获取可以抽取的宠物宝箱Id
    /// </summary>
    public static int[] GetAllDrawPetChestId()
    {
        // Only chest ids up to 4 count as drawable. Higher ids remain in PetChestCfgs but are left
        // out of IsCanDraw.
        return PetChestCfgs.Keys.Where(d => d <= 4).ToArray();
    }

    /// <summary>
    /// 抽取道具是否足够
    /// </summary>
    /// <param name="chestId"> 宝箱Id </param>
    private static bool IsPropEnoughToDraw(int chestId)
    {
        Data_Pet_Chest cfg = GetPetChestCfg(chestId);
        // A missing chest config gives false rather than throwing.
        return cfg != null && GameEntity.BackpackCtrl.CheckCountIsEnough(cfg.DrawCostPropId, cfg.DrawCostNum);
    }

    /// <summary>
    /// 通过宝箱id获取各品质概率
    /// </summary>
    public static Dictionary<EquipQuality, float> GetPetChestQualityProbabilityPercentByChestId(int chestId)
    {
        Data_Pet_Chest cfg = GetPetChestCfg(chestId);
        if (cfg == null)
        {
            return new();
        }

        Dictionary<EquipQuality, float> dic = new();
        // Walks every EquipQuality value and keeps only the ones with a positive chance, so a
        // quality with zero or negative probability does not appear. An unknown chest yields an
        // empty dictionary.
        foreach (EquipQuality quality in Enum.GetValues(typeof(EquipQuality)))
        {
            float probability = cfg.GetProbabilityByQuality(quality);
            if (probability > 0)
            {
                dic.Add(quality, probability);
            }
        }

        return dic;
    }
    /// <summary>
    /// 是否可以抽取
    /// </summary>
    public static bool IsCanDraw()
    {
        int[] chestIdArray = GetAllDrawPetChestId();
        // True if at least one drawable chest has enough of its draw cost prop in the backpack.
        foreach (int chestId in chestIdArray)
        {
            if (IsPropEnoughToDraw(chestId))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    ///   获取宝箱名称
    /// </summary>
    /// <param name="chestId"> 宝箱Id </param>
    public static string GetChestName(int chestId)
    {
        Data_Pet_Chest cfg = GetPetChestCfg(chestId);
        return cfg == null ? string.Empty : GameEntity.LanguageCtrl.GetById(cfg.Name, Language.ChineseSimplified);
    }


    /// <summary>
    /// 获取宠物等级属性配置
    /// </summary>
    /// <param name="lv"> 等级 </param>
    public static Data_Pet_LvAttr GetPetLvAttrCfg(int lv)
    {
        if (!PetLvAttrCfgs.ContainsKey(lv))
        {
            Debug.LogError($"不存在等级为{lv}的宠物等级属性配置");
            return null;
        }

        return PetLvAttrCfgs[lv];
    }

    /// <summary>
    /// 获取宠物品质属性配置
    /// </summary>
    /// <param name="quality"> 品质 </param>
    public static Data_Pet_QualityAttr GetPetQualityAttrCfg(EquipQuality quality)
    {
        if (!PetQualityAttrCfgs.ContainsKey(quality))
        {
            Debug.LogError($"不存在品质为{quality}的宠物品质属性配置");
            return null;
        }

        return PetQualityAttrCfgs[quality];
    }

    /// <summary>
    ///   是否是最高品质
    /// </summary>
    /// <param name="quality"> 品质 </param>
    public static bool IsHighestQuality(EquipQuality quality)
    {
        // Any quality ordered at or after Relic1 counts as highest, not only Relic1 itself.
        return quality >= EquipQuality.Relic1;
    }

    /// <summary>
    ///   获取宠物融合后的品质
    /// </summary>
    /// <param name="currQuality"> 当前品质 </param>
    public static EquipQuality GetPetFuseQuality(EquipQuality currQuality)
    {
        // Returns the out value of TryGetNextQuality. Its success flag is not consulted.
        _ = currQuality.TryGetNextQuality(out EquipQuality nextQuality);
        return nextQuality;
    }

    /// <summary>
    ///   是否有任意宠物可以融合
    /// </summary>
    public static bool IsAnyPetCanFuse()
    {
        int[] idArray = GameEntity.DataCtrl.Pet.PetUidList;
        HashSet<EquipQuality> set = new();

        // Collects the distinct qualities among owned pets, so each quality is counted only once
        // below.
        foreach (int id in idArray)
        {
            EquipQuality quality = GameEntity.DataCtrl.Pet.GetPetByUid(id).Quality;
            _ = set.Add(quality);
        }

        foreach (EquipQuality q in set)
        {
            // Three pets of the same quality are enough to fuse. For example, owning qualities A,
            // A, B and A gives a count of 3 for A, so the result is true.
            if (GameEntity.DataCtrl.Pet.GetPetCountWithQuality(q) >= 3)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 获取宠物属性
    /// </summary>
    /// <param name="onlyId"> 宠物唯一Id </param>
    public static Dictionary<BattleAttributeEnum, double> GetPetAttrWithValues(int onlyId)
    {
        Dortario.PB.Pet petInfo = GameEntity.DataCtrl.Pet.GetPetByUid(onlyId);
        // Resolves the unique id to the stored pet and reuses the id, level and quality overload.
        return GetPetAttrWithValues(petInfo.Id, petInfo.Level, petInfo.Quality);
    }

    /// <summary>
    ///   获取宠物属性
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    /// <param name="lv"> 等级 </param>
    /// <param name="quality"> 品质 </param>
    public static Dictionary<BattleAttributeEnum, double> GetPetAttrWithValues(int petId, int lv,
        EquipQuality quality)
    {
        // An unknown pet gives an empty dictionary. Otherwise HP and ATK are always present.
        Dictionary<BattleAttributeEnum, double> attrs = new();
        Data_Pet petCfg = GetPetCfg(petId);
        if (petCfg == null)
        {
            return attrs;
        }

        Data_Pet_LvAttr lvAttrCfg = GetPetLvAttrCfg(lv);
        Data_Pet_QualityAttr qualityAttrCfg = GetPetQualityAttrCfg(quality);

        // The quality row is a percentage bonus on the level base. A level HP of 1000 with a
        // quality HP of 50 gives 1000 × 1.5 = 1500.
        attrs.Add(BattleAttributeEnum.HP, lvAttrCfg.HP * (1 + (qualityAttrCfg.HP / 100d)));
        attrs.Add(BattleAttributeEnum.ATK, lvAttrCfg.ATK * (1 + (qualityAttrCfg.ATK / 100d)));

        // UnlockNeedQualitys and Attrs are parallel arrays. Each attribute whose threshold the
        // quality meets gets the level and quality special values added together. A repeated
        // attribute, or one equal to HP or ATK, would make Add throw.
        for (int i = 0; i < petCfg.UnlockNeedQualitys.Length; i++)
        {
            if (quality >= petCfg.UnlockNeedQualitys[i])
            {
                attrs.Add(petCfg.Attrs[i], lvAttrCfg.SpeAttrNum + qualityAttrCfg.SpeAttrNum);
            }
        }

        return attrs;
    }

    /// <summary>
    /// 获取满级宠物对应品质的特殊属性增加值
    /// </summary>
    public static double GetMaxLvPetSpecialAttrAdditionValueByQuality(EquipQuality quality)
    {
        Data_Pet_LvAttr petLvAttrCfg = GetPetLvAttrCfg(GetPetMaxLevel());
        Data_Pet_QualityAttr petQualityAttrCfg = GetPetQualityAttrCfg(quality);
        // Matches the special-attribute value GetPetAttrWithValues gives at max level for this
        // quality.
        return petLvAttrCfg.SpeAttrNum + petQualityAttrCfg.SpeAttrNum;
    }

    /// <summary>
    /// 获取宠物解锁的特殊属性数量
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    /// <param name="quality"> 品质 </param>
    public static int GetPetUnlockSpecialAttrCountByQuality(int petId, EquipQuality quality)
    {
        Data_Pet petCfg = GetPetCfg(petId);
        if (petCfg == null)
        {
            Debug.LogError($"不存在id为{petId}的宠物配置");
            return 0;
        }

        // Scans thresholds from the last one back and returns the index of the highest unlocked
        // one plus one. With ascending thresholds [Q1, Q3, Q5] and quality Q4, index 1 matches and
        // the result is 2.
        for (int i = petCfg.UnlockNeedQualitys.Length - 1; i >= 0; i--)
        {
            if (quality >= petCfg.UnlockNeedQualitys[i])
            {
                return i + 1;
            }
        }

        return 0;
    }


    /// <summary>
    /// 获取宠物战斗信息
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    /// <param name="lv"> 等级 </param>
    /// <param name="quality"> 品质 </param>
    public static BattleInfo GetPetBattleInfo(int petId, int lv, EquipQuality quality)
    {
        // A pet id of 0 means no pet, and gives a default BattleInfo.
        if (petId == 0)
        {
            return default;
        }

        Dictionary<BattleAttributeEnum, double> attrs = GetPetAttrWithValues(petId, lv, quality);
        // HP, ATK and SPEED become scalar fields, defaulting to 0 when absent. SPEED is present
        // only when one of the pet's unlocked special attributes is SPEED.
        _ = attrs.TryGetValue(BattleAttributeEnum.HP, out double hp);
        _ = attrs.TryGetValue(BattleAttributeEnum.ATK, out double atk);
        _ = attrs.TryGetValue(BattleAttributeEnum.SPEED, out double speed);
        _ = attrs.Remove(BattleAttributeEnum.HP);
        _ = attrs.Remove(BattleAttributeEnum.ATK);
        _ = attrs.Remove(BattleAttributeEnum.SPEED);
        // The remaining special attributes become parallel arrays. Keys and Values of the same
        // Dictionary enumerate in matching order, so each index pairs an attribute with its value.
        BattleAttributeEnum[] battleAttributes = attrs.Keys.ToArray();
        double[] battleAttributeNums = attrs.Values.ToArray();
        return new BattleInfo(hp, atk, speed, battleAttributes, battleAttributeNums);
    }

    /// <summary>
    ///   获取当前宠物战斗信息
    /// </summary>
    public static BattleInfo GetCurrentPetBattleInfo()
    {
        // Without an equipped pet the result is a default BattleInfo.
        if (!GameEntity.DataCtrl.Pet.IsUsingPet)
        {
            return default;
        }

        int uid = GameEntity.DataCtrl.Pet.UsingPetUid;
        Dortario.PB.Pet petInfo = GameEntity.DataCtrl.Pet.GetPetByUid(uid);
        return GetPetBattleInfo(petInfo.Id, petInfo.Level, petInfo.Quality);
    }

    /// <summary>
    /// 通过宠物信息获取宠物战斗属性
    /// </summary>
    /// <param name="pet"> 宠物 </param>
    public static BattleInfo CalculatePetBattleInfo(Dortario.PB.Pet pet)
    {
        return GetPetBattleInfo(pet.Id, pet.Level, pet.Quality);
    }

    /// <summary>
    /// 获取宠物战斗属性配置
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    /// <param name="quality"> 品质 </param>
    public static Data_Pet_CombatAttr GetPetCombatAttrCfg(int petId, EquipQuality quality)
    {
        if (!PetCombatAttrCfgs.ContainsKey(petId))
        {
            Debug.LogError($"不存在id为{petId}的宠物战斗属性配置");
            return null;
        }

        Dictionary<EquipQuality, Data_Pet_CombatAttr> qualityCombatAttrCfg = PetCombatAttrCfgs[petId];
        if (!qualityCombatAttrCfg.ContainsKey(quality))
        {
            Debug.LogError($"不存在品质为{quality}的宠物战斗属性配置");
            return null;
        }

        // The two-level lookup logs a different message for a missing pet and for a missing
        // quality.
        return qualityCombatAttrCfg[quality];
    }

    /// <summary>
    ///   获取宠物是否有战斗属性配置
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    public static bool IsPetCombatAttrExist(int petId)
    {
        // Checks only the pet id. A pet found here may still lack a row for a given quality.
        return PetCombatAttrCfgs.ContainsKey(petId);
    }

    /// <summary>
    ///   获取宠物战斗属性
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    /// <param name="lv"> 等级 </param>
    /// <param name="quality"> 品质 </param>
    public static BattleInfo GetPetCombatBattleInfo(int petId, int lv, EquipQuality quality)
    {
        if (petId == 0)
        {
            return default;
        }

        // HP, ATK and SPEED come from the level and quality calculation, but the extra attributes
        // come from the combat row instead of the unlocked specials, which are dropped.
        Dictionary<BattleAttributeEnum, double> attrs = GetPetAttrWithValues(petId, lv, quality);
        _ = attrs.TryGetValue(BattleAttributeEnum.HP, out double hp);
        _ = attrs.TryGetValue(BattleAttributeEnum.ATK, out double atk);
        _ = attrs.TryGetValue(BattleAttributeEnum.SPEED, out double speed);
        // Checking for the pet first avoids an error log for pets that have no combat rows. They
        // get null attribute arrays.
        if (!IsPetCombatAttrExist(petId))
        {
            return new BattleInfo(hp, atk, speed, null, null);
        }

        Data_Pet_CombatAttr combatAttrCfg = GetPetCombatAttrCfg(petId, quality);
        // A missing quality row, already logged, also falls back to null attribute arrays.
        return combatAttrCfg == null
            ? new BattleInfo(hp, atk, speed, null, null)
            : new BattleInfo(hp, atk, speed, combatAttrCfg.BattleAttributes, combatAttrCfg.BattleAttributeNums);
    }

    /// <summary>
    ///   获取当前宠物战斗属性
    /// </summary>
    public static BattleInfo GetCurrentPetCombatBattleInfo()
    {
        if (!GameEntity.DataCtrl.Pet.IsUsingPet)
        {
            return default;
        }

        int uid = GameEntity.DataCtrl.Pet.UsingPetUid;
        Dortario.PB.Pet petInfo = GameEntity.DataCtrl.Pet.GetPetByUid(uid);
        return GetPetCombatBattleInfo(petInfo.Id, petInfo.Level, petInfo.Quality);
    }

    /// <summary>
    /// 获取宠物技能攻击属性配置
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    /// <param name="quality"> 品质 </param>
    public static Data_Pet_SkillAttack GetPetSkillAttackCfg(int petId, EquipQuality quality)
    {
        if (!PetSkillAttackConfigDict.TryGetValue(petId, out Dictionary<EquipQuality, Data_Pet_SkillAttack> qualityConfigDict))
        {
            Debug.LogError($"不存在id为{petId}的宠物技能配置");
            return null;
        }

        // On a missing quality TryGetValue leaves cfg null, so the error is logged and null is
        // returned. The heal and poison getters below behave the same way.
        if (!qualityConfigDict.TryGetValue(quality, out Data_Pet_SkillAttack cfg))
        {
            Debug.LogError($"不存在品质为{quality}的宠物技能配置");
        }

        return cfg;
    }

    /// <summary>
    /// 获取宠物治疗技能属性配置
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    /// <param name="quality"> 品质 </param>
    public static Data_Pet_SkillHeal GetPetSkillHealCfg(int petId, EquipQuality quality)
    {
        if (!PetSkillHealConfigDict.TryGetValue(petId, out Dictionary<EquipQuality, Data_Pet_SkillHeal> qualityConfigDict))
        {
            Debug.LogError($"不存在id为{petId}的宠物技能配置");
            return null;
        }

        if (!qualityConfigDict.TryGetValue(quality, out Data_Pet_SkillHeal cfg))
        {
            Debug.LogError($"不存在品质为{quality}的宠物技能配置");
        }

        return cfg;
    }

    /// <summary>
    /// 获取宠物中毒技能属性配置
    /// </summary>
    /// <param name="petId"> 宠物Id </param>
    /// <param name="quality"> 品质 </param>
    public static Data_Pet_SkillPoison GetPetSkillPoisonCfg(int petId, EquipQuality quality)
    {
        if (!PetSkillPoisonConfigDict.TryGetValue(petId, out Dictionary<EquipQuality, Data_Pet_SkillPoison> qualityConfigDict))
        {
            Debug.LogError($"不存在id为{petId}的宠物技能配置");
            return null;
        }

        if (!qualityConfigDict.TryGetValue(quality, out Data_Pet_SkillPoison cfg))
        {
            Debug.LogError($"不存在品质为{quality}的宠物技能配置");
        }

        return cfg;
    }

    /// <summary>
    /// 宠物界面是否有红点
    /// </summary>
    public static bool IsPetUIHasRedDot()
    {
        // The red dot shows only when the player owns a pet but has none equipped.
        if (!GameEntity.DataCtrl.Pet.IsUsingPet && GameEntity.DataCtrl.Pet.UserPossessPet)
        {
            return true;
        }

        return false;
    }

    private static readonly Dictionary<int, Data_Pet> PetCfgs = new();
    /// <summary>
    /// Draw pool of pet ids flagged CanGetFromDraw, filled by Init.
    /// </summary>
    private static readonly List<int> PetIdDrawPool = new();
    private static readonly Dictionary<int, Data_Pet_Lv> PetLvCfgs = new();
    private static readonly Dictionary<int, Data_Pet_Chest> PetChestCfgs = new();
    private static readonly Dictionary<int, Data_Pet_LvAttr> PetLvAttrCfgs = new();
    private static readonly Dictionary<EquipQuality, Data_Pet_QualityAttr> PetQualityAttrCfgs = new();
    /// <summary>
    /// Keyed by pet id, then by quality. The three skill dictionaries below use the same layout.
    /// </summary>
    private static readonly Dictionary<int, Dictionary<EquipQuality, Data_Pet_CombatAttr>> PetCombatAttrCfgs = new();
    private static readonly Dictionary<int, Dictionary<EquipQuality, Data_Pet_SkillAttack>> PetSkillAttackConfigDict = new();
    private static readonly Dictionary<int, Dictionary<EquipQuality, Data_Pet_SkillHeal>> PetSkillHealConfigDict = new();
    private static readonly Dictionary<int, Dictionary<EquipQuality, Data_Pet_SkillPoison>> PetSkillPoisonConfigDict = new();
    /// <summary>
    /// Single constants row, taken from the first element Init receives. It stays null until Init
    /// runs.
    /// </summary>
    private static Data_Pet_Const Const;
}
