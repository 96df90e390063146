/*
 * Shows the pet obtained from a chest, either after a chest spine animation or right away. The
 * first InitView overload loads a pet from player data by uid; with animation on, it hides the
 * content and blocks the mask until the spine fires its appear event. The second overload shows a
 * pet id and quality directly and keeps a callback that OnAfterHide runs on close. Both paths end
 * in updateInfo, which fills the name, quality, animated preview and attribute rows.
 */
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Spine;
using UnityEngine;
using UnityEngine.UI;
using Event = Spine.Event;

/// <summary>
/// 宠物抽卡界面
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIPetBoxOpenWindow)]
public class UIPetBoxOpenWindow : UIWindow
{
    [UIViewBinding]
    private uiUIPetBoxOpenWindow ui;

    private const string SPINE_START = "start";

    /// <summary>
    /// Run and then cleared in OnAfterHide, so it fires at most once for each InitView call that
    /// set it.
    /// </summary>
    private System.Action confirmAction;

    private Text2DOutline m_txtQualityOutLine;

    protected override async ETTask OnAwake()
    {
        ui.mask.AddListener(ToCloseWindow);
        m_txtQualityOutLine = ui.txtPetQuality.GetComponent<Text2DOutline>();

        initSpine();
    }

    protected override void OnDestroy()
    {
        // Removes the handler added in initSpine so the spine state no longer calls into this
        // window once it is destroyed.
        ui.spine.AnimationState.Event -= onAnimationEvent;
    }


    protected override async ETTask OnBeforeShow(object[] args)
    {
        // The preview stays hidden until updatePetSpine has loaded its asset and started idle, so
        // the previous pet's preview is not shown.
        ui.petAnim.SetActive(false);
    }

    protected override async ETTask OnAfterHide()
    {
        confirmAction?.Invoke();
        confirmAction = null;
    }

    public void InitView(int petUid, Data_Pet_Chest chestCfg = null, bool isPlayAnim = true)
    {
        if (isPlayAnim)
        {
            ui.mask.interactable = false;
            ui.tranContent.SetActive(false);
            ui.spine.SetActive(true);
            // chestCfg is dereferenced here, so the animated path needs a non-null config despite
            // the parameter's default.
            ui.spine.Skeleton.SetSkin(chestCfg.SpineSkin);
            ui.spine.Play(SPINE_START, 0);
        }
        else
        {
            ui.mask.interactable = true;
            ui.spine.SetActive(false);
            ui.tranContent.SetActive(true);
        }

        updatePetInfo(petUid);
    }

    public void InitView(int petId, EquipQuality quality, System.Action action = null)
    {
        ui.mask.interactable = true;
        ui.spine.SetActive(false);
        ui.tranContent.SetActive(true);

        updateInfo(new PetInfo(petId, quality));
        confirmAction = action;
    }

    private void updatePetInfo(int petUid)
    {
        var petInfo = GameEntity.DataCtrl.Pet.GetPetByUid(petUid);
        // An unknown uid leaves the name, quality and attributes as they were.
        if (petInfo == null)
            return;
        updateInfo(new PetInfo(petInfo.Uid, petInfo.Id, petInfo.Level, petInfo.Exp, petInfo.Quality));
    }

    private void updateInfo(PetInfo petInfo)
    {
        Data_Pet petCfg = PetCfgHelper.GetPetCfg(petInfo.PetId);
        ui.txtPetName.SetText(petCfg.Name());
        
        
        async ETTask updatePetSpine()
        {
            (string skeletonPath, string skin) = PetCfgHelper.GetPetCfg(petInfo.PetId).SkeletonAssetPathAndSkin();
            await ui.petAnim.SetDataAssetAsync(skeletonPath, skin);
            ui.petAnim.Play("idle", 0, true);
            ui.petAnim.SetActive(true);
        }
        // Started without awaiting, so the quality text and attributes below are filled before the
        // preview asset finishes loading.
        updatePetSpine().Coroutine();

        EquipQuality quality = petInfo.Quality;
        string qualityStr = EquipQualityCfgHelper.GetQualityName(quality);
        Color qualityColor = EquipQualityCfgHelper.GetQualityColor(quality);
        Color outlineColor = EquipQualityCfgHelper.GetQualityOutlineColor(quality);

        ui.txtPetQuality.SetText(qualityStr);
        ui.txtPetQuality.color = qualityColor;
        
        m_txtQualityOutLine.OutlineColor = outlineColor;

        var attrResult = PetCfgHelper.GetPetAttrWithValues(petInfo.PetId, petInfo.Lv,petInfo.Quality).ToList();
        // Uses the same template scheme as the probability rows: child 0 is cloned for the
        // shortfall, and surplus rows are hidden.
        int leftNum = attrResult.Count - ui.attrGroup.transform.childCount;
        var one = ui.attrGroup.transform.GetChild(0).gameObject;

        for (int i = 0; i < leftNum; i++)
        {
            GameObject.Instantiate(one, ui.attrGroup.transform);
        }

        for (int i = 0; i < ui.attrGroup.transform.childCount; i++)
        {
            Transform attrItem = ui.attrGroup.transform.GetChild(i);
            attrItem.gameObject.SetActive((i < attrResult.Count));
            if (i < attrResult.Count)
            {
                SetAttrInfo(attrItem,BattleAttributeCfgHelper.GetAttrName(attrResult[i].Key),BattleAttributeCfgHelper.GetValueStr(attrResult[i].Key,attrResult[i].Value));
            }
        }
    }

    private void SetAttrInfo(Transform attrItem, string name, string value)
    {
        if (attrItem == null)
        {
            return;
        }
        Text attrName = attrItem.Find("AttrName").GetComponent<Text>();
        Text attrValue = attrItem.Find("Value").GetComponent<Text>();
        // The colon and space are added here, so callers pass the bare name.
        attrName.SetText($"{name}: ");
        attrValue.SetText(value);
    }

    private void initSpine()
    {
        ui.spine.Initialize(true);
        ui.spine.AnimationState.Event += onAnimationEvent;
    }

    private void onAnimationEvent(TrackEntry trackEntry, Event e)
    {
        // Only the event named appear reveals the content and unlocks the mask; all other spine
        // events are ignored.
        if (e.Data.Name == "appear")
        {
            ui.tranContent.SetActive(true);
            ui.mask.interactable = true;
        }
    }
}
