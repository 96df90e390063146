/*
 * Pooled supervisor character that shows its quality halo, skin and idle loop, and plays a short
 * celebration when the game reports a star-up or level-up for its id. OnBeginUse registers a
 * repeating timer and two event listeners. OnShow must follow it to set the id and spawn the skin,
 * and OnEndUse undoes both. The event handlers only raise a flag; the timer callback consumes it
 * once the main window is showing and no upgrade window is open, then runs the delayed state-item,
 * effect, sound and celebration sequence.
 */
using System;
using System.Collections.Generic;
using ET;
using EasyPoolKit;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;

public class Supervisor : GameObjectPoolItem, IClickable
{
    public int SupervisorId { get; private set; }
    
    public SkinModule SkinModule { get; private set; }
    
    private SkeletonAnimationStart emotionHappy;
    /// <summary>
    /// Set by either event handler for this supervisor and cleared by PlayStateChangeAnimation just
    /// before the display starts, so one event yields one display.
    /// </summary>
    private bool showStateChangeAnimation;
    /// <summary>
    /// Passed to the state item to choose its star-up or level-up look; if both events arrive
    /// before a display, the later one decides.
    /// </summary>
    private bool isStarUp;

    /// <summary>
    /// Halo animation name for each quality, looked up once per OnShow.
    /// </summary>
    private Dictionary<SupervisorQuality, string> animationDic = new()
    {
        { SupervisorQuality.Rare, "blue" },
        { SupervisorQuality.Epic, "purple" },
        { SupervisorQuality.Legendary, "orange" },
        { SupervisorQuality.Mythical, "red" }
    };

    protected override void OnBeginUse()
    {
        // Keyed by this instance, not by SupervisorId, which is only set later in OnShow, so
        // OnEndUse removes this supervisor's timer and no other's.
        GameEntity.TimerCtrl.AddTimer($"Supervisor_{GetHashCode()}_StateChange", 0, -1, PlayStateChangeAnimation);

        GameEntity.EventCtrl.AddListener("Supervisor_StarUp", ShowStarUp);
        GameEntity.EventCtrl.AddListener("Supervisor_LevelUp", ShowLevelUp);

        // Not awaited: emotionHappy stays null until loading finishes, and
        // PlayCelebrationAnimation copes with that.
        LoadEmotionHappy().Coroutine();
    }

    protected override void OnEndUse()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey($"Supervisor_{GetHashCode()}_StateChange");

        GameEntity.EventCtrl.RemoveListener("Supervisor_StarUp", ShowStarUp);
        GameEntity.EventCtrl.RemoveListener("Supervisor_LevelUp", ShowLevelUp);
        
        // Gives back the happy-emotion object loaded in OnBeginUse and drops the reference so the
        // pooled instance doesn't keep it.
        GameEntity.GameObjectPool.Release(emotionHappy);
        emotionHappy = null;

        if (SkinModule != null)
        {
            ObjectPoolKit.Despawn(SkinModule);
            SkinModule = null;
        }
    }

    public void OnShow(int supervisorId, Vector3 spawnPosition, int direction = 1)
    {
        transform.position = spawnPosition;
        // direction mirrors the supervisor horizontally: 1 keeps the prefab's facing, -1 flips it.
        transform.localScale = new Vector3(direction, 1, 1);
        SupervisorId = supervisorId;

        // A new skin is spawned on every show and despawned again in OnEndUse.
        SkinModule = ObjectPoolKit.Spawn<SkinModule>();
        SkinModule.SetOwner(gameObject);
        int appearanceId = SupervisorConfigHelper.GetAppearanceIdById(SupervisorId);
        
        transform.Find("Skins/HaloSpine").GetComponent<SkeletonAnimation>().Play(animationDic[SupervisorConfigHelper.GetQualityById(SupervisorId)] ?? "", 0, true);
        SkinModule.LoadBaseEquip(appearanceId);
        SkinModule.HideSlotImage("shadow");
        
        PlayIdleAnimation();
    }

    public void PlayEntranceAnimation()
    {
        SkinModule.SkeletonAnimation.Play("Entrance");
    }

    public void PlayIdleAnimation()
    {
        SkinModule.SkeletonAnimation.Play("normal/idle", 0, true);
    }

    public void PlayCelebrationAnimation()
    {
        emotionHappy?.Play();

        // Returns to the looping idle once the one-shot happy animation completes.
        SkinModule.SkeletonAnimation.Play("normal/emotion_happy").OnComplete(((args) => PlayIdleAnimation()));
    }

    private void PlayStateChangeAnimation()
    {
        // While any check below blocks, the flag stays set, so a later timer tick retries until
        // the main window is open and none of the three upgrade windows is.
        if (!showStateChangeAnimation)
            return;
        
        if (!GameEntity.UICtrl.HasOpen<MainWindow>())
            return;
        
        if (GameEntity.UICtrl.HasOpen<UIUpgradeWindow>())
            return;

        if (GameEntity.UICtrl.HasOpen<UISupervisorStarUpWindow>())
            return;

        if (GameEntity.UICtrl.HasOpen<UISupervisorLevelUpWindow>())
            return;

        // Cleared before the async sequence starts so later ticks don't start it a second time.
        showStateChangeAnimation = false;
        ShowSupervisorStateItem().Coroutine();
    }

    private void ShowStarUp(BaseEventArgs obj)
    {
        // Events with another argument type or for another supervisor id are ignored.
        var eventArgs = obj as EventArgsOne<int>;
        if (eventArgs == null)
            return;

        if (eventArgs.param1 != SupervisorId)
            return;

        showStateChangeAnimation = true;
        isStarUp = true;
    }

    private void ShowLevelUp(BaseEventArgs obj)
    {
        var eventArgs = obj as EventArgsOne<int>;
        if (eventArgs == null)
            return;

        if (eventArgs.param1 != SupervisorId)
            return;

        showStateChangeAnimation = true;
        isStarUp = false;
    }

    public void OnClick()
    {
        GameEntity.UICtrl.OpenWindow<UISupervisorLevelUpWindow>(win =>
        {
            win.RefreshWindow(SupervisorId);
        });
    }

    private async ETTask LoadEmotionHappy()
    {
        emotionHappy = await GameEntity.GameObjectPool.Show<SkeletonAnimationStart>("Assets/ResBundles/Prefabs/Other/EmotionHappy.prefab", transform);
    }

    private async ETTask ShowSupervisorStateItem()
    {
        await new WaitForSeconds(0.5f);

        var stateItem = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<SupervisorStateItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/SupervisorStateItem.prefab", transform, 1, Vector2.up * 1);
            
        stateItem.OnShow(isStarUp);
        GameEntity.EffectCtrl.Play(EffectEnum.GoldLight, transform.position);
        
        GameEntity.AudioCtrl.PlayAudio2D(164);

        PlayCelebrationAnimation();
    }
}
