/*
 * Keeps a single general settings row from Init and exposes its values as getters, a few of them
 * derived. Every getter except GetBuyPassExpScale and GetCurrRevenueEvaluate reads that row, so
 * Init must run first. Revenue evaluation works in two ways: the section helpers scale against
 * EvaluateSection, while GetCurrRevenueEvaluate compares a product of revenue and supervisor
 * income against TerrainCfgHelper.GetBestMultiples.
 */
using Dortario.Game;
using System;
using UnityEngine;
using Dortario.PB;

public static class NormalCfgHelper
{
    static Data_Normal normalData;
    /// <summary>
    /// Data and normalData are the same reference; getters use either one.
    /// </summary>
    public static Data_Normal Data => normalData;

    public static int MonsterClickUplimit => Data.MonsterClickRewardUplimit;

    public static void Init(Data_Normal[] datalist)
    {
        // Only element 0 is kept and extra rows are ignored, so an empty array throws here.
        normalData = datalist[0];
    }

    public static double GetDefault1MinuteCoinRevenue()
    {
        return normalData.Default1MinuteCoinRevenue;
    }

    public static int GetPraiseGuideNum()
    {
        return normalData.PraiseGuideNum;
    }

    public static int GetPraiseGuideCD()
    {
        return normalData.PraiseGuideCD;
    }

    public static float GetBuyPassExpScale()
    {
        return 1;
    }

    public static float GetOffLineIncomeTripleRevenueCostDiamond()
    {
        return Data.TripleRevenueCostDiamond;
    }

    public static float[] GetTotalRevenueEvaluateSection()
    {
        return Data.EvaluateSection;
    }

    public static float GetTotalRevenueEvaluateSectionMaxValue()
    {
        // The Good bound at index 2 is the top of the scale.
        return GetTotalRevenueEvaluateValue(TotalRevenueEvaluateEnum.Good);
    }

    public static float GetTotalRevenueEvaluateValue(TotalRevenueEvaluateEnum evaluate)
    {
        switch (evaluate)
        {
            case TotalRevenueEvaluateEnum.Lousy:
                return Data.EvaluateSection[0];
            case TotalRevenueEvaluateEnum.Normal:
                return Data.EvaluateSection[1];
            case TotalRevenueEvaluateEnum.Good:
                return Data.EvaluateSection[2];
        }

        return 0f;
    }

    /// <summary>
    /// Returns the share of the whole scale that each band covers. With sections 20, 50 and 100,
    /// Lousy is 0.2, Normal 0.3 and Good 0.5, which add up to 1.
    /// </summary>
    public static float GetTotalRevenueSectionPercentByEvaluate(TotalRevenueEvaluateEnum evaluate)
    {
        switch (evaluate)
        {
            case TotalRevenueEvaluateEnum.Lousy:
                return Data.EvaluateSection[0]/Data.EvaluateSection[2];
            case TotalRevenueEvaluateEnum.Normal:
                return (Data.EvaluateSection[1] - Data.EvaluateSection[0])/ Data.EvaluateSection[2];
            case TotalRevenueEvaluateEnum.Good:
                return (Data.EvaluateSection[2] - Data.EvaluateSection[1])/ Data.EvaluateSection[2];
        }
        return 0;
    }

    public static double GetCurrTotalRevenueSectionPercent()
    {
        // Revenue without terrain upgrades divided by the Good bound, clamped to 0..1, so 150
        // against 100 reports 1.
        var curValue = GameEntity.TotalRevenue.GetTotalRevenueNotContainTerrainUpgrade()/GetTotalRevenueEvaluateSectionMaxValue();
        return Math.Clamp(curValue,0,1);
    }

    public static TotalRevenueEvaluateEnum GetCurrRevenueEvaluate()
    {
        double lowestSupervisorIncome = GameEntity.Supervisor.GetCurrentSceneLowestSupervisorIncome();//当前场景最低员工的营收

        // Income below 1 is raised to 1 so it cannot shrink the product. Revenue 2 with income 0.5
        // gives 2 × 1 × 100 = 200, which is Normal when the multiples are 100 and 300.
        double valueRes = GameEntity.TotalRevenue.GetTotalRevenueNotContainTerrainUpgrade()* Math.Max(lowestSupervisorIncome,1)*100;
        double[] TotalRevenueEvaluateSection = TerrainCfgHelper.GetBestMultiples();
        if (valueRes < TotalRevenueEvaluateSection[0])
        {
            return TotalRevenueEvaluateEnum.Lousy;
        }
        else if (valueRes < TotalRevenueEvaluateSection[1])
        {
            return TotalRevenueEvaluateEnum.Normal;
        }
        return TotalRevenueEvaluateEnum.Good;
    }

    public static int GetTotalRevenueChestId()
    {
        return Data.TotalRevenueChestId;
    }

    public static int GetTotalRevenueChestAddRevenuePercent()
    {
        return Data.TotalRevenueChestAddRevenuePercent;
    }

    public static float GetDoubleRevenuePayInDiamondDurationMinutes()
    {
        return Data.DoubleRevenuePayInDiamondDuration;
    }

    public static float GetBPVipDiscount(BattlePassVIPEnum e)
    {
        if(e == BattlePassVIPEnum.LowVip)
        {
            return Data.BPLowVIPDiscount;
        }    
        else if(e == BattlePassVIPEnum.HighVip)
        {
            return Data.BPHighVIPDiscount;
        }
        // -1 marks a VIP value with no configured discount.
        return -1;
    }

    public static Color GetDeviceRankColor(int rankLvl)
    {
        // rankLvl indexes DeviceRankColors directly, so it must lie within the array.
        return ColorUtils.HexToColor(Data.DeviceRankColors[rankLvl]);
    }

    public static double GetMonsterDeathReward()
    {
        // The configured rate is scaled by 100 before it is returned.
        return Data.MonsterDeathRewardRate * 100f;
    }

    public static CameraArgs GetBattleFieldCameraArgs()
    {
        // Min and max size are equal and each clamp range is a single point, so the battle camera
        // stays fixed at the configured position and size.
        return new CameraArgs()
        {
            DefaultPos = Data.BattleCameraPos,
            DefaultSize = Data.BattleCameraSize,
            MinSize = Data.BattleCameraSize,
            MaxSize = Data.BattleCameraSize,
            ClampX = new Vector2(Data.BattleCameraPos.x, Data.BattleCameraPos.x),
            ClampY = new Vector2(Data.BattleCameraPos.y, Data.BattleCameraPos.y)
        };
    }

    public static int EmailRewardConvertCount => Data.EmailRewardConvertCount;

    public static double UpgradePropDiamondPrice => Data.UpgradePropDiamondPrice;

    public static int GetInvestorDiamond => Data.InvestorDiamond;

    public static int GetRedeemCodeReqInterval => Data.RedeemCodeReqInterval;

    public static float GetElevatorDeviceSpeed => Data.ElevatorDeviceSpeed;
}
