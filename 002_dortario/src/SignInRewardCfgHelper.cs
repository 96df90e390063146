/*
 * Groups sign-in reward configs by week and then by per-day Id, and picks which week's seven
 * rewards to show from the player's shared sign-in data. Init must run before any lookup. Every
 * lookup goes through GetUseWeekId, so results change as the sign-in state changes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class SignInRewardCfgHelper
{
    /// <summary>
    /// Outer key is WeekId and inner key is the per-day reward Id; a repeated Id within one week
    /// makes Init throw.
    /// </summary>
    private static Dictionary<int, Dictionary<int, Data_SignInReward>> dic = new Dictionary<int, Dictionary<int, Data_SignInReward>>();
    public static void Init(Data_SignInReward[] datalist)
    {
        foreach (Data_SignInReward cfg in datalist)
        {
            if (!dic.ContainsKey(cfg.WeekId))
            {
                dic.Add(cfg.WeekId, new Dictionary<int, Data_SignInReward>());
            }

            dic[cfg.WeekId].Add(cfg.Id, cfg);
        }

        foreach (var data in dic)
        {
            // This check only logs: a week with a count other than seven is still kept and used.
            if (data.Value.Count != 7)
                Debug.LogError($"七日签到数据校验失败！WeekId:{data.Key}");
        }
    }

    /// <summary>
    /// 获取所有签到奖励表顺序的七日循环数据
    /// </summary>
    public static int[] GetAllSignInRewardIds()
    {
        var allData = GetRewardDicByWeekId();
        return allData.Keys.ToArray();
    }

    public static int[] GetRealDayArray()
    {
        // Index of the current seven-day block; for example, SignInDays 9 gives 1, so the array is
        // 8 to 14.
        var total = GameEntity.DataCtrl.SignIn.SignInDays / 7;
        List<int> list = new List<int>();
        for (int i = 0; i < 7; i++)
        {
            list.Add(total * 7 + i + 1);
        }

        return list.ToArray();
    }

    private static Dictionary<int, Data_SignInReward> GetRewardDicByWeekId()
    {
        var weekId = GetUseWeekId();
        if (!dic.TryGetValue(weekId, out Dictionary<int, Data_SignInReward> rDic))
        {
            Debug.LogError("Error cannot find loginReward cfg WeekId:" + weekId);
            return null;
        }

        return rDic;
    }

    /// <summary>
    /// 根据签到奖励表Id（每天的签到奖励Id）获取奖励配置
    /// </summary>
    public static Data_SignInReward GetSignInRewardCfgByID(int id)
    {
        if (!GetRewardDicByWeekId().TryGetValue(id, out Data_SignInReward cfg))
        {
            Debug.LogError("Error cannot find loginReward cfg id:" + id);
        }

        // Stays null when the Id is not in the selected week.
        return cfg;
    }

    private static int GetUseWeekId()
    {
        var weekId = GameEntity.DataCtrl.SignIn.WeekId;
        var idList = dic.Keys.ToList();
        // The last key in the dictionary's enumeration order is taken as the highest week, so
        // configs must be listed in week order; with no configs, this index throws.
        int maxWeek = idList[idList.Count - 1];
        // After a full block is finished today, the week just completed stays shown: WeekId 3 with
        // SignInDays 14 signed today gives 2, and never less than 1.
        if (GameEntity.DataCtrl.SignIn.SignInDays % 7 == 0 &&
            GameEntity.DataCtrl.SignIn.TodayIsSignIn)
        {
            return Mathf.Max(1, weekId - 1);
        }
        else if (weekId < maxWeek)
        {
            return weekId;
        }
        else
        {
            return maxWeek;
        }
    }
}
