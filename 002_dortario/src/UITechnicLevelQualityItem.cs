/*
 * One row of the quality probability table. Colours and name come from the row's own quality
 * config. The percentages come from the blueprint weight config for the current quality, at the
 * current level and, unless at max level, at the next level. The up arrow shows only when the next
 * level's chance is strictly higher, and the fall arrow is always hidden.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UITechnicLevelQualityItem : UIElement
{
    [UIViewBinding] uiUITechnicLevelQualityItem ui;

    protected override async ETTask OnAwake()
    {
    }
    protected override void OnDestroy()
    {
    }

    public void InitView(EquipQuality currQuality, EquipQuality itemQuality, int currLevel, bool isLevelMax)
    {
        Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(itemQuality);
        Data_Blueprint_QualityWeight weightCfg = BlueprintCfgHelper.GetPrintQualityWeightCfg(currQuality, currLevel);

        ui.Bg1.color = qualityCfg.BgColor1;
        // At max level both backgrounds use the first colour.
        ui.Bg2.color = isLevelMax ? qualityCfg.BgColor1 : qualityCfg.BgColor2;
        ui.Delta.color = qualityCfg.BgColor1;

        ui.QualityName.SetTextID(qualityCfg.Name);

        double currProbability = weightCfg.GetProbabilityByQuality(itemQuality);
        // The probability is a fraction scaled to a percent with two decimals, e.g. 0.125 shows as
        // 12.5%.
        ui.CurrProbability.SetText($"{Math.Round(currProbability * 100, 2)}%");

        ui.NextProbability.gameObject.SetActive(false == isLevelMax);
        if (false == isLevelMax) {
            // Reads the config for the level after currLevel. This is done only when not at max
            // level.
            double nextProbability = BlueprintCfgHelper.GetPrintQualityWeightCfg(currQuality, currLevel + 1).GetProbabilityByQuality(itemQuality);
            ui.NextProbability.SetText($"{Math.Round(nextProbability * 100, 2)}%");
            ui.UpArrow.gameObject.SetActive(currProbability < nextProbability);
        }
        else {
            ui.UpArrow.gameObject.SetActive(false);
        }

        ui.FallOfArrow.gameObject.SetActive(false);
    }

}
