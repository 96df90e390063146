/*
 * Drives the pet fusion screen. Init sets the main pet, the player picks two resolve pets, and the
 * fuse button plays a Spine animation before asking the pet system to fuse. The selection lives in
 * three id fields, where -1 means an empty resolve slot. Events from the pet list and the slot row
 * change those fields, and every change ends in RefreshUI. RefreshUI rebuilds the candidate list,
 * then redraws the slot row, the attribute panel and the pet list from that state. Init must run
 * before any refresh, because every refresh looks up the main pet.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using Spine;
using System;
using System.Collections.Generic;
using System.Linq;


[UIWindowConfigBinding((int)UIWindowEnum.UIPetFuseWindow)]
public class UIPetFuseWindow : UIWindow
{
    #region 生命周期

    [UIViewBinding]
    private uiUIPetFuseWindow ui;

    //自定义组
    private UIPetFuseSlotItem uiUIPetFuseSlotItem = new UIPetFuseSlotItem();
    private UIPetFuseAttrGroupItem uiUIPetFuseAttrGroupItem = new UIPetFuseAttrGroupItem();
    private UIPetFuseGroupItem uiUIPetFuseGroupItem = new UIPetFuseGroupItem();

    /// <summary>
    /// -1 marks an unset id; the fuse checks treat any id at or below zero as empty.
    /// </summary>
    private int mainFusePetOnlyId = -1;
    private int resolvePetOnlyId1 = -1;
    private int resolvePetOnlyId2 = -1;
    /// <summary>
    /// The resolve candidates: pets of the main pet's quality that the data service lists as not
    /// locked, minus the pet in use and the main pet itself.
    /// </summary>
    private List<int> canResolvePets = new List<int>();

    private const string PetFuseAnimSlot1 = "Tex_Pet01";
    private const string PetFuseAnimSlot2 = "Tex_Pet02";
    private const string PetFuseAnimSlot3 = "Tex_Pet03";
    private const string PetFuseAnimAttachment = "Tex_Icon";

    private const string PetFuseAnimName = "start";

    protected override async ETTask OnAwake()
    {
        uiUIPetFuseSlotItem.Awake(ui.uiUIPetFuseSlotItem).Coroutine();
        uiUIPetFuseAttrGroupItem.Awake(ui.uiUIPetFuseAttrGroupItem).Coroutine();
        uiUIPetFuseGroupItem.Awake(ui.uiUIPetFuseGroupItem).Coroutine();

        ui.CloseBtn.AddListener(() =>
        {
            ToCloseWindow();
        });

        ui.FuseBtn.AddListener(OnFuseBtnClick);
        ui.NotCanFuseBtn.AddListener(OnNotCanFuseBtnClick);
    }

    protected override void OnDestroy()
    {
        uiUIPetFuseSlotItem.Destroy();
        uiUIPetFuseGroupItem.Destroy();
        uiUIPetFuseAttrGroupItem.Destroy();
    }

    #endregion

    private void ResetResolvePets()
    {
        resolvePetOnlyId1 = -1;
        resolvePetOnlyId2 = -1;
    }

    public void Init(int mainFusePetOnlyId)
    {
        this.mainFusePetOnlyId = mainFusePetOnlyId;

        ResetResolvePets();
        RefreshUI();
    }

    private void RefreshUI()
    {
        var dataService = GameEntity.DataCtrl.Pet;

        var petInfo = dataService.GetPetByUid(mainFusePetOnlyId);

        // Both resolve slots must hold a positive id. For example, ids 12 and -1 give false, so
        // only the button that shows the tip is visible.
        var canFuse = resolvePetOnlyId1 > 0 && resolvePetOnlyId2 > 0;


        // Rebuilt from scratch on every refresh, so it always follows the main pet's current
        // quality. List.Remove drops only the first match and does nothing when the id is absent.
        canResolvePets = dataService.GetPetUidListByQualityAndNotLock(petInfo.Quality).ToList();
        if(canResolvePets.Contains(dataService.UsingPetUid))
        {
            canResolvePets.Remove(dataService.UsingPetUid);
        }
        canResolvePets.Remove(mainFusePetOnlyId);


        ui.FuseBtn.gameObject.SetActive(canFuse);
        ui.NotCanFuseBtn.gameObject.SetActive(!canFuse);

        RefreshTopSlots();
        RefreshAttrInfo();
        RefreshPetGroup(true);
    }


    private void RefreshTopSlots()
    {
        uiUIPetFuseSlotItem.RefreshUI(mainFusePetOnlyId, resolvePetOnlyId1, resolvePetOnlyId2);
    }

    private void RefreshAttrInfo()
    {
        uiUIPetFuseAttrGroupItem.RefreshUI(mainFusePetOnlyId);
    }

    private void RefreshPetGroup(bool resetPetGroupPos = false)
    {
        uiUIPetFuseGroupItem.RefreshUI(canResolvePets, resolvePetOnlyId1, resolvePetOnlyId2, resetPetGroupPos);
    }

    private void OnFuseBtnClick()
    {
        // The guards run in order: no fuse during battle, none without both resolve pets, and none
        // when the main pet is already at the highest quality. Each guard simply returns with no
        // message.
        if (GameEntity.Battle.IsInBattle)
        {
            return;
        }

        if (resolvePetOnlyId1 <= 0 || resolvePetOnlyId2 <= 0)
        {
            return;
        }

        var petInfo = GameEntity.DataCtrl.Pet.GetPetByUid(mainFusePetOnlyId);
        if (PetCfgHelper.IsHighestQuality(petInfo.Quality))
        {
            return;
        }

        PlayFuseAnim();
    }

    private void OnNotCanFuseBtnClick()
    {
        GameEntity.TipCtrl.Tip("Tips_8");
    }

    private void PlayFuseAnim()
    {
        var dataService = GameEntity.DataCtrl.Pet;

        var mainPet = dataService.GetPetByUid(mainFusePetOnlyId);
        var resolvePet1 = dataService.GetPetByUid(resolvePetOnlyId1);
        var resolvePet2 = dataService.GetPetByUid(resolvePetOnlyId2);

        var mainPetCfg = PetCfgHelper.GetPetCfg(mainPet.Id);
        var resolvePet1Cfg = PetCfgHelper.GetPetCfg(resolvePet1.Id);
        var resolvePet2Cfg = PetCfgHelper.GetPetCfg(resolvePet2.Id);
        var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(mainPet.Quality);


        // The fuse area stays visible until the animation completes. The two resolve icons are
        // hidden earlier, at the animation's event01.
        ui.FuseArea.gameObject.SetActive(true);
        ui.ResolvePetIcon1_Image.gameObject.SetActive(true);
        ui.ResolvePetIcon2_Image.gameObject.SetActive(true);
        ui.MainPetIcon.SetSpritePath(mainPetCfg.IconPath());
        ui.MainPetQualityBg_Image.SetSpritePath(qualityCfg.BgPath);
        ui.ResolvePetIcon1_Image.SetSpritePath(resolvePet1Cfg.IconPath());
        ui.ResolvePetIcon2_Image.SetSpritePath(resolvePet2Cfg.IconPath());

        // Plays start once on track 0. The fuse request is sent only from the completion callback,
        // so it uses the selection held when the animation ends, not when the button was pressed.
        ui.FuseAnim.Play(PetFuseAnimName, 0, false).
            OnEvent("event01", OnFuseAnimEventTrigger).
            OnComplete(OnFuseAnimComplete);

        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.PetSynthesis);
    }

    private void OnFuseAnimEventTrigger()
    {
        ui.ResolvePetIcon1_Image.gameObject.SetActive(false);
        ui.ResolvePetIcon2_Image.gameObject.SetActive(false);
    }

    private void OnFuseAnimComplete(TrackEntry trackEntry)
    {
        ui.FuseArea.gameObject.SetActive(false);

        // Reads the three id fields at completion time, after the fuse area has been hidden.
        GameEntity.Pet.Fuse(mainFusePetOnlyId, resolvePetOnlyId1, resolvePetOnlyId2);
    }

    #region 事件处理

    [EventBinding("Pet_CancelResolvePet")]
    private void OnCancelResolvePet(BaseEventArgs args)
    {
        // Arguments of any other type are ignored, and no refresh happens.
        var eventArgs = args as EventArgsOne<int>;

        if (eventArgs != null)
        {
            // Both slots are checked, so the id is cleared from whichever slot holds it while the
            // other slot keeps its pet.
            if(resolvePetOnlyId1 == eventArgs.param1)
            {
                resolvePetOnlyId1 = -1;
            }

            if(resolvePetOnlyId2 == eventArgs.param1)
            {
                resolvePetOnlyId2 = -1;
            }

            RefreshUI();
        }
    }

    [EventBinding("Pet_SelectResolvePet")]
    private void OnSelectResolvePet(BaseEventArgs args)
    {
        var eventArgs = args as EventArgsOne<int>;

        if (eventArgs != null)
        {
            // Fills the first empty slot. From -1 and -1, picking 12 and then 15 gives 12 and 15.
            // A third pick such as 20 is dropped, though the view still refreshes.
            if(resolvePetOnlyId1 < 0)
            {
                resolvePetOnlyId1 = eventArgs.param1;
            }
            else if(resolvePetOnlyId2 < 0)
            {
                resolvePetOnlyId2 = eventArgs.param1;
            }
            RefreshUI();
        }
    }

    [EventBinding("Pet_OwnedCount_Change")]
    private void OnPetFuse(BaseEventArgs args)
    {
        // Keeps the main pet but clears both resolve picks, so no pick survives a change in the
        // owned pets.
        ResetResolvePets();
        RefreshUI();
    }

    #endregion
}
