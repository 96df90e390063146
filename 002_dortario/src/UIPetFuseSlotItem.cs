/*
 * Shows the top row of the fuse screen: a quality badge for the fused result, and one slot per pet
 * taking part. RefreshUI stores the three pet ids in a fixed order, main pet first and then the
 * two resolve pets. It then sets the badge from the main pet's quality after fusing and pushes
 * each id into its slot. Clicking a resolve slot raises the Pet_CancelResolvePet event with that
 * slot's pet id, which the fuse window handles.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPetFuseSlotItem : UIElement
{
    [UIViewBinding]
    private uiUIPetFuseSlotItem ui;

    private UIQualityItem qualityItem;

    /// <summary>
    /// Rebuilt to exactly three entries by each RefreshUI call: index 0 is the main pet, and 1 and
    /// 2 are the resolve pets.
    /// </summary>
    private List<int> fusePets = new List<int>();
    private List<UIPetFuseSelectedItem> selectedPetItems = new List<UIPetFuseSelectedItem>();

    protected override async ETTask OnAwake()
    {
        Init();
    }

    protected override void OnDestroy()
    {
        qualityItem.Destroy();

        for(int i = 0; i < selectedPetItems.Count; i++)
        {
            selectedPetItems[i].Destroy();
        }
    }

    private void Init()
    {
        qualityItem = new UIQualityItem();
        qualityItem.Awake(ui.QualityItem.gameObject);

        // One wrapper per child of Slots, in child order. RefreshPetSlots indexes these by
        // position for all three pets, so Slots needs at least three children.
        for (int i = 0; i < ui.Slots.childCount; i++)
        {
            Transform child = ui.Slots.GetChild(i);
            UIPetFuseSelectedItem slotItem = new UIPetFuseSelectedItem();
            slotItem.Awake(child.gameObject);
            selectedPetItems.Add(slotItem);
        }
    }

    public void RefreshUI(int mainFusePetOnlyId, int resolvePetOnlyId1, int resolvePetOnlyId2)
    {
        fusePets.Clear();
        fusePets.Add(mainFusePetOnlyId);
        fusePets.Add(resolvePetOnlyId1);
        fusePets.Add(resolvePetOnlyId2);

        RefreshQuality();
        RefreshPetSlots();
    }

    private void RefreshQuality()
    {
        var mainPet = GameEntity.DataCtrl.Pet.GetPetByUid(fusePets[0]);
        // When the looked-up main pet has no positive Uid, the badge keeps showing its previous
        // quality.
        if(mainPet.Uid <= 0)
        {
            return;
        }
        EquipQuality fusedQuality = PetCfgHelper.GetPetFuseQuality(mainPet.Quality);
        qualityItem.InitItem(fusedQuality);
    }

    private void RefreshPetSlots()
    {
        for(int i = 0; i < fusePets.Count; i++)
        {
            // Index 0 gets no click callback, so the main pet's slot cannot be cancelled from this
            // row; only the two resolve slots raise the cancel event.
            selectedPetItems[i].RefreshUI(fusePets[i], i == 0 ? null : new Action<int>(OnSlotBtnClick));
        }
    }

    private void OnSlotBtnClick(int cancelResolvePetOnlyId)
    {
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_CancelResolvePet", cancelResolvePetOnlyId));
    }
}
