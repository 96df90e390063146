/*
 * Shows the pet currently in use on the explore screen: a lock state, a quality background, an
 * animated spine model with shadow, a star row and a red dot. Pet id and quality are resolved on
 * each read from the in-use pet uid. The click opens either a box window when no pets are owned or
 * the pet window otherwise. Pet data events and system unlock redraw everything, while currency
 * and ownership events refresh only the red dot.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIExplorePetItem : UIElement
{
    [UIViewBinding]
    private uiUIExplorePetItem ui;

    private UIStarsItem starsItem = new UIStarsItem();

    private int petOnlyId => GameEntity.DataCtrl.Pet.UsingPetUid;
    /// <summary>
    /// Each of these getters looks the pet up again by uid and is read only inside the IsUsingPet
    /// branch of UpdatePet.
    /// </summary>
    private int petId => GameEntity.DataCtrl.Pet.GetPetByUid(petOnlyId).Id;
    private int lv => GameEntity.DataCtrl.Pet.GetPetByUid(petOnlyId).Level;
    private EquipQuality quality => GameEntity.DataCtrl.Pet.GetPetByUid(petOnlyId).Quality;
    private bool isSysUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Pet);

    protected override async ETTask OnAwake() {
        // The star widget lives under UnlockNode, so it is hidden along with that node while the
        // system is locked.
        starsItem.Awake(ui.Btn.transform.Find("UnlockNode").Find("#UIStarsItem#").gameObject).Coroutine();
        ui.Btn.AddListener(Btn);
        UpdateUI();
    }
    protected override void OnDestroy() {
        starsItem.Destroy();
    }

    private void UpdateUI() {
        UpdateUnlockNode();
        UpdatePet();
        UpdateRedDot();
    }

    private void UpdateUnlockNode() {
        // UnlockNode and LockNode are exact opposites, so exactly one of them is visible.
        ui.UnlockNode.SetActive(isSysUnlock);
        ui.LockNode.SetActive(!isSysUnlock);
    }

    private void UpdatePet() {
        // While locked, the pet content is left as it was; the hidden UnlockNode keeps it out of
        // view, and OnSystemUnlock later calls UpdateUI to fill it in.
        if (!isSysUnlock)
            return;
        if (GameEntity.DataCtrl.Pet.IsUsingPet) {
            ui.imgNoPet.SetActive(false);

            ui.imgBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(quality));
            ui.imgBg.SetColor(new Color(1f, 1f, 1f, 1f));

            var spineData = PetCfgHelper.GetPetSkeletonDataPathAndSkin(petId);
            ui.shadow.SetActive(true);
            ui.spinePet.SetActive(true);
            // Fire-and-forget: the stars are set before the skeleton asset finishes loading, and
            // the idle loop starts on track 0 only after the asynchronous load completes.
            PlayPetSpine().Coroutine();
            starsItem.SetStar(quality.GetStar());

            async ETTask PlayPetSpine() {
                await ui.spinePet.SetDataAssetAsync(spineData.Item1, spineData.Item2);
                ui.spinePet.Play("idle", 0, true);
            }
        }
        else {
            // With no pet in use, the spine and shadow are hidden, a placeholder background and
            // tint are shown, and the star count is zero.
            ui.imgNoPet.SetActive(true);

            ui.imgBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Explore/Common/Img_ItemBox0_2.png");
            ui.imgBg.SetColor(new Color(0.7411765f, 0.67058825f, 0.53333336f, 1f));

            ui.shadow.SetActive(false);
            ui.spinePet.SetActive(false);
            starsItem.SetStar(0);
        }
    }

    private void UpdateRedDot() {
        // Unlike the lock check used elsewhere here, this red dot depends only on the config
        // helper's result.
        ui.imgRedDot.SetActive(PetCfgHelper.IsPetUIHasRedDot());
    }

    private void Btn() {
        if (isSysUnlock) {
            // An empty uid list sends the player to the box window, where a first pet is
            // presumably obtained; any owned pet opens the management window.
            if (GameEntity.DataCtrl.Pet.PetUidList.Length == 0) {
                GameEntity.UICtrl.OpenWindow<UIPetBoxWindow>();
            } else {
                GameEntity.UICtrl.OpenWindow<UIPetWindow>();
            }
        }
        else {
            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Pet);
        }
    }

    [EventBinding("Pet_UsingPet_Change")]
    [EventBinding("Pet_Quality_Change")]
    private void OnPetDataChange(BaseEventArgs args) {
        UpdateUI();
    }

    [EventBinding("Event_PetTicket_Change")]
    [EventBinding("Event_Diamond_Change")]
    [EventBinding("Event_PetBone_Change")]
    [EventBinding("Pet_OwnedCount_Change")]
    private void OnRedDotShouldUpdate(BaseEventArgs args) {
        UpdateRedDot();
    }

    [SystemStatusEventBinding(SystemIDEnum.Pet)]
    private void OnSystemUnlock(BaseEventArgs args) {
        // A full redraw is needed because UpdatePet skipped the pet content while the system was
        // locked.
        UpdateUI();
    }
}
