/*
 * Runs the manager character that sits on an employee. SetOwner reads ManagerId from the manager
 * config for the owner's employee, and the setup and every handler use that id. On spawn it
 * subscribes to four global events and starts InitAutoFollow without awaiting it. InitAutoFollow
 * waits for Owner, then sets up the halo, the upgrade arrow, sorting and facing. It also takes a
 * clicker and two effects from the pool, may attach a floating automatic prompt, and starts an
 * idle-speech timer chain. The event handlers hide that prompt, play the happy reaction and
 * rate-limited speech, and refresh the arrow. Despawn undoes all of this and returns the pooled
 * objects.
 */
using ET;
using Dortario.Framework;
using MoreMountains.Feedbacks;
using Spine;
using System;
using UnityEngine;
using UnityEngine.Rendering;

public class SuperVisorModule : EmployeeModuleBase
{
    /// <summary>
    /// Set in SetOwner and reset to 0 on despawn; each event handler compares the event's id
    /// against it.
    /// </summary>
    public int ManagerId { get; private set; }
    /// <summary>
    /// An absolute Time.time. Harvest speech is suppressed before it, e.g. a say delay of 5 at time
    /// 100 gives 105.
    /// </summary>
    private float m_SayTimer;
    private float m_SayDelay;
    /// <summary>
    /// The name includes ManagerId so that each manager's timer is distinct. Despawn looks the
    /// timer up by this name, so it has to run before ManagerId is zeroed.
    /// </summary>
    private string m_TimerName => $"Idle Say.{ManagerId}";
    /// <summary>
    /// Reassigned each time IdleSay reschedules itself, so it always holds the latest timer in the
    /// chain.
    /// </summary>
    private TimerEvent m_IdleSay;
    private Clicker m_Clicker;
    private SkeletonAnimationStart m_EmotionHappy;
    private SkeletonAnimationStart m_UpgradeFx;

    /// <summary>
    /// Null when the manager has no device, when that device's automatic is already active, or
    /// after OnActiveAutomatic drops it.
    /// </summary>
    public AutomaticItem_AutoFollow AutomaticItem_AutoFollow { get; private set; }

    public override void OnObjectSpawn()
    {
        // An exception thrown by a subscription or by starting setup is logged and not propagated.
        // If it is thrown before base.OnObjectSpawn, that call is skipped.
        try
        {
            GameEntity.EventCtrl.AddListener("Manager_ActiveAutomatic", OnActiveAutomatic);
            GameEntity.EventCtrl.AddListener("Event_OnHarvestCompleted", OnHarvestCompleted);
            GameEntity.EventCtrl.AddListener("Manager_Piece_Change", OnManagerPieceChange);
            GameEntity.EventCtrl.AddListener("Manager_Lv_Change", OnManagerLvChange);
            // Fire-and-forget: the setup finishes later, after its pool loads, so the pooled
            // fields stay null until then.
            InitAutoFollow().Coroutine();
            base.OnObjectSpawn();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    public override void OnObjectDespawn()
    {
        // The timer is removed only if one with this manager's name exists.
        if (GameEntity.TimerCtrl.ExistTimer(m_TimerName))
        {
            GameEntity.TimerCtrl.RemoveTimer(m_IdleSay, false);
            m_IdleSay = null;
        }
        // Setup sets this order from config, so it is reset before the pooled owner is reused.
        Owner.SkeletonAnimation.GetComponent<SortingGroup>().sortingOrder = 0;

        Transform haloTr = Owner.transform.Find("Skins/#/Halo");
        if (haloTr != null)
        {
            haloTr.SetActive(false);
        }

        GameEntity.EventCtrl.RemoveListener("Manager_ActiveAutomatic", OnActiveAutomatic);
        GameEntity.EventCtrl.RemoveListener("Event_OnHarvestCompleted", OnHarvestCompleted);
        GameEntity.EventCtrl.RemoveListener("Manager_Piece_Change", OnManagerPieceChange);
        GameEntity.EventCtrl.RemoveListener("Manager_Lv_Change", OnManagerLvChange);

        // Zeroed only after the timer lookup above, because m_TimerName is built from it.
        ManagerId = 0;
        ReleaseObjects();
        base.OnObjectDespawn();
    }

    public override ModuleBase SetOwner(GameObject owner)
    {
        // The base call comes first so that Owner is assigned before its EmployeeId is read.
        var ret = base.SetOwner(owner);
        var managerConfig = ManagerCfgHelper.GetManagerCfgByEmployeeId(this.Owner.EmployeeId);
        this.ManagerId = managerConfig.managerID;

        return ret;
    }

    private async ETTask InitAutoFollow()
    {
        // Spawn can run before Owner is assigned, so nothing below touches Owner until it exists.
        await ETTaskUtils.WaitUntil(() => Owner != null);
        if (Owner.gameObject == null) { return; }
        Owner.AIPath.canMove = false;
        m_SayDelay = ManagerCfgHelper.GetSayDelay(ManagerId);
        // The first harvest speech is allowed only once the configured say delay has passed from
        // now.
        m_SayTimer = Time.time + m_SayDelay;

        void ActiveHaloTr(int terrainId)
        {
            Transform haloTr = Owner.transform.Find("Skins/#/Halo");
            if (haloTr == null)
            {
                return;
            }

            // Terrain 105 hides the halo; every other terrain shows it.
            bool show = terrainId != 105;
            haloTr.SetActive(show);
        }
        ActiveHaloTr(GameEntity.Terrain.CurrentTerrainId);

        void ActiveUpgradeArrowTr(bool show)
        {
            Transform transform = Owner.transform.Find("Skins/#/UpgradeArrow");
            if (transform == null)
            {
                return;
            }

            transform.SetActive(show);
        }
        {
            // Initial arrow state. OnManagerPieceChange and OnManagerLvChange recompute it later.
            var canUpgrade = GameEntity.Manager.CanManagerUpgrade(ManagerId);
            ActiveUpgradeArrowTr(canUpgrade);
        }

        Data_Manager cfg = ManagerCfgHelper.GetManagerCfg(ManagerId);
        // On terrain 106 the character is moved to the "FX" sorting layer; on any other terrain
        // the layer is left as it is.
        if (GameEntity.Terrain.CurrentTerrainId == 106)
        {
            Owner.SkeletonAnimation.GetComponent<SortingGroup>().sortingLayerName = "FX";
        }
        Owner.SkeletonAnimation.GetComponent<SortingGroup>().sortingOrder = cfg.SortingOrder;
        // A ScaleX of -1 mirrors the skeleton horizontally when the config marks it IsLeft.
        Owner.SkeletonAnimation.skeleton.ScaleX = cfg.IsLeft ? -1 : 1;
        // The terrain is captured before the pool awaits so that a terrain switch during loading
        // can be detected afterwards.
        var tempId = GameEntity.Terrain.CurrentTerrainId;

        m_Clicker = await GameEntity.GameObjectPool.Show<Clicker>("Assets/ResBundles/Prefabs/Other/Clicker.prefab");
        m_EmotionHappy = await GameEntity.GameObjectPool.Show<SkeletonAnimationStart>("Assets/ResBundles/Prefabs/Other/EmotionHappy.prefab", Owner.transform);
        m_UpgradeFx = await GameEntity.GameObjectPool.Show<SkeletonAnimationStart>("Assets/ResBundles/Prefabs/Other/ManagerUpgrade.prefab", Owner.transform);

        // The prompt is created only for a manager tied to a device whose automatic is not active
        // yet. It floats 1.2 units above the owner with no time limit.
        if (cfg.correspondDeviceID != 0 && !GameEntity.DataCtrl.Manager.IsManagerActiveAutomaticByDeviceId(cfg.correspondDeviceID))
        {
            AutomaticItem_AutoFollow = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<AutomaticItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/AutomaticItem.prefab", Owner.transform, float.PositiveInfinity, Vector2.up * 1.2f);
        }

        // If the terrain changed while loading, the prompt and pooled objects are discarded and
        // the idle timer is never started.
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            AutomaticItem_AutoFollow?.Hide();
            AutomaticItem_AutoFollow = null;
            ReleaseObjects();
            return;
        }
        AutomaticItem_AutoFollow?.OnShow(ManagerId, GameEntity.Manager.IsManagerCanAutomatic(ManagerId));

        // The upgrade effect stays hidden half a unit above the owner until PlayUpgradeAnimation
        // shows it.
        m_UpgradeFx.transform.SetParent(Owner.transform);
        m_UpgradeFx.SetActive(false);
        m_UpgradeFx.transform.localPosition = Vector2.up * .5f;
        m_EmotionHappy.transform.SetParent(Owner.transform);
        m_EmotionHappy.transform.localPosition = Vector2.zero;

        m_Clicker.transform.SetParent(Owner.transform);
        m_Clicker.transform.localPosition = Vector2.zero;
        // Moves the clicker to the end of the owner's children.
        m_Clicker.transform.SetAsLastSibling();
        m_Clicker.OnShow(onClick);
        // An offset of 0.75 with a height of 1.5 spans y from 0 to 1.5, so the click box rises
        // from the owner's origin.
        m_Clicker.BoxCollider2D.offset = new Vector2(0f, 0.75f);
        m_Clicker.BoxCollider2D.size = new Vector2(1f, 1.5f);
        // The idle-speech timer is started only if the config has idle lines. It fires once after
        // the say delay, and IdleSay continues the chain.
        if (ManagerCfgHelper.GetManagerCfg(ManagerId).idleSay.Length != 0)
        {
            m_IdleSay = GameEntity.TimerCtrl.AddTimer(m_TimerName, m_SayDelay, 1, IdleSay);
        }
    }

    private void IdleSay()
    {
        // The chain stops for good the first time the content comes back empty, because no new
        // timer is added.
        string content = ManagerCfgHelper.IdleSayContent(ManagerId);
        if (string.IsNullOrEmpty(content))
        {
            return;
        }

        Owner?.Say(content, 1f).Coroutine();

        float coolDown = ManagerCfgHelper.GetSayCoolDown(ManagerId);
        // Each line schedules the next one a cooldown later, e.g. a cooldown of 8 after a line at
        // 20 gives 28.
        m_IdleSay = GameEntity.TimerCtrl.AddTimer(m_TimerName, coolDown, 1, IdleSay);
    }

    public void UpdateIdleAnim()
    {
        // The looping idle animation plays while automatic is active or for a global manager;
        // otherwise the animation is stopped.
        bool isActiveAutomatic = GameEntity.DataCtrl.Manager.IsManagerActiveAutomatic(ManagerId);
        bool isGlobalManager = ManagerCfgHelper.IsGlobalManager(ManagerId);
        if (isActiveAutomatic || isGlobalManager)
        {
            Owner?.PlayAnimation(CharacterAnim.Idle_Yunying, true);
        }
        else
        {
            Owner?.StopAnimation();
        }
    }

    public void PlayUpgradeAnimation(Action onComplete = null)
    {
        // m_UpgradeFx is assigned during InitAutoFollow. onComplete is passed straight to the
        // effect's Play.
        m_UpgradeFx.SetActive(true);
        m_UpgradeFx?.Play(onComplete);
    }

    #region Event
    private void onClick()
    {
        // No device opens the detail window. A device without active automatic opens the automatic
        // window, and one with it active opens the detail window.
        var managerConfig = ManagerCfgHelper.GetManagerCfg(this.ManagerId);
        if (managerConfig.correspondDeviceID == 0)
        {
            GameEntity.UICtrl.OpenWindow<UIManagerDetailWindow>(a => a.ManagerID = this.ManagerId);
            return;
        }
        bool isActiveAutomatic = GameEntity.DataCtrl.Manager.IsManagerActiveAutomaticByDeviceId(managerConfig.correspondDeviceID);
        if (!isActiveAutomatic)
        {
            GameEntity.UICtrl.OpenWindow<UIManagerAutomaticWindow>(a => a.ManagerID = this.ManagerId);
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIManagerDetailWindow>(a => a.ManagerID = this.ManagerId);
        }
    }

    private void OnActiveAutomatic(BaseEventArgs obj)
    {
        // Once this manager's automatic is activated, the floating prompt is hidden and released.
        EventArgsOne<int> args = obj as EventArgsOne<int>;
        if (args != null && args.param1 == ManagerId)
        {
            AutomaticItem_AutoFollow?.Hide();
            AutomaticItem_AutoFollow = null;
        }
    }

    private void OnHarvestCompleted(BaseEventArgs obj)
    {
        EventArgsOne<int> args = obj as EventArgsOne<int>;
        // Matches on the device tied to this manager, not on the manager id.
        if (args != null && ManagerCfgHelper.GetDeviceId(ManagerId) == args.param1)
        {
            if (Owner.GameObject == null)
            {
                return;
            }

            m_EmotionHappy?.Play();
            // The happy animation plays once and then returns to the idle state chosen by
            // UpdateIdleAnim.
            Owner?.PlayAnimation(CharacterAnim.Emotion_Happy, false)?.OnComplete(_ => { UpdateIdleAnim(); });

            // Rate limit: after speaking at 100 with a cooldown of 10, the next harvest speech can
            // come at 110. Empty content leaves the timer unchanged.
            if (Time.time >= m_SayTimer)
            {
                string content = ManagerCfgHelper.HarvestSayContent(ManagerId);
                if (string.IsNullOrEmpty(content))
                {
                    return;
                }
                Owner?.Say(content, 1f).Coroutine();
                m_SayTimer = Time.time + ManagerCfgHelper.GetSayCoolDown(ManagerId);
            }
        }
    }

    private void OnManagerPieceChange(BaseEventArgs obj)
    {
        // Only param1, the manager id, is used. The arrow is recomputed because pieces can change
        // whether an upgrade is possible.
        var args = obj as EventArgsThree<int, bool, double>;
        if (args != null && args.param1 == ManagerId)
        {
            if (Owner.GameObject == null)
            {
                return;
            }
            var canUpgrade = GameEntity.Manager.CanManagerUpgrade(ManagerId);
            Owner?.transform.Find("Skins/#/UpgradeArrow")?.SetActive(canUpgrade);
        }
    }

    private void OnManagerLvChange(BaseEventArgs agrs)
    {
        // A level change can also change upgrade eligibility, so the arrow is recomputed the same
        // way.
        var args = agrs as EventArgsOne<int>;
        if (args != null && args.param1 == ManagerId)
        {
            if (Owner.GameObject == null)
            {
                return;
            }
            var canUpgrade = GameEntity.Manager.CanManagerUpgrade(ManagerId);
            Owner?.transform.Find("Skins/#/UpgradeArrow")?.SetActive(canUpgrade);
        }
    }
    #endregion

    private void ReleaseObjects()
    {
        // Each object is reparented under the pool before release so that it leaves the owner's
        // hierarchy, and each field is cleared so that repeated calls do nothing.
        if (m_Clicker != null)
        {
            m_Clicker.transform.SetParent(GameEntity.GameObjectPool.transform);
            GameEntity.GameObjectPool.Release(m_Clicker);
            m_Clicker = null;
        }
        if (m_EmotionHappy != null)
        {
            m_EmotionHappy.transform.SetParent(GameEntity.GameObjectPool.transform);
            GameEntity.GameObjectPool.Release(m_EmotionHappy);
            m_EmotionHappy = null;
        }
        if (m_UpgradeFx != null)
        {
            m_UpgradeFx.transform.SetParent(GameEntity.GameObjectPool.transform);
            GameEntity.GameObjectPool.Release(m_UpgradeFx);
            m_UpgradeFx = null;
        }
    }
}
