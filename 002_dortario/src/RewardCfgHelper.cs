/*
 * Indexes reward rows by RewardId and groups blueprint reward rows by Id, and Init must run before
 * any lookup. A reward id resolves to a blueprint level through a chain of steps. The reward row
 * must be of Blueprint type, and its first Params value is taken as a blueprint config id. Among
 * that id's rows, the one whose player-level range covers the current blueprint level supplies
 * BlueprintLv.
 */
using System.Collections.Generic;

public class RewardCfgHelper
{
    /// <summary>
    /// Both collections are filled with Add and never cleared, so a duplicate RewardId or a
    /// repeated call throws.
    /// </summary>
    public static void Init(Data_Reward[] datalist, Data_Reward_Blueprint[] printCfgs)
    {
        foreach (var data in datalist)
        {
            dic.Add(data.RewardId, data);
        }
        foreach (var data in printCfgs)
        {
            m_BlueprintRewardDic.GetOrAdd(data.Id).Add(data);
        }
    }

    /// <summary>
    /// 是否存在id的配置
    /// </summary>
    /// <param name="id"></param>
    public static bool Contains(int id)
    {
        return dic.ContainsKey(id);
    }

    /// <summary>
    /// 获得对应id的配置
    /// </summary>
    /// <param name="id"></param>
    public static Data_Reward GetCfgByID(int id)
    {
        Data_Reward data = null;
        if (!dic.TryGetValue(id, out data))
        {
            UnityEngine.Debug.LogError("Error cannot find Reward id:" + id);
        }

        return data;
    }

    /// <summary>
    /// 检测一个id是否为道具或者指定的奖励
    /// </summary>
    public static bool IsPropOrReward(int id)
    {
        // Prop ids are checked first, then reward ids.
        if (GamePropCfgHelper.Contains(id))
        {
            return true;
        }

        else if (Contains(id))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 根据图纸奖励Id和商店Lv获取奖励表配置
    /// </summary>
    public static Data_Reward_Blueprint GetBlueprintRewardCfg(int id, int shopLv)
    {
        if (!m_BlueprintRewardDic.TryGetValue(id, out var cfgList))
        {
            UnityEngine.Debug.LogError($"没有找到配置Id为{id}的图纸奖励配置");
            return default;
        }
        // Picks the first row in table order whose inclusive PlayerLvRange contains shopLv. With
        // ranges [1,10] and [11,20], a shopLv of 11 returns the second row.
        foreach (var cfg in cfgList)
        {
            if (shopLv >= cfg.PlayerLvRange[0] && shopLv <= cfg.PlayerLvRange[1])
            {
                return cfg;
            }
        }
        UnityEngine.Debug.LogError($"没有找到配置Id为{id}，shopLv为{shopLv}的图纸奖励配置");
        return default;
    }

    /// <summary>
    /// 根据图纸奖励Id获取图纸等级
    /// </summary>
    public static int GetBlueprintLvByConfigId(int id)
    {
        var currentLv = GameEntity.DataCtrl.Blueprint.GetLv();
        var blueprintReward = GetBlueprintRewardCfg(id, currentLv);
        return blueprintReward == null ? 0 : blueprintReward.BlueprintLv;
    }
    /// <summary>
    /// 根据奖励Id获取图纸等级
    /// </summary>
    public static int GetBlueprintLvByRewardId(int id)
    {
        var rewardCfg = GetCfgByID(id);
        // An unknown reward id throws here, because GetCfgByID returns null after logging.
        if (rewardCfg.RewardType != RewardTypeEnum.Blueprint)
        {
            return 0;
        }
        return GetBlueprintLvByConfigId(rewardCfg.Params[0]);
    }

    private static Dictionary<int, Data_Reward> dic = new Dictionary<int, Data_Reward>();

    private static Dictionary<int, List<Data_Reward_Blueprint>> m_BlueprintRewardDic = new();
}
