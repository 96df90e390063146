/*
 * Shows one gear affix either as a fixed affix, with its description, value and quality color from
 * the blueprint and quality configs, or as a random-blueprint placeholder. The two Init methods
 * switch tranIsRandom and tranNotRandom in opposite directions.
 */
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIGearAffixItem : UIElement
{
    [UIViewBinding]
    private uiUIGearAffixItem ui;

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {

    }

    public void InitGearView(AffixType affixType, double affixValue)
    {
        this.ui.tranIsRandom.SetActive(false);
        this.ui.tranNotRandom.SetActive(true);
        
        var desc = BlueprintCfgHelper.GetAffixDesc(affixType);
        this.ui.txtAffixDesc.SetText(desc);
        // The value is printed as given, with "+" and "%" added. For example, 12.5 shows as
        // "+12.5%".
        this.ui.txtAffixValue.SetText($"+{affixValue}%");

        var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(BlueprintCfgHelper.GetAffixQuality(affixType));
        this.ui.imgAffixQuality.SetColor(qualityCfg.BgColor1);
    }

    public void InitRandomBlueprint()
    {
        this.ui.tranIsRandom.SetActive(true);
        this.ui.tranNotRandom.SetActive(false);
    }
}
