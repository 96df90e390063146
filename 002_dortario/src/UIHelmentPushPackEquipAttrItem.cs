/*
 * Displays one equipment attribute row: RefreshUI uses the attribute name with a full-width colon
 * appended as a text id, writes the formatted value, and shows the arrow only when asked.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIHelmentPushPackEquipAttrItem : UIElement
{
    [UIViewBinding]
    private uiUIHelmentPushPackEquipAttrItem ui;
    
    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshUI(BattleAttributeEnum attrType, double value, bool isShowArrow)
    {
        ui.Name.SetTextID($"{BattleAttributeCfgHelper.GetAttrName(attrType)}：");
        ui.Value.SetText(BattleAttributeCfgHelper.GetValueStr(attrType, value));
        ui.Arrow.gameObject.SetActive(isShowArrow);
    }
}
