/*
 * Displays one blueprint entry and opens its detail window on click. InitView stores the id and
 * sets the quality background, quality frame and icon sprites from config, then tints the icon
 * according to the blueprint type. The click handler opens UIGearDetailWindow and fills it from
 * the stored id, so InitView must have run first.
 */
using ET;
using Dortario.PB;
using Dortario.Framework;
using UnityEngine;

public class UIBlueprintBoxDetailItem : UIElement
{
    [UIViewBinding] private uiUIBlueprintBoxDetailItem ui;
    
    private int m_blueprintId;

    protected override async ETTask OnAwake()
    {
       ui.btnShowInfo.AddListener(onClickShowInfo);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int blueprintId)
    {
        m_blueprintId = blueprintId;
        EquipQuality printQuality = BlueprintCfgHelper.GetPrintCfg(blueprintId).Quality;
        string bgPath = EquipQualityCfgHelper.GetQualityBgPath(printQuality);
        string qualityIconPath = BlueprintCfgHelper.GetPrintBgPath(printQuality);
        ui.imgQualityBg.SetSpritePath(bgPath);
        ui.imgBlueprintQuality.SetSpritePath(qualityIconPath);
        string path = BlueprintCfgHelper.GetPrintIconPath(blueprintId);
        ui.imgIcon.SetSpritePath(path);
        BlueprintType blueprintType = BlueprintCfgHelper.GetPrintType(blueprintId);
        // Directional icons are reset to white and Cannon icons take their configured colour. Any
        // other type keeps whatever colour was last set on the image.
        if (blueprintType == BlueprintType.Directional)
        {
            ui.imgIcon.SetColor(Color.white);
        }
        else if (blueprintType == BlueprintType.Cannon)
        {
            Color color = BlueprintCfgHelper.GetPrintIconColor(blueprintId);
            ui.imgIcon.SetColor(color);
        }
    }

    private void onClickShowInfo()
    {
        // The callback reads m_blueprintId when it runs, so it uses the id from the latest
        // InitView call.
        GameEntity.UICtrl.OpenWindow<UIGearDetailWindow>(win =>
        {
            var printInfo = BlueprintCfgHelper.GetPrintInfoById(m_blueprintId);
            win.InitView(printInfo);
        });
    }
}
