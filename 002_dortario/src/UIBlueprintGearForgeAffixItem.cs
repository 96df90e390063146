/*
 * Fills one row of the forged gear's affix list in one of two ways. An affix row is coloured by
 * the affix's own quality, and its value comes from the gear quality. The income row shows the
 * gear's income bonus, with an arrow when that beats the equipped gear. A missing config returns
 * early and leaves the row as it was.
 */
using System;
using ET;
using Dortario.Framework;

using Dortario.PB;

using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintGearForgeAffixItem:UIElement
{

	[UIViewBinding] private uiUIBlueprintGearForgeAffixItem ui;

	protected override async ETTask OnAwake()
	{

	}

	protected override void OnDestroy()
	{
	}

	
    public void InitView(EquipQuality gearQuality, AffixType affixType)
    {
        var affixCfg = BlueprintCfgHelper.GetAffixCfg(affixType); //通过词条枚举获取词条属性
        if (affixCfg == null)
        {
            return;
        }
        var affixQualityCfg = EquipQualityCfgHelper.GetQualityCfg(affixCfg.Quality); //获取词条稀有度对应的配置
        // The value depends on the gear quality and the affix type together, so one affix shows
        // different numbers on gear of different quality.
        var itemAddCfg =  BlueprintCfgHelper.GetAffixAttrCfg(gearQuality, affixType); //获取装备所属稀有度 与属性类型 对应的数值配置
        if (affixQualityCfg == null || affixCfg == null || itemAddCfg==null)
        {
            return;
        }
        ui.Bg.color = affixQualityCfg.BgColor1;
        ui.Desc.SetTextID(affixCfg.Desc);
        // Rounded to two decimals: an addition of 3.456 shows as "+3.46%".
        ui.Value.SetText($"+{Math.Round(itemAddCfg.Addition,2)}%");
        // Affix rows always hide the arrow; only the income row can show it.
        ui.Arrow.gameObject.SetActive(false);
    }

    public void InitView(GearInfo gearInfo)
    {
        var gearQualityCfg = EquipQualityCfgHelper.GetQualityCfg(gearInfo.Quality);
        if (gearQualityCfg == null)
        {
            return;
        }
        ui.Bg.color = gearQualityCfg.BgColor1;
        ui.Desc.SetTextID("UIBlueprintRankPromotionWindow_3");
        ui.Value.SetText("+"+UnitUtils.ConvertCurrencyFormatDynamic(gearInfo.IncomeAdditionPercent)+"%");
        var isHigerIncome = BlueprintCfgHelper.IsGearIncomeHigherThanDressed(gearInfo);
        ui.Arrow.gameObject.SetActive(isHigerIncome);
    }
}
