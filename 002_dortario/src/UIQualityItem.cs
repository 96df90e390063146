/*
 * Shows one equipment quality label. The InitItem methods look up the quality's config and apply
 * its name, text colour and outline colour. InitItem shows the second star by star count,
 * InitItemWithoutStar hides both stars, and SelectItem toggles the highlight background.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIQualityItem : UIElement
{
    #region 组件

    

    [UIViewBinding]
    private uiUIQualityItem ui;

    #endregion

    #region 变量

    private EquipQuality itemQuality;

    #endregion


    #region 原始方法
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    #endregion

    #region 初始化

    public void InitItem(EquipQuality quality)
    {
        // Stored before the lookup, so it is set even when the config is missing.
        itemQuality = quality;
        Data_EquipQuality info = EquipQualityCfgHelper.GetQualityCfg(quality);
        // With no config, an error is logged and the label keeps whatever it showed before.
        if (info == null)
        {
            Debug.LogError($"无法获取到{quality}的cfg");
            return;
        }

        ui.QualityText_MyText.SetTextID(info.Name);
        ui.QualityText_MyText.SetColor(info.NameColor);
        ui.QualityText_MyText.GetComponent<Text2DOutline>().OutlineColor = info.OutlineColor;

        // Only the second star is toggled, for a star count above 1; StarImg1 keeps its current
        // state.
        ui.StarImg2.SetActive(itemQuality.GetStar() > 1);
    }

    public void InitItemWithoutStar(EquipQuality quality)
    {
        itemQuality = quality;
        Data_EquipQuality info = EquipQualityCfgHelper.GetQualityCfg(quality);
        if (info == null)
        {
            Debug.LogError($"无法获取到{quality}的cfg");
            return;
        }
        ui.QualityText_MyText.SetTextID(info.Name);
        ui.QualityText_MyText.SetColor(info.NameColor);
        ui.QualityText_MyText.GetComponent<Text2DOutline>().OutlineColor = info.OutlineColor;
        ui.StarImg1.SetActive(false);
        ui.StarImg2.SetActive(false);
    }

    public void SelectItem(bool isSelect)
    {
        ui.SelectBg.SetActive(isSelect);
    }
    #endregion
    
}
