/*
 * Base for pooled battle units drawn with a Spine skeleton. OnBeginUse runs when the object is
 * taken from the pool: it caches the renderer, shadow and bone followers, then hides the unit.
 * OnShow binds the unit to a BattleWorld, adds the effect module, shows it, loads the skin and
 * only then sets IsInited. Public actions such as Attack, Hit and Die await protected animation
 * hooks that subclasses override, and those hooks decide when callbacks fire. Animation time scale
 * and move durations follow GameEntity.Battle.BattleSpeed, and OnEndUse disposes every module
 * before the object goes back to the pool.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using DG.Tweening;
using EasyPoolKit;
using Dortario.Framework;
using UnityEngine.Rendering;
using ET;
using Dortario.Game.Battle;

/// <summary>
/// 战斗单位基类
/// </summary>
public abstract class BattleCharacterBase : GameObjectPoolItem
{
    #region 属性
    /// <summary>
    /// Set in OnShow. PlayAudio and IsMoveRelativeStillWithBg read it without a null check, so they
    /// need OnShow to have run.
    /// </summary>
    protected BattleWorld battleField; // 战局
    public CharacterDirection Direction { get; protected set; } = CharacterDirection.Right; // 当前朝向
    protected GameObject m_GameObject;
    /// <summary>
    /// Never assigned in this class; Attack passes it to CreateBullet when IsFireBullet is true.
    /// </summary>
    protected int m_BulletId;
    /// <summary>
    /// Last requested destination. UpdateMoveAnim compares it with the current position to pick the
    /// idle or the move animation.
    /// </summary>
    protected Vector3 m_TargetPos; // 目标位置
    protected MeshRenderer m_MeshRenderer;
    protected SkeletonAnimation m_SkeletonAnimation; // 动画组件
    
    protected BoneFollower m_BulletFireBoneFollower;
    protected Transform m_Shadow;
    protected BoneFollower m_ShadowBoneFollower;
    
    protected UIBattleCharacterAttentionItem_AutoFollow m_AttentionItem;

    /// <summary>
    /// Holds at most one module per runtime type. AddModule fills it, RemoveModule drops single
    /// entries, and OnEndUse disposes and clears all of them.
    /// </summary>
    protected readonly Dictionary<Type, ModuleBase> m_Modules = new Dictionary<Type, ModuleBase>();
    /// <summary>
    /// False from pool spawn until OnShow has loaded the skin, and false again after OnEndUse.
    /// </summary>
    public bool IsInited { get; private set; }
    public bool IsFireBullet { get; protected set; }
    public Transform HitTrans { get; private set; }
    public Transform BulletFireTrans { get; private set; }
    public BattleEffectModule EffectModule { get; private set; }
    #endregion

    #region 生命周期
    private void Awake()
    {
        // Unity's == treats a destroyed object as null, so OnShow's null test on this cached
        // reference also catches a destroyed unit.
        m_GameObject = gameObject;
    }

    protected override void OnBeginUse()
    {
        IsInited = false;
        // Components are looked up again on every spawn. Hide then keeps the unit invisible until
        // OnShow calls Show.
        GetAllComponents();
        Hide();
    }

    /// <summary>
    /// 出场
    /// </summary>
    public virtual async ETTask OnShow(BattleWorld battleWorld, Vector3 spawnPosition, CharacterDirection direction = CharacterDirection.Right)
    {
        // On this early exit nothing is bound and IsInited stays false.
        if (m_GameObject == null)
            return;

        battleField = battleWorld;
        m_TargetPos = spawnPosition;
        transform.position = spawnPosition;
        Direction = direction;
        // Added before Show and LoadSkin so that effect calls have a module. A repeated OnShow
        // without a release returns the existing module through AddModule's duplicate branch.
        EffectModule = await AddModule<BattleEffectModule>();
        Show();
        await LoadSkin();
        UpdateMoveAnim();
        // Set last, so IsInited is true only once the skin and the first animation are in place.
        IsInited = true;
    }

    protected override void OnEndUse()
    {
        IsInited = false;
        // Stops the DOTween tweens on the transform, such as those started by MoveByDuration and
        // MoveBySpeed, before the object is reused.
        transform.DOKill();
        foreach (var pair in m_Modules)
        {
            pair.Value.Dispose();
        }
        m_Modules.Clear();
        // Hides the attention item and drops the reference, so the next use creates a fresh one in
        // CreateAttentionItem.
        m_AttentionItem?.Hide();
        m_AttentionItem = null;
    }

    public void Show()
    {
        // Show and Hide dereference m_MeshRenderer and m_Shadow, so GetAllComponents must have
        // found both; a prefab without a Shadow child fails here.
        m_MeshRenderer.enabled = true;
        m_Shadow.SetActive(true);
    }

    public void Hide()
    {
        m_MeshRenderer.enabled = false;
        m_Shadow.SetActive(false);
    }
    #endregion

    #region 基础属性方法
    /// <summary>
    /// 设置朝向
    /// </summary>
    public void SetDirection(CharacterDirection direction)
    {
        Direction = direction;
        UpdateDirection();
    }

    // 更新朝向
    private void UpdateDirection()
    {
        m_SkeletonAnimation.skeleton.ScaleX = (float)Direction; // 1:右 -1:左
    }
    #endregion

    /// <summary>
    /// 获取spine动画名称
    /// </summary>
    /// <returns></returns>
    protected abstract string GetAnimName<T>(T anim) where T : Enum;

    /// <summary>
    /// 获取所有组件
    /// </summary>
    protected virtual void GetAllComponents()
    {
        m_SkeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
        // Clears animation tracks left over from the object's previous use.
        m_SkeletonAnimation.ClearState();
        m_MeshRenderer = m_SkeletonAnimation.transform.GetComponent<MeshRenderer>();
        m_Shadow = m_SkeletonAnimation.transform.Find("Shadow");
        m_ShadowBoneFollower = m_Shadow.GetComponent<BoneFollower>();
        // HitTrans and BulletFireTrans are direct children found by name. Attack and its bullets
        // use the target's HitTrans without null checks.
        HitTrans = transform.Find("HitTrans");
        BulletFireTrans = transform.Find("BulletFireTrans");
        m_BulletFireBoneFollower = BulletFireTrans.GetComponent<BoneFollower>();
    }

    private void SetShadowBoneFolower()
    {
        // If the skeleton has a "shadow" bone, the shadow follows it. Otherwise both boneName and
        // bone are cleared, so no bone bound earlier stays in use.
        if (m_ShadowBoneFollower == null)
            return;

        if (m_SkeletonAnimation.skeleton.FindBone("shadow") != null)
        {
            m_ShadowBoneFollower.SetBone("shadow");
            return;
        }

        m_ShadowBoneFollower.boneName = string.Empty;
        m_ShadowBoneFollower.bone = null;
    }
    
    protected virtual void SetBulletFireBoneFollower()
    {
        if (m_BulletFireBoneFollower == null)
            return;

        // Bone lookup order is "BulletPosition" first, then "CakePostion". If the unit does not
        // fire bullets, or neither bone exists, the follower is cleared.
        if (IsFireBullet)
        {
            if (m_SkeletonAnimation.skeleton.FindBone("BulletPosition") != null)
            {
                m_BulletFireBoneFollower.SetBone("BulletPosition");
                return;
            }

            if (m_SkeletonAnimation.skeleton.FindBone("CakePostion") != null)
            {
                m_BulletFireBoneFollower.SetBone("CakePostion");
                return;
            }
        }
        
        m_BulletFireBoneFollower.boneName = string.Empty;
        m_BulletFireBoneFollower.bone = null;
    }

    protected void ResetBulletFireBoneFollower()
    {
        // Clears only the name; the bone reference is left as it is.
        m_BulletFireBoneFollower.boneName = string.Empty;
    }

    #region 动画相关

    /// <summary>
    /// 加载皮肤
    /// </summary>
    protected virtual async ETTask LoadSkin()
    {
        // The base version awaits nothing. It rebinds the bone followers to the current skeleton,
        // then refreshes the facing and the move or idle animation. OnShow calls UpdateMoveAnim
        // once more after this.
        SetBulletFireBoneFollower();
        SetShadowBoneFolower();
        UpdateDirection();
        UpdateMoveAnim();
    }

    /// <summary>
    /// 设置渲染层级
    /// </summary>
    /// <returns></returns>
    public void SetSortingOrder(int sortingOrder)
    {
        m_MeshRenderer.sortingOrder = sortingOrder;
    }

    /// <summary>
    /// 获取宽度
    /// </summary>
    /// <returns></returns>
    public float GetWidth()
    {
        return m_MeshRenderer.bounds.size.x;
    }

    /// <summary>
    /// 瞬移
    /// </summary>
    /// <param name="targetPos"></param>
    public virtual void ChangePos(Vector3 targetPos)
    {
        transform.position = targetPos;
    }

    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="targetPos"></param>
    /// <returns></returns>
    public virtual async ETTask MoveByDuration(Vector3 targetPos, float duration)
    {
        m_TargetPos = targetPos;
        // Scales the duration by battle speed; for example, 2 seconds at speed 2 becomes 1 second.
        // The move animation starts without being awaited and runs alongside the tween.
        duration /= GameEntity.Battle.BattleSpeed;
        MoveAnim().Coroutine();
        bool isAnimFinish = false;
        transform.DOMove(targetPos, duration).OnComplete(() => { isAnimFinish = true; });
        // Suspends until the tween's OnComplete sets the flag, then switches to the idle
        // animation.
        await new WaitUntil(() => isAnimFinish);
        IdleAnim().Coroutine();
    }

    /// <summary>
    /// 移动到目标点
    /// </summary>
    /// <param name="targetPos"></param>
    /// <param name="speed"></param>
    /// <returns></returns>
    public virtual async ETTask MoveBySpeed(Vector3 targetPos, float speed)
    {
        m_TargetPos = targetPos;
        // With SetSpeedBased the second DOMove argument is a speed rather than a duration, so it
        // is multiplied by battle speed; for example, 3 at speed 2 becomes 6 units per second, at
        // a linear ease.
        speed *= GameEntity.Battle.BattleSpeed;
        MoveAnim().Coroutine();
        bool isAnimFinish = false;
        transform.DOMove(targetPos, speed).SetSpeedBased().SetEase(Ease.Linear)
            .OnComplete(() => { isAnimFinish = true; });
        await new WaitUntil(() => isAnimFinish);
        IdleAnim().Coroutine();
    }

    /// <summary>
    /// 更新移动动画
    /// </summary>
    public virtual void UpdateMoveAnim()
    {
        // GetMoveDir turns the stored target into a direction, and battleField decides whether
        // that direction counts as standing still against the background.
        if (IsMoveRelativeStillWithBg(m_TargetPos))
            IdleAnim().Coroutine();
        else
            MoveAnim().Coroutine();
    }

    protected MoveDir GetMoveDir(Vector3 targetPos)
    {
        // Only x is compared, with a 0.01 tolerance. A target at x 5.005 against a position of 5.0
        // gives Still; y and z are ignored.
        if (Math.Abs(targetPos.x - transform.position.x) < 0.01f)
            return MoveDir.Still;

        if (targetPos.x > transform.position.x)
            return MoveDir.Right;

        return MoveDir.Left;
    }

    protected bool IsMoveRelativeStillWithBg(Vector3 targetPos)
    {
        return battleField.IsRelativeStillWithBg(GetMoveDir(targetPos));
    }

    /// <summary>
    /// 受击
    /// </summary>
    /// <returns></returns>
    public virtual async ETTask Hit()
    {
        // Waits for the hit animation and then the idle animation. With the empty base hooks, both
        // complete at once.
        await HitAnim();
        await IdleAnim();
    }

    /// <summary>
    /// 死亡
    /// </summary>
    /// <returns></returns>
    public virtual async ETTask Die()
    {
        // Hides the battle effects and the renderer after the death animation. It does not return
        // the object to the pool.
        await DieAnim();
        HideAllBattleEffects();
        Hide();
    }

    /// <summary>
    /// 普通攻击
    /// </summary>
    /// 
    public virtual async ETTask Attack(BattleCharacterBase target, Action onAttack)
    {
        // AttackAnim decides when the callback runs. A bullet unit spawns a bullet from
        // BulletFireTrans toward the target's HitTrans and hands onAttack to it. A melee unit
        // plays the default hit effect at the target and invokes onAttack straight away.
        await AttackAnim(target.HitTrans.position, () =>
        {
            if (IsFireBullet)
            {
                // Converting to Vector2 drops the z coordinate of the fire point.
                Vector2 startPos = BulletFireTrans.position;
                GameEntity.Bullet.CreateBullet(m_BulletId, startPos, target.HitTrans, onAttack).Coroutine();
            }
            else
            {
                PlayEffect(EffectEnum.Hit_Default, target.HitTrans.position);
                onAttack?.Invoke();
            }
        });
    }


    public virtual async ETTask SkillAttack(BattleCharacterBase target, Action onSkillAttack)
    {
        await SkillAttackAnim(() =>
        {
            // The fireball's target position is read when the hook invokes the callback, not when
            // SkillAttack is called.
            GameEntity.Bullet.CreateExplosiveFireball(target.HitTrans.position, onSkillAttack).Coroutine();
        });
    }

    public virtual async ETTask SkillHeal(Action onSkillHeal)
    {
        await SkillHealAnim(onSkillHeal);
    }
    /// <summary>
    /// 毒技能
    /// </summary>
    /// <param name="target"></param>
    /// <param name="onSkillPoison"></param>
    /// <returns></returns>
    public virtual async ETTask SkillPoison(BattleCharacterBase target, Action onSkillPoison)
    {
        await SkillPoisonAnim(() =>
        {
            GameEntity.Bullet.CreateMushroomBall(target.HitTrans.position, onSkillPoison).Coroutine();
        });
    }

    
    
    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="anim"></param>
    /// <param name="isLoop"></param>
    /// <param name="trackIndex"></param>
    public TrackEntry PlayAnim<T>(T anim, bool isLoop = false, int trackIndex = 0) where T : Enum
    {
        // The time scale is refreshed on every call, so a change in battle speed applies from the
        // next animation played.
        m_SkeletonAnimation.timeScale = GameEntity.Battle.BattleSpeed;
        string animName = GetAnimName(anim);
        var curAnim = m_SkeletonAnimation.AnimationState.GetCurrent(trackIndex);
        // A looping animation that is already looping on the same track is returned as is, so it
        // does not restart. Non-looping requests always start over.
        if (curAnim?.Animation.Name == animName && isLoop && curAnim.Loop)
            return curAnim;
        
        return m_SkeletonAnimation.Play(animName, trackIndex, isLoop);
    }

    public async ETTask PlayAndWaitComplete<T>(T anim) where T : Enum
    {
        m_SkeletonAnimation.timeScale = GameEntity.Battle.BattleSpeed;
        string animName = GetAnimName(anim);
        await m_SkeletonAnimation.PlayAndWaitComplete(animName);
    }

    /// <summary>
    /// 在duration时间内播放动画
    /// </summary>
    /// <param name="anim"></param>
    /// <param name="duration"></param>
    public TrackEntry PlayAnimInSec<T>(T anim, float duration) where T : Enum
    {
        m_SkeletonAnimation.timeScale = GameEntity.Battle.BattleSpeed;
        string animName = GetAnimName(anim);
        return m_SkeletonAnimation.PlayInSec(animName, duration);
    }
    #endregion

    #region Effect

    public void PlayAudio(int audioId)
    {
        // Sound plays only while the main tab matches the battle type: Explore with Explore, Arena
        // with Challenge, WorldBoss with Terrain. Other battle types always play. For example, an
        // Arena battle while the Explore tab is open stays silent.
        var tab = GameEntity.MainTab.CurrentTab;
        switch (battleField.BattleType)
        {
            case BattleType.Explore:
                if (tab != MainTabEnum.Explore)
                {
                    return;
                }
                break;
            case BattleType.Arena:
                if (tab != MainTabEnum.Challenge)
                {
                    return;
                }
                break;
            case BattleType.WorldBoss:
                if (tab != MainTabEnum.Terrain)
                {
                    return;
                }
                break;
            default:
                break;
        }
        GameEntity.AudioCtrl.PlayAudio2D(audioId);
    }

    public void PlayAudio(AutoPlayTag tag)
    {
        // Converts the tag to an audio id, then applies the same tab check as the overload above.
        var audioID = AudioCfgHelper.GetIDByTag(tag);
        PlayAudio(audioID);
    }

    /// <summary>
    /// The base hooks are empty and never invoke their callbacks. An onAttack, onSkillAttack,
    /// onSkillHeal or onSkillPoison callback runs only if a subclass override calls it.
    /// </summary>
    protected virtual async ETTask IdleAnim()
    {
    }

    protected virtual async ETTask MoveAnim()
    {
    }

    protected virtual async ETTask HitAnim()
    {
    }

    protected virtual async ETTask DieAnim()
    {
    }

    protected virtual async ETTask SkillAttackAnim(Action onSkillAttack)
    {
    }

    protected virtual async ETTask SkillHealAnim(Action onSkillHeal)
    {
    }
    protected virtual async ETTask SkillPoisonAnim(Action onSkillPoison)
    {
    }

    protected virtual async ETTask AttackAnim(Vector3 targetPos, Action onAttack)
    {
    }

    public void PlayEffect(EffectEnum effect, Vector3 worldPos)
    {
        GameEntity.EffectCtrl.Play(effect, worldPos, new Vector3(), new Vector3(), null, false, 0f);
    }

    public void ShowBattleEffect(BattleAttributeEnum attr, bool isLoop, params object[] args)
    {
        // EffectModule is assigned in OnShow, so these three effect calls need OnShow to have run
        // first.
        EffectModule.ShowEffect(attr, isLoop, args);
    }

    public void HideBattleEffect(BattleAttributeEnum attr)
    {
        EffectModule.HideEffect(attr);
    }

    public void HideAllBattleEffects()
    {
        EffectModule.HideAllEffects();
    }
    #endregion

    #region 模块
    public bool TryGetModule<T>(out T t) where T : ModuleBase
    {
        // The lookup uses the exact type T. A module registered under a derived type is not found
        // through its base type. A missing module is logged and gives false.
        if (m_Modules.TryGetValue(typeof(T), out ModuleBase module))
        {
            t = module as T;
            return t != null;
        }
        Debug.Log(string.Format("{0} - 找不到 {1}", name, typeof(T)));
        t = default(T);
        return false;
    }

    protected async ETTask<T> AddModule<T>() where T : ModuleBase, new()
    {
        // Taken from ObjectPoolKit and bound to this GameObject before it is registered.
        T module = ObjectPoolKit.Spawn<T>();
        module.SetOwner(gameObject);
        // Keyed by runtime type; a second module of the same type is released and the existing one
        // is used instead.
        if (!m_Modules.ContainsKey(module.GetType()))
            m_Modules.Add(module.GetType(), module);
        else
        {
            Debug.Log("重复添加模块");
            module.Dispose();
            module = (T)m_Modules[typeof(T)];
        }
        return module;
    }

    public void RemoveModule<T>() where T : ModuleBase
    {
        // Disposes the module before removing its entry. Does nothing if no module of type T is
        // registered.
        if (m_Modules.ContainsKey(typeof(T)))
        {
            m_Modules[typeof(T)].Dispose();
            m_Modules.Remove(typeof(T));
        }
    }
    #endregion

    #region 对话UI
    public void ShowTextEffect(BattleTextEffectEnum effect)
    {
        var offset = new Vector3(0, 3.5f, 0);
        // Floating text appears 3.5 units above the unit with up to 0.4 of random x offset. HP
        // text uses 2.6 units and 0.2. Both are raised as Battle_TextEffect_Show events.
        Vector3 pos = GetTextEffectRandomPos(transform.position + offset, 0.4f);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2(GameEventDefines.Battle_TextEffect_Show, effect, pos));
    }
    public void ShowHPTextEffect(BattleTextEffectEnum effect, double value)
    {
        var offset = new Vector3(0f, 2.6f, 0);
        Vector3 pos = GetTextEffectRandomPos(transform.position + offset, 0.2f);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3(GameEventDefines.Battle_TextEffect_Show, effect, pos, value));
    }

    private Vector3 GetTextEffectRandomPos(Vector3 originPos,float xRandomOffset)
    {
        // Abs makes the range symmetric whatever the sign of the input; for example, -0.4 or 0.4
        // both give the range -0.4 to 0.4.
        var minOffset = -Mathf.Abs(xRandomOffset);
        var maxOffset = Mathf.Abs(xRandomOffset);

        float offsetX = RandomUtils.GetRandom(minOffset, maxOffset);
        return originPos + new Vector3(offsetX,0, 0);
    }
    #endregion

    /// <summary>
    /// 展示关注提示
    /// </summary>
    public void ShowAttentionItem()
    {
        // Runs without being awaited. Creation finishes asynchronously on the first call.
        CreateAttentionItem().Coroutine();
        
    }

    /// <summary>
    /// 隐藏关注提示
    /// </summary>
    public void HideAttentionItem()
    {
        // Plays the hide animation but keeps the item, so a later ShowAttentionItem reuses it.
        m_AttentionItem?.HideAnim();
    }
    
    private async ETTask CreateAttentionItem()
    {
        // The item is created once per pool use and reused until OnEndUse sets the reference to
        // null.
        if (m_AttentionItem == null)
        {
            m_AttentionItem = await GameEntity.AutoFollowCtrl
                .CreateAutoFollowEntityAsync<UIBattleCharacterAttentionItem_AutoFollow>("Assets/ResBundles/Prefabs/UI/Battle/UIBattleCharacterAttentionItem.prefab", transform);
        }
        m_AttentionItem.ShowAnim();
    }
}
