/*
 * Shows the drop chance of one equipment quality at the current rank and at the next rank, colored
 * by that quality's config.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIEquipDropRateItem: UIElement
{
    
    #region 声明
    [UIViewBinding]
    private uiUIEquipDropRateItem ui;
    
    #endregion
    
    #region 生命周期
    protected override async ETTask OnAwake()
    {
        
    }
    
    protected override void OnDestroy()
    {
   
    }
    #endregion

    #region 初始化
    public void RefreshUI(EquipQuality quality,int currRank,int nextRank)
    {
        Data_Loot_QualityWeight currRankCfg = LootCfgHelper.GetQualityWeightCfg(currRank);
        Data_Loot_QualityWeight nextRankCfg = LootCfgHelper.GetQualityWeightCfg(nextRank);
        Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(quality);
        ui.Left.SetColor(qualityCfg.BgColor1);
        ui.Right.SetColor(qualityCfg.BgColor2);
        ui.Arrow.SetColor(qualityCfg.BgColor1);
        ui.Start2.SetActive(qualityCfg.StarNum==2);
        float currProbability = currRankCfg.GetProbabilityByQuality(quality);
        float nextProbablity = nextRankCfg.GetProbabilityByQuality(quality);
        // Probabilities are stored as fractions. For example, 0.125 becomes 12.5 after scaling,
        // rounds to two decimals and displays as 12.5%.
        ui.CurrRate.SetText($"{Math.Round(currProbability*100,2)}%");
        ui.NextRate.SetText($"{Math.Round(nextProbablity * 100,2)}%");
        
        // When the two ranks are equal, only the current rate is shown.
        ui.Right.gameObject.SetActive(currRank!=nextRank);

        // Rebuilds the layout at once so the row resizes right after Right is shown or hidden.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content.transform as RectTransform);
    }
    
    #endregion
}
