/*
 * Fills one row of the disassembly detail list for a gear quality. The name and colors come from
 * the quality config, and the reward counts come from the gear-quality config: the Above100 counts
 * when isHighLevel is set, and the Below100 counts otherwise.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIDisassemblyDetailItem : UIElement
{
    [UIViewBinding] private uiUIDisassemblyDetailItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(EquipQuality quality, bool isHighLevel)
    {
        Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(quality);
        Data_Gear_Quality equipGearQuality = BlueprintCfgHelper.GetGearQualityCfg(quality);
        ui.QualityName.SetTextID(qualityCfg.Name);
        ui.Background.color = qualityCfg.BgColor1;
        ui.QualityName.color = qualityCfg.NameColor;
        ui.QualityName.GetComponent<Text2DOutline>().OutlineColor = qualityCfg.OutlineColor;
        // Each icon is hidden when its count is 0, but the count text is still written. For
        // example, PointCountAbove100 = 3 shows the icon and 'x3'.
        if (isHighLevel)
        {
            ui.PointIcon.SetActive(equipGearQuality.PointCountAbove100 != 0);
            ui.PointCount.SetText($"x{equipGearQuality.PointCountAbove100}");
            ui.StoneIcon.SetActive(equipGearQuality.DivineStoneCountAbove100 != 0);
            ui.DivineStoneCount.SetText($"x{equipGearQuality.DivineStoneCountAbove100}");
        }
        else
        {
            ui.PointIcon.SetActive(equipGearQuality.PointCountBelow100 != 0);
            ui.PointCount.SetText($"x{equipGearQuality.PointCountBelow100}");
            ui.StoneIcon.SetActive(false); //高等等阶才有
        }
    }
}
