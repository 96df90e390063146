/*
 * Base for walking human characters, adding skin, carried-product state, body-type-specific
 * animations and speech bubbles on top of CharacterBase. OnShow resets IsPickUpProduct, limits A*
 * lookups to graph 0, adds SkinModule, clears gear and awaits LoadSkin before the base show, then
 * starts the idle loop. Animation and bubble helpers do nothing while the current terrain differs
 * from the one the character spawned on. The latest bubble is kept in m_CurrentSayItem and hidden
 * at end of use.
 */
using System;
using ET;
using UnityEngine;
using Spine.Unity;
using Spine;
using Pathfinding;
using Action = System.Action;

public class HumanoidBase : CharacterBase
{
    // 人类专用模块
    public SkinModule SkinModule { get; private set; }

    // 是否拿起产品
    public bool IsPickUpProduct { get; set; }

    // 体型
    public BodyType BodyType { get; protected set; }

    public WeaponType WeaponType { get; protected set; }

    private SayItem_AutoFollow m_CurrentSayItem;

    #region Life Cycle

    protected override async ETTask OnShow(Vector3 spawnPosition, float waitTime = 0f, Func<CharacterBase, ETTask> onCreated = null)
    {
        IsPickUpProduct = false;

        // 这个角色在同一个层内走A*
        m_NN.graphMask = GraphMask.FromGraphIndex(0);

        // 添加公共模块
        SkinModule = await AddModule<SkinModule>();
        // Clears skin pieces before LoadSkin so the new skin starts from an empty set.
        ClearGear();

        // 调用基类Spawn
        await LoadSkin();      
        await base.OnShow(spawnPosition, waitTime, onCreated);

        // 显示后继续执行的逻辑...
        if (GameObject != null && m_SkeletonAnimation != null)
        {
            // Idle starts only when a GameObject and a skeleton exist after showing.
            PlayAnimation(CharacterAnim.Idle, true);
        }
    }

    protected override void OnEndUse()
    {
        m_CurrentSayItem?.Hide();
        m_CurrentSayItem = null;
        base.OnEndUse();
    }
    #endregion

    #region Move
    public override void Go(Vector2 position)
    {
        base.Go(position);
    }

    public override void Stop()
    {
        base.Stop();
        // Restarts Idle only when track 0 plays another clip, so an idle loop already running is
        // not reset.
        if (m_SkeletonAnimation.state.GetCurrent(0).Animation.Name != SpineConst.GetAnimName(CharacterAnim.Idle, BodyType))
        {
            PlayAnimation(CharacterAnim.Idle, true);
        }
    }

    /// <summary>
    /// 停止播放动画
    /// </summary>
    public void StopAnimation()
    {
        // 确保在所属层级
        if (TerrainIdWhenSpawned != GameEntity.Terrain.CurrentTerrainId)
        {
            return;
        }
        if (m_SkeletonAnimation == null)
        {
            m_SkeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
        }
        // An empty animation on track 0 with zero mix duration clears the pose at once.
        m_SkeletonAnimation?.AnimationState.SetEmptyAnimation(0, 0);
    }
    // 所有角色都会有的动画,到子类控制具体动画枚举
    public TrackEntry PlayAnimation(CharacterAnim anim, bool isLoop = false)
    {
        // 确保在所属层级
        if (TerrainIdWhenSpawned != GameEntity.Terrain.CurrentTerrainId)
        {
            return null;
        }
        if (m_SkeletonAnimation == null)
        {
            m_SkeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
        }
        
        // The name depends on BodyType, so one CharacterAnim maps to a different clip per body
        // size.
        var name = SpineConst.GetAnimName(anim, BodyType);

        if (m_SkeletonAnimation == null)
        {
            return null;
        }

        // Returns the track entry so callers can chain OnComplete; null means nothing played.
        return m_SkeletonAnimation.Play(name, 0, isLoop);
    }

    #endregion

    #region Item

    public virtual void AddGear(int equipId)
    {
        var cfg = EquipCfgHelper.GetEquipCfg(equipId);
        // Only weapons set WeaponType and the CombatModule weapon id; every slot, weapon included,
        // swaps its skin attachment.
        if (cfg.Slot == EquipSlot.Weapon)
        {
            WeaponType = cfg.WeaponType;
            if (TryGetModule<CombatModule>(out var combatModule))
            {
                combatModule.CurrentWeaponId = cfg.EquipId;
            }
        }

        SkinModule.ChangeSkinAttachment(cfg.Slot, cfg.EquipId);
    }

    private void ClearGear()
    {
        if (SkinModule == null)
        {
            return;
        }
        SkinModule.ClearSkin();
    }

    public async ETTask Say(string content, float duration = 1f)
    {
        m_CurrentSayItem = await CreateSayItemWithTerrainCheck();
        // Started without awaiting, so Say returns once the bubble exists, while SayWithEmoji and
        // Emoji await the bubble's OnShow.
        m_CurrentSayItem?.OnShow(content, duration, EmojiType.None).Coroutine();
    }

    public async ETTask SayWithEmoji(string content, EmojiType emojiType, float duration = 1f)
    {
        m_CurrentSayItem = await CreateSayItemWithTerrainCheck();
        if (m_CurrentSayItem == null)
        {
            return;
        }

        await m_CurrentSayItem.OnShow(content, duration, emojiType);
    }

    public async ETTask Emoji(EmojiType emojiType, float duration = 1f, bool withBackground = false)
    {
        m_CurrentSayItem = await CreateSayItemWithTerrainCheck();
        if (m_CurrentSayItem == null)
        {
            return;
        }

        await m_CurrentSayItem.OnShow(emojiType,duration,withBackground);
    }

    private async ETTask<SayItem_AutoFollow> CreateSayItemWithTerrainCheck()
    {
        if (TerrainIdWhenSpawned != GameEntity.Terrain.CurrentTerrainId)
        {
            return null;
        }

        // The terrain id is captured before the asynchronous creation so a terrain switch during
        // the await can be detected.
        var spawnedTerrainId = GameEntity.Terrain.CurrentTerrainId;

        if (gameObject == null || this == null)
        {
            return null;
        }
        // The bubble follows this transform at m_BarOffset with no time limit (float.MaxValue).
        var view = await GameEntity.AutoFollowCtrl
            .CreateAutoFollowEntityAsync<SayItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/SayItem.prefab", transform,float.MaxValue,  m_BarOffset);
        m_CurrentSayItem = view;
        
        // 如果创建之后地图发生变化, 需要直接将气泡关闭
        if (spawnedTerrainId != GameEntity.Terrain.CurrentTerrainId)
        {
            m_CurrentSayItem.Hide();
            return null;
        }

        return m_CurrentSayItem;
    }

    #endregion
}
