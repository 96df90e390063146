/*
 * Wraps the saved CumulativePayData record with typed accessors and the operations the controller
 * uses: adding to the total, recording claimed reward IDs, clearing everything for a new season,
 * and merging the server total. CumulativePayEventCenter feeds purchases in: it handles the
 * purchase-success event, keeps only cash purchases, looks up the product's local price and passes
 * it to GameEntity.CumulativePay.AddPay.
 */
using System;
using System.Linq;
using Dortario.PB;
using ET;
using Google.Protobuf.WellKnownTypes;
using Dortario.Framework;
using UnityEngine;

public class CumulativePayDataService
{
    private CumulativePayData data;

    public CumulativePayDataService(CumulativePayData data)
    {
        this.data = data;
    }

    /// <summary>
    /// 当前赛季ID
    /// </summary>
    public int CurSeasonId
    {
        get => data.CurSeasonId;
        set => data.CurSeasonId = value;
    }
    /// <summary>
    /// 当前活动ID
    /// </summary>
    public int CurActivityId
    {
        get => data.CurActivityId;
        set => data.CurActivityId = value;
    }

    /// <summary>
    /// 每日钻石是否已领取
    /// </summary>
    public bool IsClaimedTodayDiamond
    {
        get => data.IsClaimedTodayDiamond;
        set => data.IsClaimedTodayDiamond = value;
    }
    /// <summary>
    /// 活动结束后，是否有奖励可领取
    /// </summary>
    public bool IsAnyRewardCanGetAfterActivity
    {
        get => data.IsAnyRewardCanGetAfterActivity;
        set => data.IsAnyRewardCanGetAfterActivity = value;
    }

    /// <summary>
    /// 活动状态
    /// </summary>
    public CumulativePayActivityState State => (CumulativePayActivityState)data.State;

    public void SetState(CumulativePayActivityState state)
    {
        data.State = (int)state;
    }

    /// <summary>
    /// 累充积分
    /// </summary>
    public double CumulativePay
    {
        get => data.CumulativePay;
    }

    /// <summary>
    /// 刷新累充积分（从服务器）
    /// </summary>
    /// <returns></returns>
    public async ETTask<bool> RefreshCumulativePayAsync()
    {
        // Needs both server IDs positive. ServerActivityId stays -1 when ExtData was missing or
        // could not be parsed, and then no request is sent.
        if(GameEntity.CumulativePay.ServerSeasonId<=0||GameEntity.CumulativePay.ServerActivityId<=0)
        {
            return false;
        }
        var(ret, respose, _)= await GameEntity.WebRequest.RequestGetCumulativePay(RankIdEnum.CumulativePay, GameEntity.CumulativePay.ServerSeasonId, GameEntity.CumulativePay.ServerActivityId);
        if (!ret || respose==null)
        {
            return false;
        }
        // Keeps the larger value, so a lagging server never lowers the local total. Example: local
        // 30 and server 25 returns false and stays 30; server 40 sets 40 and returns true.
        var pay = Math.Max(respose.Score, data.CumulativePay);
        if(pay<= data.CumulativePay)
        {
            return false;
        }
        data.CumulativePay = pay;
        return true;
    }

    /// <summary>
    /// 增加累充积分
    /// </summary>
    /// <param name="pay"></param>
    public void AddCumulativePay(double pay)
    {
        data.CumulativePay += pay;
    }

    /// <summary>
    /// 领取奖励的状态数据更新
    /// </summary>
    /// <param name="rewardID"></param>
    public void ClaimReward(int rewardID)
    {
        // IsRewardClaimed reads this list, and ClearCumulativePayData empties it.
        data.RewardClaimedIDs.Add(rewardID);
    }

    /// <summary>
    /// 奖励是否已领取
    /// </summary>
    /// <param name="rewardID"></param>
    /// <returns></returns>
    public bool IsRewardClaimed(int rewardID)
    {
        return data.RewardClaimedIDs.Contains(rewardID);
    }

    /// <summary>
    /// 清空累充数据，活动周期性更新时用
    /// </summary>
    public void ClearCumulativePayData()
    {
        // Clears the per-season values. The season, activity IDs and State are left for
        // UpdateDataInfo and SetState to overwrite.
        data.CumulativePay = 0;
        data.IsClaimedTodayDiamond = false;
        data.RewardClaimedIDs.Clear();
        data.IsAnyRewardCanGetAfterActivity= false;
    }
}

public class CumulativePayEventCenter : MonoEventBinder
{
    #region 事件
    [EventBinding("Event_On_PurchaseSuccessGetReward")]
    public void OnPurchaseSuccessGetReward(BaseEventArgs args)
    {
        // Expects pay tag and price kind as EventArgsTwo<string, StorePriceEnum>; any other shape
        // is logged and ignored.
        if ((args as EventArgsTwo<string, StorePriceEnum>) is not { } eventArgs)
        {
            Debug.LogError("OnPurchaseSuccessGetReward：参数错误！！");
            return;
        }
        var payTag = eventArgs.param1;
        var price = eventArgs.param2;

        if (price != StorePriceEnum.Cash)
        {
            return;
        }

        var product = StoreCfgHelper.GetProductEnumByPaytag(payTag);
        // The amount added is the local price number from IAP, in whatever units
        // GetLocalPriceNumber returns.
        double localPrice = GameEntity.IAPCtrl.GetLocalPriceNumber(product);

        GameEntity.CumulativePay.AddPay(localPrice);

    }
    #endregion
}
