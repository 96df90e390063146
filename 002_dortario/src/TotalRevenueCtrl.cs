/*
 * Combines income multipliers from terrain, store, ad rewards, blueprints, equipped gear and the
 * return-reward event into one total revenue multiplier. A zero factor is treated as 1, so a
 * source that gives nothing does not zero the product.
 */
using Dortario.PB;
using Dortario.Framework;
using UnityEngine;
using TimeUtils = Dortario.Framework.TimeUtils;

public class TotalRevenueCtrl : BaseCtrl
{
    /// <summary>
    /// 总收入百分比增益
    /// </summary>
    /// <returns></returns>
    public double GetTotalRevenuePercent()
    {
        float terrainUpgradeValue = GameEntity.DataCtrl.TerrainData.GetAllIncomeMultiplierParamsByIdAtCurrentTerrain(GameEntity.DataCtrl.TerrainData.CurrentScene);
        // A zero terrain multiplier counts as 1. For example, a terrain value of 2 times a
        // non-terrain product of 1.98 gives 3.96.
        terrainUpgradeValue = terrainUpgradeValue == 0 ? 1f : terrainUpgradeValue;

        double totalRevenueNotContainTerrainUpgrade = GetTotalRevenueNotContainTerrainUpgrade();
        totalRevenueNotContainTerrainUpgrade = totalRevenueNotContainTerrainUpgrade == 0 ? 1f : totalRevenueNotContainTerrainUpgrade;
        return terrainUpgradeValue * totalRevenueNotContainTerrainUpgrade;
    }

    public double GetTotalRevenueNotContainTerrainUpgrade()
    {
        //0档位
        double baseRatio = 1d;
        //商城buff
        double storeRatio = GameEntity.DataCtrl.StoreData.GetRevenueMultiple();
        //1档位
        double ratio1 = baseRatio + (storeRatio - 1);
        //钞能力
        double adRatio = GameEntity.DataCtrl.ADReward.GetRevenueMultiple();
        //2档位
        double ratio2 = ratio1 + adRatio;
        // A zero ad multiplier becomes 1 only after ratio2 has been summed, so it cannot zero the
        // product. For example, store 1.5, ad 0, blueprint 0.2, gear 0.1 and the event closed give
        // 1.5*1*1.2*1.1*1 = 1.98.
        adRatio = adRatio == 0 ? 1f : adRatio;
        //蓝图百分比
        double blueprintPercent = BlueprintCfgHelper.GetCurrShopRankIncomePercentAddtion();
        //3档位
        double ratio3 = ratio2 + blueprintPercent;
        //装备等级加成
        double dressGearRatio = BlueprintCfgHelper.GetDressedGearIncomeAddition();
        //4档位
        double ratio4 = ratio3 + dressGearRatio;
        //限时活动
        double _returnRewardRatio = GameEntity.ReturnRewardCtrl.IsOpen ? 2 : 1;
        //5档位
        double ratio5 = ratio4 + _returnRewardRatio;
        if (ratio5 == 1f)
        {
            return 0f;
        }

        return storeRatio * adRatio * (blueprintPercent + 1) * (dressGearRatio + 1) * _returnRewardRatio;
    }
}
