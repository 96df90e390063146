/*
 * Grants coaches and answers questions about which ones the player owns. Granting looks up each
 * id's type: income coaches are granted through the store, offline coaches are added to the
 * player's data, and coaches already owned are turned into a reward amount. The reward window and
 * a purchase event follow. Ownership is read from GameEntity.DataCtrl.Coach, and configs come from
 * CoachCfgHelper.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public class CoachCtrl : BaseCtrl
{
    /// <summary>
    /// Wraps the id in a one-element array so single and batch grants use the same code.
    /// </summary>
    public void GetCoach(int coachId, bool isShowWindow = true)
    {
        GetCoachIds(new int[] { coachId }, isShowWindow);
    }

    /// <summary>
    /// 获取经理Id
    /// </summary>
    /// <param name="coachIds"></param>
    public void GetCoachIds(int[] coachIds, bool isShowWindow = true)
    {
        // Adds up the conversion value of coaches the player already has, so it can be granted
        // once after the loop.
        double convertDiamond = 0f;

        for (int i = 0; i < coachIds.Length; i++)
        {
            var coachId = coachIds[i];
            var coachType = CoachCfgHelper.GetCoachTypeEnum(coachId);
            if (coachType == CoachTypeEnum.None)
            {
                // Ids with no config (type None) are skipped but are still passed to the window.
                continue;
            }
            if (coachType == CoachTypeEnum.DoubleIncome)
            {
                // If the permanent double-revenue multiple is already active, this coach turns
                // into its convertDiamond value; otherwise the store grants the double-revenue
                // reward.
                if (GameEntity.DataCtrl.StoreData.GetForeverDoubleRevenueMultiple() > 0)
                {
                    convertDiamond += CoachCfgHelper.GetConvertDimaond(coachId);
                }
                else
                {
                    GameEntity.Store.DoForeverDoubleRevenueReward();
                }
            }
            else if (coachType == CoachTypeEnum.QuadrupleIncome)
            {
                // Same rule for the quadruple coach, checked against the diamond-paid revenue
                // multiple.
                if (GameEntity.DataCtrl.StoreData.GetDoubleRevenuePayInDiamondMultiple() > 0)
                {
                    convertDiamond += CoachCfgHelper.GetConvertDimaond(coachId);
                }
                else
                {
                    GameEntity.Store.DoQuadrupleRevenueReward();
                }
            }
            else if (coachType == CoachTypeEnum.Offline)
            {
                // An offline coach already owned turns into its conversion value; otherwise its id
                // is recorded as owned.
                if (GameEntity.DataCtrl.Coach.HaveCoachByCoachId(coachId))
                {
                    convertDiamond += CoachCfgHelper.GetConvertDimaond(coachId);
                }
                else
                {
                    GameEntity.DataCtrl.Coach.AddInHaveCoachIds(coachId);
                }
            }
        }

        if (convertDiamond > 0)
        {
            // The accumulated total is granted as one reward item with reward id 2.
            BaseRewardItem.CreateByRewardId(2, convertDiamond).RewardGet(scale: 1);
        }

        if (isShowWindow)
        {
            GameEntity.UICtrl.OpenWindow<UICoachRewardWindow>((win) =>
            {
                // The window gets the whole input array, including skipped ids.
                win.InitView(coachIds);
            });
        }
        // Fires even when the window is not shown and when every id was skipped.
        GameEntity.EventCtrl.TriggerEvent("Event_Store_PurchaseCoach_Succ");
    }

    /// <summary>
    /// 获取玩家总共增加的离线时间（线下经理）
    /// </summary>
    /// <returns></returns>
    public int GetAddOfflineMinutese()
    {
        // Counts only owned offline coaches, unlike CoachCfgHelper.GetOfflineTimeByOfflineCoach,
        // which adds up all of them.
        int minutes = 0;
        var coachIds = GetHaveCoachIds(CoachTypeEnum.Offline);
        for (int i = 0, cnt = coachIds.Count; i < cnt; i++)
        {
            minutes += CoachCfgHelper.GetCoachAddOfflineMinutese(coachIds[i]);
        }
        return minutes;
    }

    public int GetAddBattleIncomeMinutese()
    {
        // Adds up battle income minutes over owned offline coaches only.
        int minutes = 0;
        var coachIds = GetHaveCoachIds(CoachTypeEnum.Offline);
        for (int i = 0, cnt = coachIds.Count; i < cnt; i++)
        {
            minutes += CoachCfgHelper.GetCoachAddBattleIncomeMinutese(coachIds[i]);
        }
        return minutes;
    }

    /// <summary>
    /// 获取已有的经理Ids,注意不是所有经理
    /// </summary>
    /// <param name="coachType"></param>
    /// <returns></returns>
    public List<int> GetHaveCoachIds(CoachTypeEnum coachType)
    {
        // Filters the owned ids by their config type. An owned id with no config has type None and
        // matches only a None query.
        List<int> haveCoachIds = new List<int>();
        var coachIds = GameEntity.DataCtrl.Coach.GetHaveAllCoachIds();
        for (int i = 0, cnt = coachIds.Count; i < cnt; i++)
        {
            if (CoachCfgHelper.GetCoachTypeEnum(coachIds[i]) == coachType)
            {
                haveCoachIds.Add(coachIds[i]);
            }
        }
        return haveCoachIds;
    }

    public bool IsGetAllCoach()
    {
        // Income coaches count as obtained when their special pack has been bought, and other
        // coaches when their id is owned. An empty config table gives 0 >= 0, which is true.
        var coachCfgs = CoachCfgHelper.GetAllCoachCfgs();
        int count = coachCfgs.Count;
        int haveCount = 0;
        for (int i = 0; i < count; i++)
        {
            var cfg = coachCfgs[i];
            if (cfg.coachType == CoachTypeEnum.DoubleIncome)
            {
                if (GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_forever_double_revenue_1))
                {
                    haveCount++;
                }
            }
            else if (cfg.coachType == CoachTypeEnum.QuadrupleIncome)
            {
                if (GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_quadruple_revenue_1))
                {
                    haveCount++;
                }
            }
            else if (GameEntity.DataCtrl.Coach.HaveCoachByCoachId(cfg.coachId))
            {
                haveCount++;
            }
        }
        return haveCount >= count;
    }

    public bool IsGetAllCoachByCoachType(CoachTypeEnum coachTypeEnum)
    {
        switch (coachTypeEnum)
        {
            case CoachTypeEnum.Offline:
                var offlineCoachCnt = CoachCfgHelper.GetCoachIdsByCoachType(coachTypeEnum).Count;
                return GetOfflineCoachBuyCount() >= offlineCoachCnt;
            case CoachTypeEnum.DoubleIncome:
                return GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_forever_double_revenue_1);
            case CoachTypeEnum.QuadrupleIncome:
                return GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_quadruple_revenue_1);
            default:
                // None and any other type return false.
                return false;
        }
    }

    public int GetOfflineCoachBuyCount()
    {
        // Counts configured offline coaches that the player owns.
        var coachIds = CoachCfgHelper.GetCoachIdsByCoachType(CoachTypeEnum.Offline);
        int count = coachIds.Count;
        int buyCount = 0;
        for (int i = 0; i < count; i++)
        {
            if (GameEntity.DataCtrl.Coach.HaveCoachByCoachId(coachIds[i]))
            {
                buyCount++;
            }
        }
        return buyCount;
    }

    public int GetNotBuyCoachAddOfflineTime()
    {
        // Example: offline coaches at 60, 120 and 180 minutes with only the 120 one owned gives
        // 240.
        var coachIds = CoachCfgHelper.GetCoachIdsByCoachType(CoachTypeEnum.Offline);
        int count = coachIds.Count;
        int time = 0;
        for (int i = 0; i < count; i++)
        {
            if (!GameEntity.DataCtrl.Coach.HaveCoachByCoachId(coachIds[i]))
            {
                time += CoachCfgHelper.GetCoachAddOfflineMinutese(coachIds[i]);
            }
        }
        return time;
    }
}
