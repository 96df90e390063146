/*
 * Shows one attribute line as 'name:' followed by its formatted value, then resizes its background
 * to fit.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIDressedEquipAttrItem : UIElement
{
    [UIViewBinding] private uiUIDressedEquipAttrItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
    
    public void UpdateAttrInfo(BattleAttributeEnum attrEnum, double value)
    {
        // If the attribute has no config, the item's text is left as it was.
        if (BattleAttributeCfgHelper.GetAttrCfg(attrEnum) == null)
        {
            return;
        }

       ui.AttrName_MyText .SetText(BattleAttributeCfgHelper.GetAttrName(attrEnum)+":");
       ui.AttrValue.SetText(BattleAttributeCfgHelper.GetValueStr(attrEnum,value));
       
       // The name's size fitter is rebuilt before the background, so the background layout
       // measures the new text width in the same frame.
       LayoutRebuilder.ForceRebuildLayoutImmediate(ui.AttrName_ContentSizeFitter.transform as RectTransform);
       LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bg_Image.rectTransform);
    }
}
