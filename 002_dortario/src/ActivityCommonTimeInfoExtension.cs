/*
 * Reads integer settings from the ExtData JSON string of an ActivityCommonTimeInfo. Each extension
 * method parses the whole object into a string-to-int dictionary, looks up its own key, and
 * reports success through its bool result while the value leaves through an out parameter. All
 * three share the same failure rules: a null info or blank ExtData returns false without logging,
 * and a parse or conversion error is logged and returns false.
 */
using System;
using System.Collections.Generic;
using Dortario.PB;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class ActivityCommonTimeInfoExtension
{
    public static bool GetTerrainId(this ActivityCommonTimeInfo activityCommonTimeInfo, out int terrainId)
    {
        // The -1 survives only the early return and parse failures. When the key is absent,
        // TryGetValue overwrites it with 0 before false is returned.
        terrainId = -1;
        if (activityCommonTimeInfo == null || string.IsNullOrWhiteSpace(activityCommonTimeInfo.ExtData))
        {
            return false;
        }

        try
        {
            JObject extDataJson = JObject.Parse(activityCommonTimeInfo.ExtData);
            // Every field in ExtData must convert to int. A single non-integer value anywhere in
            // the object makes this throw, and the method returns false even if terrainId is
            // present.
            Dictionary<string, int> dict = extDataJson.ToObject<Dictionary<string, int>>();
            
            if (dict.TryGetValue("terrainId", out terrainId))
            {
                return true;
            }
            
            Debug.LogError("活动附加参数不包含“terrainId”字段！请检查后台配置！");
            return false;
        }
        catch (Exception ex)
        {
            Debug.LogError("解析 活动附加参数JSON 时出错: " + ex.Message);
        }

        return false;
    }
    
    public static bool GetWorldBossInfo(this ActivityCommonTimeInfo activityCommonTimeInfo, out int round, out int bossId)
    {
        round = -1;
        // A failed TryGetValue writes 0 into its out. So a missing round sets round to 0 and
        // leaves bossId at 9, while a missing bossId sets bossId to 0.
        bossId = 9;
        if (activityCommonTimeInfo == null || string.IsNullOrWhiteSpace(activityCommonTimeInfo.ExtData))
        {
            return false;
        }

        try
        {
            JObject extDataJson = JObject.Parse(activityCommonTimeInfo.ExtData);
            Dictionary<string, int> dict = extDataJson.ToObject<Dictionary<string, int>>();
            
            if (!dict.TryGetValue("round", out round))
            {
                Debug.LogError("活动附加参数不包含“round”字段！请检查后台配置！");
                return false;
            }
            
            if (!dict.TryGetValue("bossId", out bossId))
            {
                Debug.LogError("活动附加参数不包含“bossId”字段！请检查后台配置！");
                return false;
            }
            
            return true;
        }
        catch (Exception ex)
        {
            Debug.LogError("解析 活动附加参数JSON 时出错: " + ex.Message);
        }

        return false;
    }
    
    public static bool GetCumulativePayId(this ActivityCommonTimeInfo activityCommonTimeInfo, out int cumulativePayId)
    {
        cumulativePayId = -1;
        if (activityCommonTimeInfo == null || string.IsNullOrWhiteSpace(activityCommonTimeInfo.ExtData))
        {
            return false;
        }

        try
        {
            JObject extDataJson = JObject.Parse(activityCommonTimeInfo.ExtData);
            Dictionary<string, int> dict = extDataJson.ToObject<Dictionary<string, int>>();
            
            // The value is cast to ActivityIdEnum and mapped to a fixed number, e.g. Christmas
            // gives 1 and Easter gives 4. Any other value leaves cumulativePayId at -1 while the
            // method still returns true, so callers must check the value as well as the result.
            if (dict.TryGetValue("accRechargeId", out var accRechargeId))
            {
                switch ((ActivityIdEnum)accRechargeId)
                {
                    case ActivityIdEnum.Christmas: cumulativePayId = 1; break;
                    case ActivityIdEnum.NewYear: cumulativePayId = 2; break;
                    case ActivityIdEnum.BirthdayOne: cumulativePayId = 3; break;
                    case ActivityIdEnum.Easter: cumulativePayId = 4; break;
                }
                return true;
            }
            
            Debug.LogError("活动附加参数不包含“accRechargeId”字段！请检查后台配置！");
            return false;
        }
        catch (Exception ex)
        {
            Debug.LogError("解析 活动附加参数JSON 时出错: " + ex.Message);
        }

        return false;
    }
}
