/*
 * Displays one equipment quality's drop chance at the current rank and, when it differs, at the
 * next rank. Awake builds the star strip, which Destroy releases. RefreshUI looks up the loot
 * weight configs, tints the row with the quality colours and writes both rates as percentages. It
 * shows the next-rank part only when the ranks differ, then forces the layout to rebuild.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UICommonEquipDropRateItem : UIElement
{
    [UIViewBinding]
    private uiUICommonEquipDropRateItem ui;

    private UIStarsItem starsItem;
    protected override async ETTask OnAwake()
    {
        starsItem = new UIStarsItem();
        await starsItem.Awake(ui.UIStarsItem.gameObject, null);
    }

    protected override void OnDestroy()
    {
        starsItem.Destroy();
    }

    public void RefreshUI(EquipQuality quality, int currRank, int nextRank)
    {
        var currWeightCfg = LootCfgHelper.GetQualityWeightCfg(currRank);
        // Reuse the current config when both ranks match, so the second lookup happens only on a
        // real change.
        var nextWeightCfg = currWeightCfg;
        if (currRank != nextRank)
        {
            nextWeightCfg = LootCfgHelper.GetQualityWeightCfg(nextRank);
        }

        var cfg = EquipQualityCfgHelper.GetQualityCfg(quality);

        ui.Bg.SetColor(cfg.BgColor1);
        ui.Right.SetColor(cfg.BgColor2);
        ui.Arrow.SetColor(cfg.BgColor1);

        starsItem.SetStar(quality);

        var currSingleRate = currWeightCfg.GetProbabilityByQuality(quality);
        var nextSingleRate = nextWeightCfg.GetProbabilityByQuality(quality);

        // Probabilities are fractions; for example 0.05678 becomes 5.678, rounds to 5.68 and is
        // shown as "5.68%".
        ui.CurrRate.SetText($"{Math.Round(currSingleRate * 100, 2)}%");
        ui.NextRate.SetText($"{Math.Round(nextSingleRate * 100, 2)}%");

        ui.Right.gameObject.SetActive(currRank != nextRank);
        
        // Rebuild now so the horizontal layout resizes to the new texts and to Right being
        // toggled, instead of waiting a frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content.transform as RectTransform);
    }
}
