/*
 * Drives the visuals of one mining device in the scene: tramcar, bulb, unlock and upgrade Spine
 * animations, a red dot, up to three miners and an auto-follow upgrade button. Start reads the
 * sibling Device component, loads the button, applies the current unlock and level state, starts
 * the miner loops and subscribes to global events. OnDestroy removes the same subscriptions. Apart
 * from currency change, each handler acts only when the event's int matches this device's id.
 * m_autonomyModule comes from Play or PreGenerateProduct and is needed before ore-loading events
 * have any effect.
 */
using Dortario.Framework;
using UnityEngine;
using Spine.Unity;
using UnityEngine.Events;
using DG.Tweening;
using ET;
using Random = UnityEngine.Random;

public class Ledge : DongHuaableBase
{
    [SerializeField]
    private SkeletonAnimation m_tramcarSpine;
    [SerializeField]
    private SkeletonAnimation m_bulbSpine;
    [SerializeField]
    private SkeletonAnimation m_unlockSpine;
    [SerializeField]
    private SkeletonAnimation m_spineUpgrade;

    [SerializeField]
    private Transform m_upgradeBtnPos;

    [SerializeField]
    private Transform m_reddot;

    [SerializeField]
    private Transform m_minerList;

    /// <summary>
    /// Null until Play or PreGenerateProduct runs; until then onLoadOre returns early.
    /// </summary>
    private AutonomyModule m_autonomyModule;
    private Act6UpgradeBtn_AutoFollow m_upgradeBtn;
    private Device m_device;
    void Start ()
    {
        // Must come first, since every refresh below reads m_device.Id or its level.
        m_device = GetComponent<Device>();
        // Not awaited, so m_upgradeBtn stays null until the prefab loads; handlers that arrive
        // earlier skip the button, and initUpgradeBtn applies the current state once it loads.
        initUpgradeBtn().Coroutine();
        updateReddot();
        updateMinerShow();
        playMinerAnim();

        // Each subscription here has a matching RemoveListener in OnDestroy with the same event
        // name and handler.
        GameEntity.EventCtrl.AddListener("ActivityTerrain6_LoadOre", onLoadOre);
        GameEntity.EventCtrl.AddListener("Event_OnDeviceUpgradeLvl", onDeviceUpgradeLevl);
        GameEntity.EventCtrl.AddListener("Event_OnDeviceBuild", onDeviceBuild);
        GameEntity.EventCtrl.AddListener("Event_Currency_Change", onCurrencyChange);
        GameEntity.EventCtrl.AddListener("Event_OnOpenUpgradeWindow", onOpenUpgradeWindow);
        GameEntity.EventCtrl.AddListener("Event_OnCloseUpgradeWindow", onCloseUpgradeWindow);
    }

    void OnDestroy()
    {
        GameEntity.EventCtrl.RemoveListener("ActivityTerrain6_LoadOre", onLoadOre);
        GameEntity.EventCtrl.RemoveListener("Event_OnDeviceUpgradeLvl", onDeviceUpgradeLevl);
        GameEntity.EventCtrl.RemoveListener("Event_OnDeviceBuild", onDeviceBuild);
        GameEntity.EventCtrl.RemoveListener("Event_Currency_Change", onCurrencyChange);
        GameEntity.EventCtrl.RemoveListener("Event_OnOpenUpgradeWindow", onOpenUpgradeWindow);
        GameEntity.EventCtrl.RemoveListener("Event_OnCloseUpgradeWindow", onCloseUpgradeWindow);
    }

    public override void OnShow()
    {
        base.OnShow();
        m_tramcarSpine.Play("start");
        m_bulbSpine.Play("start");
        m_bulbSpine.Play("bug",1);
        // Hidden on show; onOpenUpgradeWindow turns it on while this device's upgrade window is
        // open.
        m_spineUpgrade.SetActive(false);
    }

    public override async ETTask Play(float duration,AutonomyModule autonomyModule)
    {
        // Only stores the module, so onLoadOre can match its DeviceId and read HasProduct.
        m_autonomyModule = autonomyModule;
    }

    public override async ETTask PreGenerateProduct(AutonomyModule autonomyModule)
    {
        m_autonomyModule = autonomyModule;
        await base.PreGenerateProduct(autonomyModule);

        // While "submit" is playing, the completion callback in onLoadOre decides the next tramcar
        // state, so walking is not forced here.
        if (m_tramcarSpine.AnimationName != "submit")
        {
            m_tramcarSpine.Play("walk_full");
        }
    }

    public void PlayUnlockSpine()
    {
        m_unlockSpine.Play("start2", 0, false);
    }

    private async ETTask initUpgradeBtn()
    {
        // The button follows m_upgradeBtnPos; level, image and visibility are set only after the
        // prefab has loaded.
        m_upgradeBtn = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<Act6UpgradeBtn_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/Act6UpgradeBtn.prefab", m_upgradeBtnPos);
        m_upgradeBtn.SetLevel(m_device.Lvl);
        m_upgradeBtn.SetImgBtn("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Btn3_2.png");
        bool unlocked = GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.DataCtrl.TerrainData.CurrentScene, m_device.Id);
        // Locked devices keep the button hidden until onDeviceBuild shows it.
        m_upgradeBtn.gameObject.SetActive(unlocked);
        updateUpgradeArrow();
    }

    private void updateUpgradeArrow()
    {
        if (m_upgradeBtn == null)
        {
            return;
        }
        // At max level the arrow is off whatever the coin balance; otherwise it shows when coins
        // cover m_device.Cost.
        if (GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, m_device.Id) == m_device.MaxLvl)
        {
            m_upgradeBtn.SetShowArrow(false);
            return;
        }
        m_upgradeBtn.SetShowArrow(GameEntity.BackpackCtrl.CheckCountIsEnough(GamePropCfgHelper.GetPropIDByCurrencyEnum(CurrencyEnum.Coin), m_device.Cost));
    }
    /// <summary>
    /// 刷新红点
    /// </summary>
    private void updateReddot()
    {
        bool unlocked = GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.DataCtrl.TerrainData.CurrentScene, m_device.Id);
        // Scaling to zero hides the dot without deactivating it; the dot is visible only while the
        // device is locked.
        m_reddot.localScale = unlocked ? Vector3.zero : Vector3.one;
    }

    /// <summary>
    /// 刷新矿工的显现
    /// </summary>
    private void updateMinerShow()
    {
        int level = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, m_device.Id);
        // Needs at least three children. Example: level 150 shows miners 0 and 1, level 0 shows
        // none.
        m_minerList.GetChild(0).SetActive(level > 0);
        m_minerList.GetChild(1).SetActive(level >= 100);
        m_minerList.GetChild(2).SetActive(level >= 200);
    }

    /// <summary>
    /// 播放矿工动画
    /// </summary>
    private void playMinerAnim()
    {
        for (int i = 0,imax = m_minerList.childCount; i < imax; i++)
        {
            // Starts one independent loop per child, hidden miners included, so they animate as
            // soon as they appear.
            loopMinerAnim(m_minerList.GetChild(i).GetComponent<SkeletonAnimation>()).Coroutine();
        }
    }

    /// <summary>
    /// 循环矿工动画
    /// </summary>
    internal static async ETTask loopMinerAnim(SkeletonAnimation anim)
    {
        // Captured so the loop ends once the current terrain changes during the wait.
        int terrainId = GameEntity.Terrain.CurrentTerrainId;

        anim.Play("idle");
        // A random delay of 0 to 1 seconds keeps the miners out of step.
        await new WaitForSeconds(Random.Range(0f, 1f));

        if (terrainId != GameEntity.Terrain.CurrentTerrainId)
        {
            return;
        }

        // "dig" plays once and its completion restarts this method, giving an idle, wait, dig
        // cycle until the terrain changes.
        anim.Play("dig", 0, false).OnComplete(t =>
        {
            loopMinerAnim(anim).Coroutine();
        });
        
    }

     /// <summary>
     /// 处理转移矿物事件
     /// </summary>
     /// <param name="args"></param>
    private void onLoadOre(BaseEventArgs args)
    {
        // Arguments that are not EventArgsOne<int> are ignored.
        EventArgsOne<int> eventArgs = args as EventArgsOne<int>;
        if(eventArgs == null)
        {
            return;
        }
        // 判断是否是自己
        if(m_autonomyModule == null)
        {
            return;
        }
        // Matches against the module's DeviceId, not m_device.Id.
        if (eventArgs.param1 == m_autonomyModule.DeviceId)
        {
            m_tramcarSpine.Play("submit", 0, false).OnComplete(t =>
            {
                // HasProduct is read when "submit" finishes, not when the event arrived.
                if (m_autonomyModule.HasProduct)
                {
                    m_tramcarSpine.Play("walk_full");
                }
                else
                {
                    m_tramcarSpine.Play("start");
                }
            });
        }
    }

    private void onDeviceUpgradeLevl(BaseEventArgs args)
    {
        EventArgsOne<int> eventArgs = args as EventArgsOne<int>;
        if (eventArgs == null)
        {
            return;
        }
        if (eventArgs.param1 == m_device.Id)
        {
            int level = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, m_device.Id);
            // The button may still be loading; initUpgradeBtn reads the level itself once it
            // loads.
            if (m_upgradeBtn != null) m_upgradeBtn.SetLevel(level);
            updateUpgradeArrow();
            updateMinerShow();
        }
    }

    private void onDeviceBuild(BaseEventArgs args)
    {
        EventArgsOne<int> eventArgs = args as EventArgsOne<int>;
        if (eventArgs == null)
        {
            return;
        }
        if (eventArgs.param1 == m_device.Id)
        {
            // Building shows the button, hides the red dot and refreshes the miners from the new
            // level.
            if (m_upgradeBtn != null) m_upgradeBtn.gameObject.SetActive(true);
            updateReddot();
            updateMinerShow();
        }
    }

    private void onCurrencyChange(BaseEventArgs args)
    {
        // Not filtered by device: every currency change rechecks whether coins cover the cost.
        updateUpgradeArrow();
    }

    private void onOpenUpgradeWindow(BaseEventArgs args)
    {
        EventArgsOne<int> eventArgs = args as EventArgsOne<int>;
        if (eventArgs == null)
        {
            return;
        }
        if (eventArgs.param1 == m_device.Id)
        {
            m_spineUpgrade.SetActive(true);
            // The upgrade effect replaces the button while the window is open.
            if (m_upgradeBtn != null) m_upgradeBtn.gameObject.SetActive(false);
        }
    }

    private void onCloseUpgradeWindow(BaseEventArgs args)
    {
        EventArgsOne<int> eventArgs = args as EventArgsOne<int>;
        if (eventArgs == null)
        {
            return;
        }
        // For a locked device both the effect and the hidden button stay as they are when the
        // window closes.
        if (eventArgs.param1 == m_device.Id && GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.DataCtrl.TerrainData.CurrentScene, m_device.Id))
        {
            m_spineUpgrade.SetActive(false);
            if (m_upgradeBtn != null) m_upgradeBtn.gameObject.SetActive(true);
        }
    }
}
