/*
 * Loads blind box config rows, splits them by Type into two weighted pools and answers draws and
 * reward lookups by row Id. Init must run first; every other method reads its arrays. Draws pick
 * one id from the Type 1 pool, then distinct ids from the Type 2 pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlindBoxData
{
    /// <summary>
    /// Parallel lists: idList[i] has weight randList[i], so both must always be added to or removed
    /// from together.
    /// </summary>
    public List<int> idList;
    public List<int> randList;

    public BlindBoxData(List<int> idList, List<int> randList)
    {
        this.idList = idList;
        this.randList = randList;
    }

    public BlindBoxData()
    {
        idList = new List<int>();
        randList = new List<int>();
    }

    public void AddData(Data_BlindBox cfg)
    {
        idList.Add(cfg.Id);
        randList.Add(cfg.Random);
    }
}

static class BlindBoxCfgHelper
{
    private static Data_BlindBox[] cfgList;

    private static BlindBoxData canGetBoxData;
    private static BlindBoxData showBoxData;

    public static void Init(Data_BlindBox[] cfg)
    {
        cfgList = cfg;
        canGetBoxData = new BlindBoxData();
        showBoxData = new BlindBoxData();
        for (int i = 0; i < cfg.Length; i++)
        {
            // Type 1 rows fill canGetBoxData, Type 2 rows fill showBoxData, and rows of any other
            // Type stay only in cfgList.
            if (cfg[i].Type == 1)
            {
                canGetBoxData.AddData(cfg[i]);
            }
            else if (cfg[i].Type == 2)
            {
                showBoxData.AddData(cfg[i]);
            }
        }
    }

    public static List<int> GetRandomAwardIds(int needNumber)
    {
        if (needNumber <= 0)
        {
            return null;
        }
        List<int> awardList = new List<int>();
        // The first id is always drawn by weight from the Type 1 pool.
        int result = RandomUtils.GetRandomIndexOfWeights(canGetBoxData.randList.ToArray());
        int curAwardId = canGetBoxData.idList[result];
        awardList.Add(curAwardId);
        
        // Copies are used so that removing drawn entries does not shrink the shared Type 2 pool.
        List<int> tempRandList = new List<int>(showBoxData.randList);
        List<int> tempIdList = new List<int>(showBoxData.idList);
        for (int i = 1; i < needNumber; i++)
        {
            result = RandomUtils.GetRandomIndexOfWeights(tempRandList.ToArray());
            curAwardId = tempIdList[result];
            // Removing the same index from both copies keeps them aligned and keeps each later id
            // distinct, e.g. needNumber 3 gives one Type 1 id plus two different Type 2 ids.
            tempRandList.RemoveAt(result);
            tempIdList.RemoveAt(result);
            awardList.Add(curAwardId);
        }
        return awardList;
    }

    public static float GetRewardNum(int rewardID, bool isSpecial)
    {
        for (int i = 0; i < cfgList.Length; i++)
        {
            if (cfgList[i].Id == rewardID)
            {
                if (!isSpecial)
                {
                    // Returns the first row with that Id; 0 when none matches.
                    return cfgList[i].RewardNum;
                }
                else
                {
                    return cfgList[i].SpecialAwardNum;
                }
            }
        }

        return 0;
    }

    public static int GetSpecialRound(int id = 0)
    {
        // Reads by array position, not by Id, so the default 0 means the first loaded row.
        if (id >= cfgList.Length)
        {
            Debug.LogError("无效的奖励ID");
            return -1;
        }

        return cfgList[id].SpecialRound;
    }

    public static string GetRewardIconPathByID(int id, bool isSpecial)
    {
        for (int i = 0; i < cfgList.Length; i++)
        {
            if (cfgList[i].Id == id)
            {
                // Chooses the special or normal reward id of the first matching row, then reads
                // that reward's icon path.
                return RewardCfgHelper.GetCfgByID(isSpecial ? cfgList[i].SpecialRewardID : cfgList[i].RewardID).IconPath;
            }
        }
        Debug.LogError("查询的盲盒ID不存在");
        return string.Empty;
    }

    public static bool CheckIDExist(int id)
    {
        // Looks for a row whose stored Id value matches.
        for (int i = 0; i < cfgList.Length; i++)
        {
            if (cfgList[i].Id == id)
            {
                return true;
            }
        }
        return false;
    }

    public static int GetRewardIDByID(int id, bool isSpecial)
    {
        for (int i = 0; i < cfgList.Length; i++)
        {
            if (cfgList[i].Id == id)
            {
                if (!isSpecial)
                {
                    return cfgList[i].RewardID;
                }
                else
                {
                    return cfgList[i].SpecialRewardID;
                }
            }
        }
        Debug.LogError("查询的盲盒ID不存在");
        // -1 means no row has that Id.
        return -1;
    }
}
