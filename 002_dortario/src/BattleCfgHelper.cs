/*
 * Answers battle-related questions about the player: whether looting or a battle is running, how
 * much battle cooldown is left, the highest passed level, and the player's combined battle stats.
 * The stats are cached in _playerBattleInfo, computed lazily on first read and replaced only
 * through RefreshPlayerBattleInfo. That refresh goes through the private setter, which raises
 * Battle_PlayerInfo_Change with the power difference.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public static class BattleCfgHelper
{
    /// <summary>
    /// Null until the first read or refresh; the getter fills it without raising an event.
    /// </summary>
    private static BattleInfo? _playerBattleInfo;

    public static bool IsLootingOrBattling()
    {
        return GameEntity.Loot.IsLooting
               || GameEntity.Loot.IsAutoLooting
               || GameEntity.Battle.IsInBattle;
    }

    public static bool IsBattleInCD()
    {
        return GetBattleCDLeftSeconds() <= 0;
    }

    public static double GetBattleCDLeftSeconds()
    {
        var lastBattleTime = GameEntity.DataCtrl.Battle.GetLastBattleTime();
        var (lastChapterId, lastLv) = GameEntity.DataCtrl.Battle.GetLastChallengingChapterAndLv();
        // Clamped to at least 1, so a save with no recorded challenge (0) still reads the cooldown
        // of chapter 1, level 1.
        lastChapterId = Mathf.Max(lastChapterId, 1);
        lastLv = Mathf.Max(lastLv, 1);
        var cdSeconds = BossCfgHelper.GetLvCDSeconds(lastChapterId, lastLv);
        // Remaining time is the last battle time plus the level's cooldown minus now, floored at
        // 0: with a 30 s cooldown and a battle at 10:00:00, a time of 10:00:20 gives 10, while
        // 10:00:40 gives 0.
        var leftSeconds =
            Math.Clamp((lastBattleTime.AddSeconds(cdSeconds) - GameEntity.DateTime.Now).TotalSeconds, 0, double.MaxValue);
        return leftSeconds;
    }

    /// <summary>
    /// 获取已经通关的最大关卡(章节+关卡)
    /// </summary>
    public static (int chapterId, int lv) GetPassedHighestChapterAndLv()
    {
        var (chapterId, lv) = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
        var currentChapterBossId = BossCfgHelper.GetLvBossId(chapterId, lv);
        // If the boss of the level being challenged is already defeated, that level counts as
        // passed; otherwise the previous level is returned, e.g. challenging (2,1) gives (1, level
        // count of chapter 1). With no earlier level, GetLastChapterAndLv hands back the current
        // level itself.
        return GameEntity.DataCtrl.Battle.IsBossDefeated(currentChapterBossId)
            ? (chapterId, lv)
            : BossCfgHelper.GetLastChapterAndLv(chapterId,lv);
    }

    public static BattleInfo PlayerBattleInfo
    {
        get
        {
            if (!_playerBattleInfo.HasValue)
            {
                _playerBattleInfo = CalPlayerBattleInfo();
            }

            return _playerBattleInfo.Value;
        }
        private set
        {
            // Relies on BattleInfo's inequality operator, so an unchanged value raises no event. A
            // first assignment with no cached value compares unequal and reports the whole power
            // as the difference.
            if (_playerBattleInfo != value)
            {
                var diff = value.Power - (_playerBattleInfo?.Power ?? 0);
                _playerBattleInfo = value;
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool
                    .Args1("Battle_PlayerInfo_Change", diff));
            }
        }
    }

    public static void RefreshPlayerBattleInfo()
    {
        PlayerBattleInfo = CalPlayerBattleInfo();
    }

    private static BattleInfo CalPlayerBattleInfo()
    {
        var baseBattleInfo = PlayerCfgHelper.GetPlayerBaseBattleInfo();
        var equipsSumInfo = BaseEquipCfgHelper.GetAllDressedEquipsSumBattleInfo();
        var tacticalSumInfo = TacticalCfgHelper.GetAllOwnedAndDressedTacsSumBattleInfo();
        var petSumInfo = PetCfgHelper.GetCurrentPetBattleInfo();
        var flagSumInfo = FlagCfgHelper.GetDressedFlagBattleInfo();
        var rolesSumInfo = PlayerCfgHelper.GetAllOwnedRolesSumBattleInfo();
        var relationsSumInfo = PlayerCfgHelper.GetAllActiveRelationsBattleInfo();
        var arenaFlagSumInfo = GetArenaFlagBattleInfo();
        // Sums every stat source through BattleInfo's addition operator; a source only counts
        // toward player power once it is added here.
        return baseBattleInfo + equipsSumInfo + tacticalSumInfo  + petSumInfo + flagSumInfo +
               rolesSumInfo  + relationsSumInfo + arenaFlagSumInfo;
    }

    public static BattleInfo GetArenaFlagBattleInfo()
    {
        BattleInfo battleInfo = new();
        Dictionary<BattleAttributeEnum, double> attributeDic = new();
        foreach (var propId in GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.ArenaFlag))
        {
            // Only owning at least one matters: each owned flag kind contributes once, since its
            // detail is created with a count of 1 whatever the stack size.
            if (GameEntity.BackpackCtrl.GetPropsCount(propId) < 1)
                continue;

            var prop = BasePropDetail.Create(propId, 1) as ArenaFlagPropDetail;
            foreach (var attrPair in prop.GetAttributeAdditions())
            {
                if (!attributeDic.ContainsKey(attrPair.Key))
                {
                    attributeDic.Add(attrPair.Key, 0);
                }

                attributeDic[attrPair.Key] += attrPair.Value;
            }
        }
        
        // Totals are gathered first so each attribute reaches SetValueByAttribute once with its
        // sum, e.g. two owned flags giving ATK 5 and 3 set ATK to 8.
        foreach (var attr in attributeDic)
        {
            battleInfo.SetValueByAttribute(attr.Key, attr.Value);
        }

        return battleInfo;
    }

    public static BattleInfo GetArenaFlagBattleInfo(int arenaFlagPropId)
    {
        BattleInfo battleInfo = new();
        // An id of 0 or below yields an empty BattleInfo; ownership of the flag is not checked
        // here.
        if (arenaFlagPropId <=0 )
            return battleInfo;
        var prop = BasePropDetail.Create(arenaFlagPropId, 1) as ArenaFlagPropDetail;
        foreach (var attrPair in prop.GetAttributeAdditions())
        {
            battleInfo.SetValueByAttribute(attrPair.Key, attrPair.Value);
        }

        return battleInfo;
    }

    public static string GetTextEffectPrefabPathByEnum(BattleTextEffectEnum effectEnum)
    {
        switch (effectEnum)
        {
            case BattleTextEffectEnum.HPIncrease:
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/HPIncrease.prefab";
            case BattleTextEffectEnum.HPReduce:
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/HPReduce.prefab";
            case BattleTextEffectEnum.Critical:
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/Critical.prefab";
            case BattleTextEffectEnum.LifeSteal:
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/LifeSteal.prefab";
            case BattleTextEffectEnum.Stun:
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/Stun.prefab"; 
            case BattleTextEffectEnum.Regen:
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/Regen.prefab";
            case BattleTextEffectEnum.Combo:
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/Combo.prefab";
            case BattleTextEffectEnum.Dodge:
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/Dodge.prefab";
            case BattleTextEffectEnum.Poisoned:
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/Poisoned.prefab";
            default:
                // Unknown effect types log an error and fall back to the HPIncrease prefab, so a
                // path is still returned.
                Debug.LogError("请补充地址");
                return "Assets/ResBundles/Prefabs/Battle/BattleTextEffect/HPIncrease.prefab";
        }
    }

}
