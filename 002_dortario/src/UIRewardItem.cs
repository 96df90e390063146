/*
 * Displays one reward in a large cell using one of several layouts: print, prop, tactical
 * equipment, pet, or an avatar layout shared by role-piece skins and avatars. Each InitView
 * overload records the kind in showType and calls an Update*View method, which switches on exactly
 * one of the five node groups under #Bg and fills its images and the shared count text. The other
 * public methods adjust the cell after setup: background image and color, size, count text, and
 * spineRewardShow and bone-follower playback.
 */
using Coffee.UIEffects;
using ET;
using Dortario.Framework;
using Spine.Unity;
using System.Linq.Expressions;
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;

//UI奖励项（大格子的奖励展示类）
public class UIRewardItem : UIElement
{
    [UIViewBinding] uiUIRewardItem ui;


    /// <summary>
    /// Layout kind chosen by the last InitView call; it is read back through GetRewardShowType.
    /// </summary>
    public enum ShowType
    {
        None,

        Print,
        Prop,
        Pet,
        Tactical,
        Avatar,
        Skin
    }
    private ShowType showType = ShowType.None;


    private PrintInfoWithCount printInfoWithCount;
    private BasePropDetail propDetail = null;

    private const string AnimName_Start = "start";

    /// <summary>
    /// Stays -1 until the first SetCountText call stores a value; AddCount then accumulates onto
    /// it.
    /// </summary>
    private int count = -1;
    private Image bg;


    protected override async ETTask OnAwake()
    {
        // Cached root Image used by SetBg and SetBgColor, so those calls depend on OnAwake having
        // run.
        bg = transform.GetComponent<Image>();
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// 图纸MVC
    /// </summary>
    public void InitView(PrintInfoWithCount info)
    {
        showType = ShowType.Print;

        // UpdatePrintView reads this field, so it must be assigned before that call.
        printInfoWithCount = info;

        ui.QualityBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(printInfoWithCount.info.Quality));

        UpdatePrintView();
    }

    /// <summary>
    /// 道具MVC
    /// </summary>
    public void InitView(BasePropDetail propDetail)
    {
        showType = ShowType.Prop;
        this.propDetail = propDetail;
        ui.QualityBg.SetSpritePath(propDetail.GetQualityBgPath());

        UpdatePropView();
    }

    /// <summary>
    /// 通用奖励MVC
    /// </summary>
    public void InitView(BaseRewardItem rewardItem)
    {
        // The quality frame is set for every reward type. A type matching none of the branches
        // below leaves showType and the nodes as they were.
        ui.QualityBg.SetSpritePath(rewardItem.QualityBgPath);
        if (rewardItem.RewardType == RewardTypeEnum.Blueprint)
        {
            showType = ShowType.Print;
            // In this path the print layout takes its icon and count from the reward item, and
            // printInfoWithCount is not set.
            UpdatePrintView2(rewardItem);
        }
        else if (rewardItem.RewardType == RewardTypeEnum.GameProps)
        {
            //只判断碎片
            propDetail = (rewardItem as GamePropsRewardItem).PropDetail;
            // propDetail comes from the cast GamePropsRewardItem, so TryGetRewardPropId can report
            // it. Role pieces go to the avatar layout as Skin; other props go to the prop layout.
            if (propDetail.PropType == GamePropsTypeEnum.RolePiece)
            {
                showType = ShowType.Skin;
                UpdateSkinView(rewardItem);
            }
            else
            {
                showType = ShowType.Prop;
                UpdatePropView();
            }
        }
        else if (rewardItem.RewardType == RewardTypeEnum.TacticalEquip)
        {
            //战术装备
            showType = ShowType.Tactical;
            UpdateTacticalEquipView(rewardItem); 
        }
        else if (rewardItem.RewardType == RewardTypeEnum.Pet)
        {
            showType = ShowType.Pet;
            UpdatePetView(rewardItem);
        }
        else if (rewardItem.RewardType == RewardTypeEnum.Avatar)
        {
            showType = ShowType.Avatar;
            UpdateAvatarView(rewardItem);
        }
    }
    
    /// <summary>
    /// 设置节点的背景
    /// </summary>
    public void SetBg(string imgPath)
    {
        bg.SetSpritePath(imgPath);
    }
    
    /// <summary>
    /// 设置物品颜色
    /// </summary>
    public void SetBgColor(Color color)
    {
        bg.color = color;
    }

    /// <summary>
    /// 设置物品背景是否显示
    /// </summary>
    /// <param name="isActive"></param>
    public void SetBgActiveState(bool isActive)
    {
        Image bgSprite = transform.GetComponent<Image>();
        // Hides the #Bg child, which holds every content node, and disables the root Image.
        // spineRewardShow sits outside #Bg and is unaffected.
        transform.Find("#Bg").SetActive(isActive);
        bgSprite.enabled = isActive;
    }

    public void SetBoneFollower(bool isEnable)
    {
        // Acts on the first BoneFollowerGraphic found on this object or its children.
        transform.GetComponentInChildren<BoneFollowerGraphic>().enabled = isEnable;
    }

    public void PlayAnim()
    {
        // TimeScale 1 plays at normal speed. PlayAnimQuick sets 2, so the same start animation
        // runs in half the time.
        ui.spineRewardShow.AnimationState.TimeScale = 1f;
        ui?.spineRewardShow.Play(AnimName_Start);
    }
    public void PlayAnimQuick()
    {
        ui.spineRewardShow.AnimationState.TimeScale = 2f;
        ui?.spineRewardShow.Play(AnimName_Start);
    }

    private void UpdatePrintView()
    {
        ui.PrintNode.SetActive(true);
        ui.PropNode.SetActive(false);
        ui.TacticalNode.SetActive(false);
        ui.PetNode.SetActive(false);
        ui.AvatarNode.SetActive(false);

        ui.printIcon.SetSpritePath(BlueprintCfgHelper.GetPrintIconPath(printInfoWithCount.info.BlueprintId));
        ui.txtCount.SetText(printInfoWithCount.count.ToString());
    }


    /// <summary>
    /// 使用通用的奖励物品
    /// </summary>
    private void UpdatePrintView2(BaseRewardItem item)
    {
        ui.PrintNode.SetActive(true);
        ui.PropNode.SetActive(false);
        ui.TacticalNode.SetActive(false);
        ui.PetNode.SetActive(false);
        ui.AvatarNode.SetActive(false);

        ui.printIcon.SetSpritePath(item.IconPath);
        ui.txtCount.SetText(item.AwardPropCount.ToString());
    }

    private void UpdatePropView()
    {
        ui.PrintNode.SetActive(false);
        ui.PropNode.SetActive(true);
        ui.TacticalNode.SetActive(false);
        ui.PetNode.SetActive(false);
        ui.AvatarNode.SetActive(false);

        // The prop id is cast to PropsIdEnum to pick the sprite. The count uses currency
        // formatting, unlike the print views, which use plain ToString.
        ui.prop.SetPropSprite((PropsIdEnum)propDetail.AwardPropID);
        ui.txtCount.SetCurrencyCountText(propDetail.AwardPropCount);
    }

    /// <summary>
    /// 战术设备
    /// </summary>
    private void UpdateTacticalEquipView(BaseRewardItem item)
    {
        ui.PrintNode.SetActive(false);
        ui.PropNode.SetActive(false);
        ui.TacticalNode.SetActive(true);
        ui.PetNode.SetActive(false);
        ui.AvatarNode.SetActive(false);

        TacticalRewardItem tacticalItem = (TacticalRewardItem)item;
        ui.TacticalBg.SetSpritePath(tacticalItem.IconBgPath);
        ui.TacticalIcon.SetSpritePath(tacticalItem.IconPath);
        ui.txtCount.SetCurrencyCountText(tacticalItem.AwardPropCount);
        // Only the first star child is toggled: a quality with 2 stars shows it, and one with 1
        // star hides it.
        ui.TacticalStarList.transform.GetChild(0).SetActive(tacticalItem.TacticalConfig.Quality.GetStar() > 1);
    }

    /// <summary>
    /// 宠物
    /// </summary>
    private void UpdatePetView(BaseRewardItem item)
    {
        ui.PrintNode.SetActive(false);
        ui.PropNode.SetActive(false);
        ui.TacticalNode.SetActive(false);
        ui.PetNode.SetActive(true);
        ui.AvatarNode.SetActive(false);

        PetRewardItem petRewardItem = (PetRewardItem)item;
        ui.PetBg.SetSpritePath(petRewardItem.IconBgPath);
        ui.PetIcon.SetSpritePath(petRewardItem.IconPath);
        ui.txtCount.SetCurrencyCountText(petRewardItem.AwardPropCount);
        ui.PetStarList.transform.GetChild(0).SetActive(petRewardItem.PetQuality.GetStar() > 1);
    }

    private void UpdateSkinView(BaseRewardItem item)
    {
        // Relies on InitView having stored a role-piece propDetail; the item passed in is not read
        // here.
        RolePiecePropDetail rolePiecePropDetail = (RolePiecePropDetail)propDetail;
        var roleId = rolePiecePropDetail.RoleId;
        
        ui.PrintNode.SetActive(false);
        ui.PropNode.SetActive(false);
        ui.TacticalNode.SetActive(false);
        ui.PetNode.SetActive(false);
        ui.AvatarNode.SetActive(true);
        ui.avatar.SetSpritePath(PlayerCfgHelper.GetRoleAvatarPath(roleId));

        ui.streamLight.SetActive(PlayerCfgHelper.IsRoleShowStreamLight(roleId));

        if(PlayerCfgHelper.IsRoleHasSpine(roleId))
        {
            ui.spine.SetActive(true);
            // Loads the skeleton with the "default" skin, then starts the looping role animation
            // in the callback once the data asset is set.
            ui.spine.SetDataAsset(PlayerCfgHelper.GetRoleSpinePath(roleId), "default", () =>
            {
                ui.spine.Play(PlayerCfgHelper.GetRoleSpineAnimName(roleId), isLoop: true);
            });
        }
        else
        {
            ui.spine.SetActive(false);
        }

        // The count comes from the prop detail, not from the reward item.
        ui.txtCount.SetCurrencyCountText(propDetail.AwardPropCount);
    }
   
    private void UpdateAvatarView(BaseRewardItem item)
    {
        AvatarRewardItem rolePiecePropDetail = (AvatarRewardItem)item;
        var avatarId = rolePiecePropDetail.AvatarId;
        
        ui.PrintNode.SetActive(false);
        ui.PropNode.SetActive(false);
        ui.TacticalNode.SetActive(false);
        ui.PetNode.SetActive(false);
        ui.AvatarNode.SetActive(true);
        ui.avatar.SetSpritePath(PlayerCfgHelper.GetAvatarPath(avatarId));
        ui.streamLight.SetActive(PlayerCfgHelper.IsAvatarShowStreamLight(avatarId));
        if (PlayerCfgHelper.IsAvatarHasSpine(avatarId))
        {
            ui.spine.SetActive(true);
            ui.spine.SetDataAsset(PlayerCfgHelper.GetAvatarSpinePath(avatarId), "default", () =>
            {
                ui.spine.Play(PlayerCfgHelper.GetAvatarSpineAnimName(avatarId), isLoop: true);
            });
        }
        else
        {
            ui.spine.SetActive(false);
        }
        ui.txtCount.SetCurrencyCountText(item.AwardPropCount);
    }

    /// <summary>
    /// 直接显示UI
    /// </summary>
    public void DirectlyShow()
    {
        SetBoneFollower(false);
        // Stops the Spine bone follower from moving this cell, then resets scale to one so the
        // cell shows at full size at once.
        transform.localScale=Vector3.one;
    }

    public ShowType GetRewardShowType()
    {
        return showType;
    }

    /// <summary>
    /// 尝试获取道具相关数据
    /// </summary>
    public bool TryGetRewardPropId(out int pripId,out double propCount)
    {
        // Returns false when no prop detail is stored, because the print, tactical, pet and avatar
        // views set none. Otherwise the out values are filled from PropID and PropCount even when
        // the result is false, as with a role piece shown as Skin.
        if (propDetail == null)
        {
            pripId = 0;
            propCount = 0;
            return false;
        }
        else
        {
            pripId = propDetail.PropID;
            propCount = propDetail.PropCount;
            return showType == ShowType.Prop;
        }
    }

    /// <summary>
    /// 设置显示的数量
    /// </summary>
    public void SetCountText(int count)
    {
        // Only the first call stores its value; later calls change only the text. For example,
        // SetCountText(3) then SetCountText(10) shows 10, and a following AddCount(2) shows 5.
        if (this.count < 0) {
            this.count = count;
        }
        ui.txtCount.SetCurrencyCountText(count);
    }
    /// <summary>
    /// 设置显示的数量
    /// </summary>
    public void AddCount(int count)
    {
        // Adds to the stored count. If SetCountText was never called, the count starts from -1.
        this.count += count;
        ui.txtCount.SetCurrencyCountText(this.count);
    }
    
    /// <summary>
    /// 设置是否显示的数量
    /// </summary>
    public void SetIsShowCount(bool isShowCount)
    {
        ui.txtCount.SetActive(isShowCount);
    }
    
    /// <summary>
    /// 设置宽高
    /// </summary>
    public void SetWidthAndHeight(float value)
    {
        //节点宽高
        (this.transform as RectTransform).sizeDelta = new Vector2(value, value);
        
        //计算缩放
        float uiW=300;
        // The count text scales with the cell against a 300-unit reference: a value of 150 gives a
        // scale of 0.5, and 300 gives 1.
        float ss = value / uiW;
        ui.txtCount.transform.localScale = new Vector2(ss, ss);
    }

    /// <summary>
    /// 设置是否显示物品的背景框
    /// </summary>
    /// <param name="isShow"></param>
    public void SetIsShowItemBg(bool isShow)
    {
        Image image = transform.GetComponent<Image>();
        image.enabled = isShow;
    }
}
