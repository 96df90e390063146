/*
 * Shows the row of dressed equipment slots. On first awake one UITacticalEquipSlotItem is built
 * for each child of the bound Slots transform. RefreshUI passes each slot its list index and the
 * top selection. A slot click looks up the tactical dressed at that index and broadcasts it as the
 * top selection change, which the window handles.
 */
using Dortario.Framework;
using ET;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITacticalDressedEquipsItem : UIElement
{
    /// <summary>
    /// UI绑定组件预制体
    /// </summary>
    [UIViewBinding]
    private uiUITacticalDressedEquipsItem ui = null;

    private List<UITacticalEquipSlotItem> slotList = new List<UITacticalEquipSlotItem>();

    private int newSeletedEquipId = 0;
    private int selfSelectEquipId = 0;

    protected override async ETTask OnAwake()
    {
        // Slots are built only once; a second OnAwake finds the list filled and skips Init.
        if (slotList.Count == 0)
        {
            Init();
        }
    }

    protected override void OnDestroy()
    {
        for (int i = 0; i < slotList.Count; i++)
        {
            slotList[i].Destroy();
        }
    }

    private void Init()
    {
        for (int i = 0; i < ui.Slots.childCount; i++)
        {
            Transform childNode = ui.Slots.GetChild(i);
            var item = new UITacticalEquipSlotItem();
            item.Awake(childNode.gameObject);
            slotList.Add(item);
        }
    }

    public void RefreshUI(int newSeletedEquipId, int selfSelectEquipId)
    {
        this.newSeletedEquipId = newSeletedEquipId;
        this.selfSelectEquipId = selfSelectEquipId;
        ui.Slots.gameObject.SetActive(true);
        for (int i = 0; i < slotList.Count; i++)
        {
            // The list index is the slot index, so slot numbering follows the child order under
            // Slots.
            slotList[i].RefreshUI(i, selfSelectEquipId, OnSlotClick);
        }
    }

    public void OnSlotClick(int slotIndex)
    {
        // The bool result of the lookup is not checked, so the event is raised whether or not a
        // tactical is dressed at that index.
        GameEntity.DataCtrl.Tactical.TryGetDressedTacticalByIndex(slotIndex, out int tacticalId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Tactical_TopEquip_Select_Change", tacticalId));
    }

}
