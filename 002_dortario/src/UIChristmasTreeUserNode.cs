/*
 * Displays one player on the Christmas tree as an animated role spine with a name label. The data
 * comes either from a received UserInfo or from the local player's own data. Each node is
 * initialised only once, after which ShowView can make it visible. A self-rescheduling timer
 * alternates the spine between idle and dance loops. Tapping the figure opens the arena player
 * window for the stored user.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using Google.Protobuf.Collections;
using UnityEngine;
using Spine;
using AnimationState = Spine.AnimationState;

public class UIChristmasTreeUserNode : UIElement
{
    [UIViewBinding] private uiUIChristmasTreeUserNode ui;

    private const string IDLE1 = "normal/idle";
    private const string DANCE2 = "normal/dance02";
    /// <summary>
    /// -1 means no animation has started yet; after that the value toggles between 0 (idle) and 1
    /// (dance).
    /// </summary>
    private int m_animIndex = -1;
    
    protected override async ETTask OnAwake()
    {
        ui.spineAnim_ButtonPress.AddListener(OnClickItem);
        // Crossfade times are 0.3 s from idle into dance and 0.8 s from dance back to idle.
        ui.spineAnim_SkeletonGraphic.AnimationState.Data.SetMix(IDLE1, DANCE2, 0.3f);
        ui.spineAnim_SkeletonGraphic.AnimationState.Data.SetMix(DANCE2, IDLE1, 0.8f);
    }
    
    protected override void OnDestroy()
    {
    }

    private bool m_isInit;
    private UserInfo m_userInfo;
    


    public void InitUser(UserInfo userInfo)
    {
        if (userInfo == null || m_isInit)
        {
            return;
        }
        
        m_isInit = true;
        m_userInfo = userInfo;
        
        // A missing or non-positive role id falls back to 1; for example, 0 becomes 1.
        var roldId = userInfo.BaseInfo?.RoleId ?? 1;
        roldId = Mathf.Max(roldId, 1);
        var equipMap = userInfo.Detail?.EquipData.Clone();
        // Key 1 is removed from the cloned map, so the user's own equip data stays as received.
        equipMap?.Remove(1);
        
        var isShowSkin = userInfo.Detail?.IsShowSkin ?? true;
        ui.spineAnim_SkeletonGraphic.ShowPlayerRoleSpine(roldId, equipMap, IDLE1, isShowSkin);
        
        PlayDanceAnim();

        ui.nameTxt.SetText(userInfo.BaseInfo?.NickName ?? "");
        ui.nameTxt.SetColor(Color.white);
    }

    public void InitUserSelf()
    {
        if (m_isInit)
        {
            return;
        }
        
        m_isInit = true;
        m_userInfo = new UserInfo()
        {
            BaseInfo = GameEntity.DataCtrl.UserData.UserBaseInfo.Clone(),
            Detail = GameEntity.DataCtrl.UserData.UserDetailInfo.Clone(),
        };
        
        var roldId = GameEntity.DataCtrl.PlayerData.GetCurrentRoleId();
        var equipMap = GameEntity.DataCtrl.Equip.GearIngEquipData.Clone();
        equipMap?.Remove(1);
        
        var isShowSkin = GameEntity.DataCtrl.PlayerData.IsShowSkin;
        ui.spineAnim_SkeletonGraphic.ShowPlayerRoleSpine(roldId, equipMap, IDLE1, isShowSkin);
        
        PlayDanceAnim();

        ui.nameTxt.SetText(GameEntity.DataCtrl.PlayerData.GetName());
        // The local player's name gets a distinct tint, while other users are shown in white.
        ui.nameTxt.SetColor(new Color(254f/255,225f/255,89f/255));
    }
    
    
    
    public void ShowView(bool isShow)
    {
        // The node stays hidden until one of the init methods has run, whatever isShow is.
        gameObject.SetActive(m_isInit & isShow);
    }

    private void PlayDanceAnim()
    {
        if (!ui || !ui.spineAnim_SkeletonGraphic)
        {
            return;
        }
        
        float delay;
        // The first play waits 1–5 s before the next switch, and later plays wait 5–10 s. The
        // sequence runs idle, dance, idle, and so on.
        if (m_animIndex < 0)
        {
            m_animIndex = 0;
            delay = RandomUtils.GetRandom(1f,5f);
        }
        else
        {
            m_animIndex = (m_animIndex + 1) % 2;
            delay = RandomUtils.GetRandom(5f,10f);
        }

        ui.spineAnim_SkeletonGraphic.Play(m_animIndex == 0 ? IDLE1 : DANCE2, 0, true);
        // Each run schedules the next one. Once the view or its graphic is destroyed, the check
        // above returns without scheduling, which ends the chain.
        GameEntity.TimerCtrl.Delay(delay, () => { PlayDanceAnim(); }, true);
    }
    
    private void OnClickItem()
    {
        if(m_userInfo == null)
        {
            return;
        }
        
        GameEntity.UICtrl.OpenWindow<UIArenaPlayerFightWindow>(win =>
        {
            win.InitView(m_userInfo, ArenaPlayerFightWinOpenSource.Christmas);
        });
    }
    
}
