/*
 * Shows the supervisor inventory: counts of the two upgrade props, summed attack and health from
 * all supervisors, and three card sections fed by GameEntity.Supervisor.GetSupervisorSlotDataList.
 * Refresh stores the three data lists first, updates props and totals, then awaits the sections
 * one after another. Each section keeps its own pool of UISupervisorInventorySlot elements. A pool
 * grows as needed and is reused across refreshes, with spare cards deactivated rather than
 * destroyed. Supervisor data events rerun the whole Refresh while the window is open, and prop
 * events redo only the prop counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding(279)]
public class UISupervisorInventoryWindow : UIWindow
{
    [UIViewBinding]
    private uiUISupervisorInventoryWindow ui;

    /// <summary>
    /// Slot pools, one per section. Index i in a pool shows index i of the matching data list, and
    /// pools only grow until OnDestroy.
    /// </summary>
    private List<UISupervisorInventorySlot> collectedSlotList = new List<UISupervisorInventorySlot>();
    private List<UISupervisorInventorySlot> unCollectedSlotList = new List<UISupervisorInventorySlot>();
    private List<UISupervisorInventorySlot> lockedSlotList = new List<UISupervisorInventorySlot>();

    /// <summary>
    /// Data lists from the latest Refresh, kept so RefreshSlot works on one snapshot across its
    /// awaits.
    /// </summary>
    private List<SupervisorSlotData> collectedList;
    private List<SupervisorSlotData> unCollectedList;
    private List<SupervisorSlotData> lockedList;

    protected override async ETTask OnAwake()
    {
        // A pool is recreated only if it was set to null; the field initializers normally make
        // these checks no-ops.
        if (collectedSlotList == null)
        {
            collectedSlotList = new List<UISupervisorInventorySlot>();
        }
        if (unCollectedSlotList == null)
        {
            unCollectedSlotList = new List<UISupervisorInventorySlot>();
        }
        if (lockedSlotList == null)
        {
            lockedSlotList = new List<UISupervisorInventorySlot>();
        }

        ui.CommonProp.AddListener(OnCommonPropClick);
        ui.SuperProp.AddListener(OnSuperPropClick);
        ui.GetMoreBtn.AddListener(OnGetMoreClick);
        ui.InfoBtn.AddListener(OnInfoBtnClick);
    }

    protected override void OnDestroy()
    {
        // Each pooled card is destroyed before its list is cleared, and that includes deactivated
        // spares.
        collectedSlotList.ForEach(item => { item.Destroy(); });
        collectedSlotList.Clear();
        unCollectedSlotList.ForEach(item => { item.Destroy(); });
        unCollectedSlotList.Clear();
        lockedSlotList.ForEach(item => { item.Destroy(); });
        lockedSlotList.Clear();
        ui.CommonProp.RemoveListener(OnCommonPropClick);
        ui.SuperProp.RemoveListener(OnSuperPropClick);
        ui.GetMoreBtn.RemoveListener(OnGetMoreClick);
        ui.InfoBtn.RemoveListener(OnInfoBtnClick);
    }

    public async ETTask Refresh()
    {
        // All three sections come back as one tuple, so every section is built from the same data.
        var(collected, unCollected, locked) = GameEntity.Supervisor.GetSupervisorSlotDataList();
        collectedList = collected;
        unCollectedList = unCollected;
        lockedList = locked;
        RefreshProp();
        RefreshAttribute();
        // Props and totals are set synchronously. Only slot filling is awaited, since it may
        // create cards from a prefab.
        await RefreshSlot();
    }

    private void RefreshProp()
    {
        int levelUpCommonId = SupervisorConfigHelper.GetLevelUpCommonPropId();
        int levelUpSuperPropId = SupervisorConfigHelper.GetLevelUpSuperPropId();
        // Counts are floored before display, so a held amount of 4.7 shows as 4.
        ui.CommonCount.SetCurrencyCountText(Math.Floor(GameEntity.BackpackCtrl.GetPropsCount(levelUpCommonId)), "");
        ui.SuperCount.SetCurrencyCountText(Math.Floor(GameEntity.BackpackCtrl.GetPropsCount(levelUpSuperPropId)), "");
    }

    private void RefreshAttribute()
    {
        string currentAtk = "+" + UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.Supervisor.GetAllSupervisorOwnedAtk());
        string currentHp = "+" + UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.Supervisor.GetAllSupervisorOwnedHealth());
        ui.AtkValue.SetText(currentAtk);
        ui.HpValue.SetText(currentHp);
    }

    private async ETTask RefreshSlot()
    {
        // Sections are filled in the order collected, uncollected, locked. Each is awaited, so
        // cards are appended to their grids in data order.
        await RefreshAndCreateSlot(collectedList, collectedSlotList, ui.Collected.gameObject, ui.CollectedGroup.transform);
        
        await RefreshAndCreateSlot(unCollectedList, unCollectedSlotList, ui.UnCollected.gameObject, ui.UnCollectedGroup.transform);

        await RefreshAndCreateSlot(lockedList, lockedSlotList, ui.Locked.gameObject, ui.LockedGroup.transform);
    }

    private async ETTask RefreshAndCreateSlot(List<SupervisorSlotData> slotDataList, List<UISupervisorInventorySlot> slotList, GameObject group, Transform parent)
    {
        // An empty section hides its whole group, header included. Its pooled cards are left
        // untouched and stay hidden with the parent.
        if (slotDataList.Count == 0)
        {
            group.SetActive(false);
            return;
        }

        group.SetActive(true);
        for (int i = 0; i < slotDataList.Count; i++)
        {
            // Existing cards are reused by index and reactivated, since an earlier refresh with
            // fewer entries may have deactivated them.
            if (i < slotList.Count)
            {
                slotList[i].Refresh(slotDataList[i]);
                slotList[i].SetActivatedState(true);
                continue;
            }

            // A card is created from the prefab under the section's grid only when the pool runs
            // short. It then joins the pool for later refreshes.
            var uiSlot = await GameEntity.UICtrl.CreateElement<UISupervisorInventorySlot>(parent, "Assets/ResBundles/Prefabs/UI/Supervisor/Inventory/UISupervisorInventorySlot.prefab");
            uiSlot.Refresh(slotDataList[i]);
            slotList.Add(uiSlot);
        }

        // Cards beyond the data count are deactivated. With a pool of 5 and 3 entries, cards 0–2
        // are refreshed and cards 3 and 4 hidden. With a pool of 3 and 5 entries, two new cards
        // are created.
        for (int i = slotDataList.Count; i < slotList.Count; i++)
        {
            slotList[i].SetActivatedState(false);
        }
    }

    [EventBinding("Supervisor_LevelUp")]
    [EventBinding("Supervisor_StarUp")]
    [EventBinding("Supervisor_Piece_Change")]
    void SupervisorDataChanged(BaseEventArgs args)
    {
        // Events that arrive while the window is closed are ignored. Coroutine starts the ETTask
        // without awaiting it.
        if (IsOpening)
        {
            Refresh().Coroutine();
        }
    }
    
    [EventBinding("Event_Supervisor_Conmmon_Change")]
    [EventBinding("Event_Supervisor_Senior_Change")]
    void PropDataChanged(BaseEventArgs args)
    {
        // Prop changes only affect the two counts, so the slot and total refresh is skipped. This
        // runs even while the window is closed.
        RefreshProp();
    }

    /// <summary>
    /// When JumpToShop returns false for the product, the Tips_4 tip is shown instead; the super
    /// prop button works the same way.
    /// </summary>
    void OnCommonPropClick()
    {
        if (!GameEntity.Store.JumpToShop(StoreProductEnum.ws_consumable_9))
        {
            GameEntity.TipCtrl.Tip("Tips_4");  
        }
    }
    void OnSuperPropClick()
    {
        if (!GameEntity.Store.JumpToShop(StoreProductEnum.ws_everydaypack_9))
        {
            GameEntity.TipCtrl.Tip("Tips_4");  
        }
    }

    void OnInfoBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UISupervisorInventoryInfoWindow>();
    }

    public override void ToCloseWindow()
    {
        base.ToCloseWindow();
        GameEntity.UICtrl.CloseWindow<UISupervisorInventoryWindow>();
    }

    public void OnGetMoreClick()
    {
        GameEntity.Supervisor.JumpToDrawShop();
    }
}
