/*
 * Displays one reward as an icon cell. InitView sets the count, icon and quality frame, then adds
 * extras that depend on the reward kind. Avatars and role-piece props get a stream light and, when
 * the avatar has one, a Spine animation. Tactical equipment and pets get a star row. A tap goes to
 * the action set through SetOnClickAction if there is one, otherwise to the reward item itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Dortario.PB;
using Spine.Unity;
using ET;

public class UIArenaSeasonRewardIconItem : UIElement 
{
    public const string UIPrefabPath = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab";
    [UIViewBinding]
    uiUIArenaSeasonRewardIconItem ui;

    private BaseRewardItem m_rewardItem;
    private Action m_onClickAction;
    
    protected override async ETTask OnAwake()
    {
        ui.btnPropInfo.AddListener(OnClickPropInfo);
    }

    protected override void OnDestroy()
    {
        
    }
    
    public void InitView(BaseRewardItem rewardItem,float scale = 1)
    {
        m_rewardItem = rewardItem;
        // Scale is applied uniformly; the default of 1 resets any scale left by an earlier call.
        transform.localScale = Vector3.one * scale;
        ui.txtPropCount.SetCurrencyCountText(m_rewardItem.AwardPropCount, "x{0}");
        ui.imgPropIcon_Image.SetSpritePath(m_rewardItem.IconPath);
        ui.imgQuality.SetSpritePath(m_rewardItem.IconBgPath);
        // The spine, stream light and star row are all switched off first, so a reused cell does
        // not keep extras from a previous reward; ProcessSpecialRewardType then turns on only what
        // the new reward needs.
        ui.spine.SetActive(false);
        ui.streamLight.SetActive(false);
        ui.StarList.SetActive(false);
        ProcessSpecialRewardType(); 
    }

    public void SetOnClickAction(Action action)
    {
        m_onClickAction = action;
    }
    
    private void ProcessSpecialRewardType()
    {
        if (m_rewardItem.RewardType == RewardTypeEnum.Avatar)
        {
            int avatarId = ((AvatarRewardItem)m_rewardItem).AvatarId;
            UpdateSpineAndStreamLight(avatarId);
        }
        else if (m_rewardItem is GamePropsRewardItem propsItem && propsItem.PropType == GamePropsTypeEnum.RolePiece)
        {
            // For a role piece, the avatar comes from the role id in its prop detail, so it gets
            // the same visuals as a direct avatar reward.
            int avatarId = PlayerCfgHelper.GetRoleAvatarId(((RolePiecePropDetail)propsItem.PropDetail).RoleId);
            UpdateSpineAndStreamLight(avatarId);
        }else if (m_rewardItem.RewardType == RewardTypeEnum.TacticalEquip ||  m_rewardItem.RewardType == RewardTypeEnum.Pet)
        {
            UpdateStarList(m_rewardItem.Quality);
        }
    }

    private void UpdateSpineAndStreamLight(int avatarId)
    {
        ui.streamLight.SetActive(PlayerCfgHelper.IsAvatarShowStreamLight(avatarId));
        if (PlayerCfgHelper.IsAvatarHasSpine(avatarId))
        {
            ui.spine.SetActive(true);
            string assetPath = PlayerCfgHelper.GetAvatarSpinePath(avatarId);
            // The animation starts in the callback, after the data asset at the configured path
            // has been set with the default skin name.
            ui.spine.SetDataAsset(assetPath, "default", () =>
            {
                ui.spine.Play(PlayerCfgHelper.GetAvatarSpineAnimName(avatarId));
            });
        }
    }

    private void UpdateStarList(EquipQuality quality)
    {
        ui.StarList.SetActive(true);
        int starCount = EquipQualityCfgHelper.GetQualityStarNum(quality);
        // Only the first two children of StarList are toggled; for example, a quality worth 1 star
        // leaves child 0 on and child 1 off.
        for (int i = 0; i < 2; i++)
        {
            ui.StarList.transform.GetChild(i).SetActive(i < starCount);
        }
    }
    
    private void OnClickPropInfo()
    {
        // A custom action replaces the reward item's own click handling rather than running
        // alongside it.
        if (m_onClickAction != null)
        {
            m_onClickAction?.Invoke();
        }
        else
        { 
            m_rewardItem.OnClick(transform);
        }
    }
}
