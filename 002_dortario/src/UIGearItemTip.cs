/*
 * Small tooltip naming the device linked to a blueprint slot. InitView stores the slot and the
 * anchor position, maps the slot to a device table id and that id to a name, then places the
 * bubble at the anchor. The auto closer added in Awake registers the tip under the Tip group.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Text = TMPro.TextMeshProUGUI;


[UIWindowConfigBinding((int)UIWindowEnum.WindowID_Gear_ItemTip)]
public class UIGearItemTip : UIWindow
{
    [UIViewBinding] private uiUIGearItemTip ui;

    private int m_SlotId;
    private Vector3 m_GearItemPos;

    protected override async ETTask OnAwake()
    {
        ui.gameObject.AddComponent<WindowAutoCloser>().Init(UIGroupEnum.Tip, this);
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(int slotId, Vector3 pos)
    {
        m_SlotId = slotId;
        m_GearItemPos = pos;
        UpdateUI();
        ui.bg.transform.position = pos;
        // The bubble first snaps to the given world position, then moves up 160 local units, so it
        // appears above the tapped item instead of covering it.
        ui.bg.transform.AddLocalPositionY(160f);
    }

    private void UpdateUI()
    {
        string deviceName = DeviceCfgHelper.GetDeviceTableNameByDeviceTableId(BlueprintCfgHelper.GetDeviceTableIdBySlotId(m_SlotId));
        ui.message.SetTextID(deviceName);
    }
}
