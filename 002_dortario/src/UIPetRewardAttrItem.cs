/*
 * Fills one attribute row with the attribute's name, its formatted current value, and a max-value
 * column. The max value is computed from the max-level config, scaled by the given quality.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIPetRewardAttrItem : UIElement
{
    #region 生命周期

    [UIViewBinding]
    private uiUIPetRewardAttrItem ui;

    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {

    }

    #endregion

    public void InitView(BattleAttributeEnum attrEnum, double value, EquipQuality quality)
    {
        // 基础数值部分
        // 属性名
        ui.txtAttrName.SetText(BattleAttributeCfgHelper.GetAttrName(attrEnum) + "：");

        // 属性数值
        ui.txtAttrValue.SetText(BattleAttributeCfgHelper.GetValueStr(attrEnum, value));

        // 附加属性数值
        Data_Pet_LvAttr petMaxLvAttrCfg = PetCfgHelper.GetPetLvAttrCfg(PetCfgHelper.GetPetMaxLevel());
        Data_Pet_QualityAttr petQualityAttrCfg = PetCfgHelper.GetPetQualityAttrCfg(quality);

        if (attrEnum == BattleAttributeEnum.HP)
        {
            // HP and ATK scale the max-level base by the quality percentage. A base of 1000 with a
            // quality HP of 20 gives 1000 × 1.2 = 1200; the 100.0 keeps the division fractional
            // for integer fields.
            ui.txtMaxValue.SetCurrencyCountText(petMaxLvAttrCfg.HP * (1 + petQualityAttrCfg.HP / 100.0));
            return;
        }

        if (attrEnum == BattleAttributeEnum.ATK)
        {
            ui.txtMaxValue.SetCurrencyCountText(petMaxLvAttrCfg.ATK * (1 + petQualityAttrCfg.ATK / 100.0));
            return;
        }

        // Any other attribute adds the two SpeAttrNum values and shows them as a percentage; for
        // example, 5 and 3 give "8%".
        ui.txtMaxValue.SetText(string.Format("{0}%", petMaxLvAttrCfg.SpeAttrNum + petQualityAttrCfg.SpeAttrNum));
    }
}
