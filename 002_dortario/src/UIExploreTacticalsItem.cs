/*
 * Shows the four equipped tactical slots on the explore screen, with a lock overlay, a red dot and
 * a click that opens the tactical equip window. Each slot is a UIMiniTacticalItem bound to a child
 * of TacticalGroup and stored by its slot index. A dressed-change event refreshes only the slot
 * named in its argument. Ticket and draw-count events refresh the red dot, and system unlock
 * toggles the lock node.
 */
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIExploreTacticalsItem : UIElement
{
    [UIViewBinding]
    private uiUIExploreTacticalsItem ui;
    /// <summary>
    /// Keyed by slot index 0 to 3; these items are owned here and destroyed in OnDestroy.
    /// </summary>
    private Dictionary<int, UIMiniTacticalItem> tacItems = new Dictionary<int, UIMiniTacticalItem>();
    private bool isSysUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Tactical);

    protected override async ETTask OnAwake() {
        ui.Btn.AddListener(OnClick);
        InitTacItems();
        UpdateUI();
    }

    protected override void OnDestroy() {
        foreach (var item in tacItems.Values) {
            item.Destroy();
        }
        tacItems.Clear();
    }

    private void InitTacItems() {
        // The fixed count of four requires TacticalGroup to have at least four children, with
        // child i serving slot i.
        for (int i = 0; i < 4; i++) {
            int index = i;
            var item = new UIMiniTacticalItem();
            // Awake is not awaited, so InitView runs immediately after it is started.
            item.Awake(ui.TacticalGroup.transform.GetChild(i).gameObject).Coroutine();
            item.InitView(index);
            tacItems.Add(index, item);
        }
    }

    private void UpdateUI() {
        UpdateMiniItems();
        UpdateUnlockNode();
        UpdateRedDot();
    }

    private void UpdateUnlockNode() {
        ui.LockNode.SetActive(!isSysUnlock);
    }

    private void UpdateRedDot() {
        // The red dot is lit when the system is unlocked and the backpack holds at least the
        // ticket count needed for a ten-draw.
        var active = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Tactical) && GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.TacticalTicket, TacticalCfgHelper.Const.TickNeedDraw10);
        ui.imgRedDot.SetActive(active);
    }

    private void UpdateMiniItems() {
        foreach (int index in tacItems.Keys) {
            UpdateMiniItemByIndex(index);
        }
    }

    private void UpdateMiniItemByIndex(int index) {
        var item = GetMiniTacticalItemByIndex(index);
        if (item == null) {
            return;
        }

        item.UpdateUI();
    }

    private UIMiniTacticalItem GetMiniTacticalItemByIndex(int index) {
        if (tacItems.ContainsKey(index)) {
            return tacItems[index];
        }
        else {
            // An index that was never initialized, for example 4 from an event, logs an error and
            // returns null, so the caller skips that index.
            Debug.LogError($"Index为{index}的UIMiniTacticalItem未初始化");
            return null;
        }
    }

    private void OnClick() {
        if (isSysUnlock) {
            GameEntity.UICtrl.OpenWindow<UITacticalEquipWindow>();
        }
        else {
            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Tactical);
        }
    }

    [EventBinding("Tactical_DressedChange")]
    private void OnTacticalDataChange(BaseEventArgs args) {
        // Only EventArgsOne<int> carries the slot index; any other argument type is ignored and no
        // slot is refreshed.
        var eventArgs = args as EventArgsOne<int>;
        if (eventArgs != null) {
            int onIndex = eventArgs.param1;
            UpdateMiniItemByIndex(onIndex);
        }
    }

    [EventBinding("Tactical_Guarantee_DrawCountChange")]
    [EventBinding("Event_TacticalEquipTicket_Change")]
    private void OnRedDotShouldUpdate(BaseEventArgs args) {
        UpdateRedDot();
    }

    [SystemStatusEventBinding(SystemIDEnum.Tactical)]
    private void OnSystemUnlock(BaseEventArgs args) {
        // Only the lock node changes; the mini items and red dot are not refreshed here.
        UpdateUnlockNode();
    }
}
