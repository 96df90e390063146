/*
 * Shows one equip slot: an empty background when nothing is dressed at that index, otherwise a
 * nested equipment cell. RefreshUI stores the index and click callback, asks the data service for
 * the dressed id, and creates the nested cell on first use. Clicking reports the slot index rather
 * than the equipment id.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(0)]
public class UITacticalEquipSlotItem : UIWindow
{
    [UIViewBinding]
    private uiUITacticalEquipSlotItem ui;
    
    private UITacticalEquipItem equipItem;
    private int slotIndex;
    private int tacticalId;
    private int currSeletedEquipId = 0;
    private System.Action<int> clickCallBack;
    
    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {
        if (equipItem != null)
        {
            equipItem.Destroy();
        }
    }

    public void RefreshUI(int slotIndex, int currSeletedEquipId, System.Action<int> clickCallBack)
    {
        this.slotIndex = slotIndex;
        this.currSeletedEquipId = currSeletedEquipId;
        this.clickCallBack = clickCallBack;

        var result = GameEntity.DataCtrl.Tactical.TryGetDressedTacticalByIndex(slotIndex, out tacticalId);
        ui.Bg.gameObject.SetActive(!result);
        ui.EquipItem.gameObject.SetActive(result);
        if (!result)
        {
            return;
        }
        
        if (equipItem == null)
        {
            equipItem = new UITacticalEquipItem();
            equipItem.Awake(ui.EquipItem.gameObject);
        }
        
        // Lock state is not refreshed here, so slot cells get no dressed or lock marks redrawn.
        equipItem.RefreshEquipInfo(tacticalId, currSeletedEquipId,true, false,OnBtnClick);
    }

    private void OnBtnClick()
    {
        clickCallBack?.Invoke(slotIndex);
    }
}
