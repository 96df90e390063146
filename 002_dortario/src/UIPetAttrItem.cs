/*
 * A window-configured row that displays one battle attribute: its configured name followed by a
 * full-width colon, and its value formatted for that attribute type by RefreshAttrInfo.
 */
using Dortario.Framework;
using ET;
using Dortario.PB;

/// <summary> 宠物属性显示item </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIPetAttrItem)]
public class UIPetAttrItem : UIWindow
{
    [UIViewBinding] private uiUIPetAttrItem ui;
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshAttrInfo(BattleAttributeEnum attrType, double value)
    {
        ui.AttrName.SetText($"{BattleAttributeCfgHelper.GetAttrName(attrType)}：");
        ui.Value.SetText(BattleAttributeCfgHelper.GetValueStr(attrType, value));
    }
}
