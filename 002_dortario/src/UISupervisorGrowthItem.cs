/*
 * One growth-pack row. Refresh looks up the pack config by id and sets the title from the item
 * name and stage. It also keeps a reused list of item slots in step with the pack's prop ids and
 * sets the lock, claim or claimed state. A row counts as unlocked when the pack's stage is at or
 * below the current terrain id.
 */
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine;
using ET;

public class UISupervisorGrowthItem : UIElement
{
    [UIViewBinding] private uiUISupervisorGrowthItem ui;

    private Data_SupervisorGrowthPack currentConfig;
    private readonly List<UISupervisorPackItemSlot> packItemSlotList = new List<UISupervisorPackItemSlot>();

    protected override async ETTask OnAwake()
    {
        ui.GetBtn.AddListener(OnClaimBtnClick);
        ui.Lock.AddListener(OnLockBtnClick);
    }

    protected override void OnDestroy()
    {
        packItemSlotList.ForEach(slot => slot.Destroy());
        packItemSlotList.Clear();
    }

    public async ETTask Refresh(int configId)
    {
        currentConfig = GameEntity.Supervisor.GetGrowthPackConfigByPackId(configId);
        if (currentConfig == null)
        {
            // A missing config returns before any UI is touched, so the row keeps its previous
            // content.
            return;
        }

        ui.TitleName.SetTextID(currentConfig.ItemName, TerrainCfgHelper.GetChapterAndLvString(currentConfig.StageId));

        // Loops to the larger of the needed and existing slot counts. With 3 props and 5 slots,
        // slots 0 to 2 are refreshed and slots 3 and 4 are hidden. With 5 props and 2 slots, three
        // new slots are created.
        for (int loopCount = Mathf.Max(currentConfig.PropIds.Length, packItemSlotList.Count), i = 0; i < loopCount; i++)
        {
            if (i < currentConfig.PropIds.Length)
            {
                UISupervisorPackItemSlot slot;
                if (i < packItemSlotList.Count)
                {
                    slot = packItemSlotList[i];
                    slot.SetActivatedState(true);
                }
                else
                {
                    // Creation is awaited inside the loop, so new slots are appended in index
                    // order.
                    slot = await GameEntity.UICtrl.CreateElement<UISupervisorPackItemSlot>(ui.ScrollGroup.content.transform, "Assets/ResBundles/Prefabs/UI/Supervisor/PiecePack/UISupervisorPackItemSlot.prefab");
                    packItemSlotList.Add(slot);
                }
                // PropCounts is indexed in step with PropIds.
                slot.Refresh(currentConfig.PropIds[i], currentConfig.PropCounts[i]);
            }
            else
            {
                packItemSlotList[i].SetActivatedState(false);
            }
        }

        // Unlocked packs show HasGot or GetBtn depending on the claim record. Locked packs hide
        // both and show the lock.
        if (currentConfig.StageId <= GameEntity.Terrain.CurrentTerrainId)
        {
            ui.Lock.gameObject.SetActive(false);
            if (GameEntity.DataCtrl.Supervisor.HasClaimedGrowthPackId(currentConfig.PackId))
            {
                ui.HasGot.gameObject.SetActive(true);
                ui.GetBtn.gameObject.SetActive(false);
            }
            else
            {
                ui.HasGot.gameObject.SetActive(false);
                ui.GetBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            ui.Lock.gameObject.SetActive(true);
            ui.GetBtn.gameObject.SetActive(false);
            ui.HasGot.gameObject.SetActive(false);
        }
    }
    
    private void OnClaimBtnClick()
    {
        // Uses the config from the last successful Refresh.
        GameEntity.Supervisor.ClaimGrowthPackByPackId(currentConfig.PackId);
    }

    private void OnLockBtnClick()
    {
        GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Supervisor_NotUntilUnlockStage"));
    }
}
