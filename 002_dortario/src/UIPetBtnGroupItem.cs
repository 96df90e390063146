/*
 * Drives the button strip shown for a selected pet: equip, two feed buttons, get-pet and fuse.
 * RefreshUI stores the selected pet's unique id, which every click handler and UpdateFuseBtn later
 * read, so it must run before clicks can act on the right pet. Both feed amounts come from
 * PetCfgHelper.GetFeedBoneNums, and button 1 always uses index 1 while button 2 uses index 0, for
 * labels, colours and clicks alike. Bound events each refresh only their own part: battle state
 * updates the fuse buttons, ticket or diamond changes update the red dot, and bone changes
 * recolour the counts.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宠物按钮组
/// </summary>
public class UIPetBtnGroupItem : UIElement
{
    [UIViewBinding] private uiUIPetBtnGroupItem ui;
    /// <summary>
    /// 当前选中的宠物ID
    /// </summary>
    private int currSelectPetOnlyId;
    // 投喂按钮文本颜色和描边变化
    private Text2DOutline feedBtnOutline1;
    private Text2DOutline feedBtnOutline2;
    
    /// <summary>
    /// Each pair is picked by whether the backpack holds enough bones: the first colour when it
    /// does, the second when it does not.
    /// </summary>
    private Color32 propCountNormalColor = new Color32(255, 255, 255, 255);
    private Color32 propCountNotEnoughColor = new Color32(252, 90, 85, 255);
    private Color32 outlineNormalColor = new Color32(35, 103, 42, 255);
    private Color32 outlineNotEnoughColor = new Color32(102, 29, 27, 255);

    protected override async ETTask OnAwake()
    {
        ui.FeedBtn1.onClick.AddListener(OnFeedBtn1Click);
        ui.FeedBtn2.onClick.AddListener(OnFeedBtn2Click);
        ui.EquipBtn.onClick.AddListener(OnEquipBtnClick);
        ui.GetPetBtn.onClick.AddListener(OnGetPetBtnClick);
        ui.FuseBtn.onClick.AddListener(OnFuseBtnClick);
        ui.NotCanFuseBtn.onClick.AddListener(OnNotCanFuseBtnClick);
        
        // The outline fields stay null until Init runs, so RefreshUI and OnPetBoneChange must not
        // be reached before OnAwake has finished.
        Init();        
    }
    
    protected override void OnDestroy()
    {

    }

    private void Init()
    {
        // The outline components sit on the count texts themselves, so text colour and outline
        // colour change together.
        feedBtnOutline1 = ui.BoneCount1.GetComponent<Text2DOutline>();
        feedBtnOutline2 = ui.BoneCount2.GetComponent<Text2DOutline>();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    /// <param name="currSelectPetOnlyId">当前选中的宠物的唯一Id</param>
    public void RefreshUI(int currSelectPetOnlyId)
    {
        this.currSelectPetOnlyId = currSelectPetOnlyId;

        PetDataService petDataService = GameEntity.DataCtrl.Pet;
        
        // True when the selected pet is the one currently in use.
        var equippedBtnState = petDataService.PetIsUsing(currSelectPetOnlyId);
        bool hasUsedPet = petDataService.IsUsingPet;

        // The Equip button and the Equipped mark are never shown together.
        ui.EquipBtn.gameObject.SetActive(!equippedBtnState);
        ui.Equipped.gameObject.SetActive(equippedBtnState);
        // Common_24 is used only when some other pet is in use; with no pet in use, or with this
        // pet in use, the label is Common_7.
        ui.EquipBtnTxt.SetTextID( hasUsedPet && !equippedBtnState ? "Common_24" : "Common_7");
        
        // The array must hold at least two entries; index 1 feeds button 1 and index 0 feeds
        // button 2.
        var feedBoneNums = PetCfgHelper.GetFeedBoneNums();
        ui.BoneCount1.SetText($"{feedBoneNums[1]}");
        ui.BoneCount2.SetText($"{feedBoneNums[0]}");

        var backpackCtrl = GameEntity.BackpackCtrl;
        var check1IsEnough = backpackCtrl.CheckCountIsEnough(PropsIdEnum.PetBone, feedBoneNums[1]);
        var check2IsEnough = backpackCtrl.CheckCountIsEnough(PropsIdEnum.PetBone, feedBoneNums[0]);
        // Same recolouring as OnPetBoneChange, repeated here so a refresh also shows the current
        // bone state.
        ui.BoneCount1.color = check1IsEnough ? propCountNormalColor : propCountNotEnoughColor;
        ui.BoneCount2.color = check2IsEnough ? propCountNormalColor : propCountNotEnoughColor;
        feedBtnOutline1.OutlineColor = check1IsEnough ? outlineNormalColor : outlineNotEnoughColor;
        feedBtnOutline2.OutlineColor = check2IsEnough ? outlineNormalColor : outlineNotEnoughColor;
        
        UpdateGetPetBtnRedDot();
        UpdateFuseBtn();
    }

    private void UpdateGetPetBtnRedDot()
    {
        var canGet = PetCfgHelper.IsCanDraw();
        ui.getPetRedDot.SetActive(canGet);
    }

    /// <summary>
    /// 刷新融合按钮相关UI
    /// </summary>
    private void UpdateFuseBtn()
    {
        bool canFuse = GameEntity.Pet.IsCanFuse(currSelectPetOnlyId);
        ui.FuseBtn.gameObject.SetActive(canFuse);
        ui.NotCanFuseBtn.gameObject.SetActive(!canFuse);
    }

    /// <summary>
    /// 投喂按钮1
    /// </summary>
    private void OnFeedBtn1Click()
    {
        var feedBoneNums = PetCfgHelper.GetFeedBoneNums();
        FeedPet(feedBoneNums[1]);
    }

    /// <summary>
    /// 投喂按钮2
    /// </summary>
    private void OnFeedBtn2Click()
    {
        var feedBoneNums = PetCfgHelper.GetFeedBoneNums();
        FeedPet(feedBoneNums[0]);
    }

    /// <summary>
    /// 投喂宠物
    /// </summary>
    /// <param name="boneCount"></param>
    private void FeedPet(int boneCount)
    {
        // 达到最大等级 
        var isLvMax = PetCfgHelper.IsLvMax(GameEntity.DataCtrl.Pet.GetPetByUid(currSelectPetOnlyId));
        // At max level the tip is shown and no bones are spent.
        if (isLvMax)
        {
            GameEntity.TipCtrl.Tip("Tips_3");
            return;
        }
        
        if (!isLvMax)
        {
            // The pet is fed only when CostProps returns true, so a failed cost leaves the pet
            // unchanged.
            if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.PetBone, boneCount))
            {
                GameEntity.Pet.FeedAndTryUpgrade(currSelectPetOnlyId, boneCount);
            }
        }
    }

    /// <summary>
    /// 装备按钮
    /// </summary>
    private void OnEquipBtnClick()
    {
        // Equipping is refused during battle; the guide check runs only after a pet has actually
        // been changed.
        if (GameEntity.Battle.IsInBattle)
        {
            GameEntity.TipCtrl.Tip("Tips_9");
            return;
        }
        GameEntity.Pet.ChangeUsingPet(currSelectPetOnlyId);
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.OnClickPetEquipBtn);
    }

    /// <summary>
    /// 获取宠物按钮
    /// </summary>
    private void OnGetPetBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIPetBoxWindow>();
    }

    /// <summary>
    /// 融合按钮
    /// </summary>
    private void OnFuseBtnClick()
    {
        // Checked again at click time, because the button state is only refreshed by RefreshUI and
        // the battle-state event.
        if (!GameEntity.Pet.IsCanFuse(currSelectPetOnlyId))
        {
            return;
        }
        
        // The fuse window receives the selected pet id through the open callback.
        GameEntity.UICtrl.OpenWindow<UIPetFuseWindow>(win =>
        {
            win.Init(currSelectPetOnlyId);
        });
    }
    
    /// <summary>
    /// 不能融合按钮
    /// </summary>
    private void OnNotCanFuseBtnClick()
    {
        GameEntity.TipCtrl.Tip("Tips_8");
    }

    /// <summary>
    /// 开始掠夺或战斗时（关闭宠物界面时）刷新【融合按钮】状态
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Battle_IsInBattle_ValueChange")]
    private void OnLootingOrBattlingChange(BaseEventArgs args)
    {
        UpdateFuseBtn();
    }

    [EventBinding("Event_PetTicket_Change")]
    [EventBinding("Event_Diamond_Change")]
    private void OnPropChange(BaseEventArgs args)
    {
        UpdateGetPetBtnRedDot();
    }

    [EventBinding("Event_PetBone_Change")]
    private void OnPetBoneChange(BaseEventArgs args)
    {
        // Recolours the counts without rewriting their text, since the feed amounts come from
        // config rather than the backpack.
        var feedBoneNums = PetCfgHelper.GetFeedBoneNums();
        var backpackCtrl = GameEntity.BackpackCtrl;
        var check1IsEnough = backpackCtrl.CheckCountIsEnough(PropsIdEnum.PetBone, feedBoneNums[1]);
        var check2IsEnough = backpackCtrl.CheckCountIsEnough(PropsIdEnum.PetBone, feedBoneNums[0]);
        ui.BoneCount1.color = check1IsEnough ? propCountNormalColor : propCountNotEnoughColor;
        ui.BoneCount2.color = check2IsEnough ? propCountNormalColor : propCountNotEnoughColor;
        
        feedBtnOutline1.OutlineColor = check1IsEnough ? outlineNormalColor : outlineNotEnoughColor;
        feedBtnOutline2.OutlineColor = check2IsEnough ? outlineNormalColor : outlineNotEnoughColor;
    }
}
