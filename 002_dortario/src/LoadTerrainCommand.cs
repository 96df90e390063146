/*
 * Handles the terrain-entry command by loading the scene for a terrain id and driving the loading
 * screen through the scene controller's callbacks. Run stores the target id and the flags derived
 * from it in fields, then passes OnStartLoad, OnLoadProgress, OnLoadDone and OnStartUnload to
 * LoadSceneAsync. These callbacks read those same fields, so the fields must be set before the
 * load starts. OnLoadDone initialises either the main-terrain systems or the activity-terrain
 * systems. It then hands off to a coroutine that waits for terrain info, opens the matching
 * windows, plays a pending story and hides the loading window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;
using Dortario.Game.Loot;
using UnityEngine;

[EventCommand("CMD_EnterTerrain")]
class LoadTerrainCommand : BaseCommand
{
    /// <summary>
    /// Holds the terrain id of the current load, or -1 until Run receives valid arguments; every
    /// callback reads it.
    /// </summary>
    private int nowLoadSceneId = -1;
    private bool isShowLoadTitle;
    private bool isMainTerrainChange = false;
    private bool isEnterActivityTerrain = false;
    private bool isFirstEnter = false;
    /// <summary>
    /// Holds Time.time from OnStartLoad, so OnLoadDone can log how long the scene load took.
    /// </summary>
    private float time;
    private string curLoadingDesc;
    /// <summary>
    /// SetLoadingDesc ignores a new tip within one second of this time.
    /// </summary>
    private DateTime lastChangeLoadingDescTime;

    protected override void Run(BaseEventArgs args)
    {
        // Only EventArgsTwo<int, bool> starts a load, and other argument types are ignored. param1
        // is the terrain id and param2 is the show-title flag passed to the loading window.
        if (args is EventArgsTwo<int, bool> sceneArgs)
        {
            nowLoadSceneId = sceneArgs.param1;
            isShowLoadTitle = sceneArgs.param2;
            var sceneToLoad = TerrainCfgHelper.GetTerrainCfg(nowLoadSceneId).SceneName;
            isEnterActivityTerrain = ActivityTerrainCfgHelper.IsActivityTerrain(nowLoadSceneId);
            // A main-terrain change needs a non-activity terrain, a non-null previous scene type
            // and an id different from CurrentTerrainScene. For example, going from terrain 3 to
            // terrain 4 sets it, while reloading terrain 3 does not.
            isMainTerrainChange = !isEnterActivityTerrain && GameEntity.GameSceneCtrl.LastSceneType != null && nowLoadSceneId != GameEntity.DataCtrl.TerrainData.CurrentTerrainScene;
            isFirstEnter = GameEntity.DataCtrl.TerrainData.IsFirstEnter(nowLoadSceneId);
            GameEntity.Terrain.IsFirstEnter = isFirstEnter;
            GameEntity.SceneCtrl.LoadSceneAsync(sceneToLoad, OnStartLoad, OnLoadProgress, OnLoadDone, OnStartUnload);
        }
    }

    /// <summary>
    /// 开始加载
    /// </summary>
    private void OnStartLoad()
    {
        time = Time.time;
        // Opens the loading window first, then reports 0.2, which maps to the first tip.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_ShowLoadingWindow", isShowLoadTitle));
        SetLoadingProgress(0.2f);
        // Terrain data switches to the new scene here. OnStartUnload reads IsInActivityScene to
        // choose which windows to close, so it sees the old scene's value only if it runs before
        // this.
        GameEntity.DataCtrl.TerrainData.IsInActivityScene = isEnterActivityTerrain;
        GameEntity.DataCtrl.TerrainData.CurrentScene = nowLoadSceneId;
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("LoadTerrain_OnStartLoad", isMainTerrainChange));

        PlayTerrainBGM(nowLoadSceneId);

        if (isEnterActivityTerrain)
        {
            GameEntity.SystemCtrl.InitAndUnlockSystemsWhenEnterActTerrain();
        }
    }

    /// <summary>
    /// Plays the terrain's configured BGM on the Terrain tab. It does nothing if the config is
    /// missing or its audio id is zero or negative.
    /// </summary>
    private void PlayTerrainBGM(int terrainId)
    {
        var terrain = TerrainCfgHelper.GetTerrainCfg(terrainId);
        if (terrain == null)
            return;
        if (terrain.audio <= 0)
            return;
        GameEntity.AudioCtrl.PlayBGMByTab(terrain.audio, MainTabEnum.Terrain);
    }

    /// <summary>
    /// Mirrors PlayTerrainBGM: it stops the configured BGM under the same guards.
    /// </summary>
    private void StopTerrainBGM(int terrainId)
    {
        var terrain = TerrainCfgHelper.GetTerrainCfg(terrainId);
        if (terrain == null)
            return;
        if (terrain.audio <= 0)
            return;
        GameEntity.AudioCtrl.StopBGMByTab(terrain.audio, MainTabEnum.Terrain);
    }

    /// <summary>
    /// Ignores the loader's progress; the bar moves only through the fixed SetLoadingProgress
    /// steps.
    /// </summary>
    private void OnLoadProgress(float progress)
    {
    }

    /// <summary>
    /// 加载完成
    /// </summary>
    private void OnLoadDone()
    {
        Debug.LogWarning(" LoadScene:" + (Time.time - time).ToString());

        ProcessCamera();

        // Records whether LoadTerrainInfo was started, so the catch block starts it only when the
        // exception came earlier. LoadSceneOtherData waits on Terrain.IsLoaded.
        bool terrainInfoStarted = false;
        try
        {
            GameEntity.BigMap.TryInitNewTerrainData();

            GameEntity.AutoFollowCtrl.InitCtrl();
            if (!isEnterActivityTerrain)
            {
                GameEntity.MainTaskCtrl.InitCtrl();
                GameEntity.Battle.CreateBattleWorld(BattleType.Explore).Coroutine();
                // The story playing state is set only on the first entry to terrain ids up to 2.
                if (isFirstEnter && nowLoadSceneId <= 2)
                    GameEntity.Story.SetPlayingState(true);
            }
            else
            {
                GameEntity.ActivityTerrainTask.InitCtrl();
                GameEntity.ActGrowthPack.InitCtrl();
                GameEntity.ActBundle.InitCtrl();
                GameEntity.SlotMachine.InitCtrl();
            }

            terrainInfoStarted = true;
            // Starts without being awaited; LoadSceneOtherData watches Terrain.IsLoaded to know
            // when it has finished.
            GameEntity.Terrain.LoadTerrainInfo(nowLoadSceneId).Coroutine();

            if (isEnterActivityTerrain)
            {
                GameEntity.SlotMachine.InitCtrl();
                GameEntity.ZombieTD.InitCtrl();
                GameEntity.ActivityTerrain.CheckTerrainUpgrade();
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Error in loading ?-0.5f:" + e);
            if (!terrainInfoStarted)
                GameEntity.Terrain.LoadTerrainInfo(nowLoadSceneId).Coroutine();
        }
        // Progress and the rest of the flow continue even when initialisation threw.
        SetLoadingProgress(0.5f);
        GameEntity.OfflineIncome.SaveTerrainEnterTime();
        // The remaining steps run as a coroutine on the timer controller, so OnLoadDone returns at
        // once.
        GameEntity.TimerCtrl.DoStartCoroutine( LoadSceneOtherData());
    }

    /// <summary>
    /// 相机另外处理
    /// </summary>
    private void ProcessCamera()
    {
        // Collects every camera that FindObjectsOfType returns, keeps the main and UI cameras, and
        // deactivates the rest.
        var cameraSet = new HashSet<Camera>(UnityEngine.Object.FindObjectsOfType<Camera>());
        cameraSet.Remove(GameEntity.CameraCtrl.mainCamera);
        cameraSet.Remove(GameEntity.UICtrl.UICamera);
        foreach (var temp in cameraSet)
        {
            temp.SetActive(false);
        }
    }
    
    /// <summary>
    /// Turns async window opening into a coroutine. The local ETTask opens windows in order, and
    /// the loop yields each frame until the finally block sets isFinish, so a failed open still
    /// lets loading continue.
    /// </summary>
    private IEnumerator OpenWindow()
    {
        bool isFinish = false;
        waitTask().Coroutine();
        while (!isFinish)
        {
            yield return null;
        }

        async ETTask waitTask()
        {
            try
            {
                if (!isEnterActivityTerrain)
                {
                   await GameEntity.UICtrl.OpenWindowAsync<UITopWindow>();
                   await GameEntity.UICtrl.OpenWindowAsync<UIBottomWindow>();
                   await GameEntity.UICtrl.OpenWindowAsync<MainWindow>();
                   await GameEntity.UICtrl.OpenWindowAsync<UIAdBubbleWindow>();
                   // The arrival window opens only for a positive id that is not the minimum
                   // configured terrain and whose reward has not been received.
                   if (nowLoadSceneId > 0 && nowLoadSceneId != TerrainCfgHelper.GetMinTerrainId() && !GameEntity.DataCtrl.TerrainData.IsReceiveCurrTerrainReward)
                       await GameEntity.UICtrl.OpenWindowAsync<UIArriveNewTerrainWindow>();
                }
                else
                {
                    await GameEntity.UICtrl.OpenWindowAsync<UIActTopWindow>();
                    await GameEntity.UICtrl.OpenWindowAsync<UIActBottomWindow>();
                    await GameEntity.UICtrl.OpenWindowAsync<UIActMainWindow>();
                    await GameEntity.UICtrl.OpenWindowAsync<UIAdBubbleWindow>();
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Open window error:" + e);
            }
            finally
            {
                isFinish = true;
            }
        }
    }

    private IEnumerator LoadSceneOtherData()
    {
        // Polls every frame with no timeout, so the loading screen stays up until the terrain info
        // reports that it has loaded.
        while (!GameEntity.Terrain.IsLoaded)
        {
            yield return null;
        }
        SetLoadingProgress(0.9f);
        yield return OpenWindow();
        yield return new WaitForSeconds(0.05f);
        
        // The change and done events fire only after the windows are open.
        if (isMainTerrainChange)
            GameEntity.EventCtrl.TriggerEvent("Event_MainTerrain_Change");
        GameEntity.EventCtrl.TriggerEvent("LoadTerrain_OnLoadDone");

        // When this terrain has an unplayed story, the story is started and the loop waits until
        // it has loaded before the progress reaches 1.
        if (StoryCfgHelper.TryGetUnplayedStoryIdByTerrainId(nowLoadSceneId, out int storyId))
        {
            GameEntity.Story.PlayStory(storyId);
            while (!GameEntity.Story.IsStoryLoaded)
            {
                yield return null;
            }
        }

        SetLoadingProgress(1f);
        yield return new WaitForSeconds(0.05f);

        GameEntity.EventCtrl.TriggerEvent("Event_HideLoadingWindow");
    }
    
    /// <summary>
    /// Tears down the outgoing scene. It resets the main tab, closes the window set chosen by
    /// IsInActivityScene, saves the leave time, disposes scene systems and stops the BGM of
    /// CurrentTerrainScene.
    /// </summary>
    private void OnStartUnload()
    {
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain,-1,-1);
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            GameEntity.UICtrl.CloseWindow<UIActTopWindow>();
            GameEntity.UICtrl.CloseWindow<UIActMainWindow>();
            GameEntity.UICtrl.CloseWindow<UIActBottomWindow>();
            GameEntity.UICtrl.CloseWindow<UIAdBubbleWindow>();
        }
        else
        {
            GameEntity.UICtrl.CloseWindow<UITopWindow>();
            GameEntity.UICtrl.CloseWindow<MainWindow>();
            GameEntity.UICtrl.CloseWindow<UIBottomWindow>();
            GameEntity.UICtrl.CloseWindow<UIAdBubbleWindow>();
        }
        
      
        GameEntity.OfflineIncome.SaveTerrainLeaveTime();
        
        
        GameEntity.ADReward.OnGoldBubbleShowTimeEnd();
        GameEntity.GameObjectPool.ReleaseAllPools();
        GameEntity.GuideCtrl.Dispose();
        GameEntity.Character.Dispose();
        GameEntity.GatheringPoint.Dispose();
        GameEntity.Device.Dispose();
        GameEntity.Warehouse.Dispose();
        GameEntity.Terrain.UnloadTerrainInfo();
        GameEntity.AutoFollowCtrl.Dispose();
        GameEntity.CameraCtrl.Dispose();
        GameEntity.Loot.StopLooting();
        GameEntity.Battle.ExitBattleWorld(BattleType.Explore);
        GameEntity.ActBundle.Dispose();
        GameEntity.SlotMachine.Dispose();
            GameEntity.ZombieTD.Dispose();

            GameEntity.ProductPrefer.CheckEndProductPreferByChangeScene();
            
            GameEntity.Order.Dispose();
            GameEntity.Decoration.Dispose();
            GameEntity.Statue.Dispose();
            StopTerrainBGM(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene);
    }

    /// <summary>
    /// Sends the progress event with its slide duration and picks a tip by band: below 0.25 gives
    /// tip1, below 0.5 gives tip2, below 0.75 gives tip3, and anything else gives tip4. So 0.2
    /// gives tip1, 0.5 gives tip3, and both 0.9 and 1 give tip4.
    /// </summary>
    private void SetLoadingProgress(float progressValue, float slideDuration = 1f)
    {
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool<float, float>.Args2("Event_LoadingProgress", progressValue, slideDuration));
        switch(progressValue)
        {
            case < 0.25f:
                SetLoadingDesc("loading_tip1");
                break;
            case < 0.5f:
                SetLoadingDesc("loading_tip2");
                break;
            case < 0.75f:
                SetLoadingDesc("loading_tip3");
                break;
            default:
                SetLoadingDesc("loading_tip4");
                break;
        }
    }

    /// <summary>
    /// Sends the localised tip only when the key changed and at least one second has passed; a
    /// skipped key is dropped, not queued. For example, if 0.5 arrives 0.4 s after 0.2, tip3 never
    /// shows.
    /// </summary>
    private void SetLoadingDesc(string descKey)
    {
        if(curLoadingDesc == descKey)
        {
            return;
        }

        if((DateTime.Now - lastChangeLoadingDescTime).TotalSeconds < 1)
        {
            return;
        }

        curLoadingDesc = descKey;
        lastChangeLoadingDescTime = DateTime.Now;
        string patienceDesc = GameEntity.LanguageCtrl.GetById(descKey);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_LoadingDescription", patienceDesc));
    }
}
