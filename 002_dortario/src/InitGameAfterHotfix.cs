/*
 * Runs game startup after hot update. Start keeps this object across scene loads, resets loading
 * progress, binds commands from the loaded "dortario.game" assembly, sets up the controllers that
 * run before login, and calls Login. The login callback starts AfterLoginSuccess without awaiting
 * it. That method records the login, sends tracking events and sets up the remaining controllers
 * in a fixed order. It then seeds first-login data, stacks the UI camera onto the main camera,
 * raises day and week change events, schedules delayed work and finally enters the saved terrain
 * scene. Every controller is reached through the static GameEntity.
 */
using System;
using ET;
using Coffee.UIExtensions;
using UnityEngine;
using UnityEngine.Rendering.Universal;

public class InitGameAfterHotfix : MonoBehaviour
{
    void Start()
    {
        // Keeps this GameObject alive when a new scene loads, so the login callback below still
        // has its owner.
        DontDestroyOnLoad(gameObject);
        GameEntity.EventCtrl.TriggerEvent("Event_ResetLoadingProgress");
        // Commands are bound before any controller is set up.
        BindCommandWhenNotHotfix();
        
        // With multi-touch off, Unity reports only one touch at a time.
        Input.multiTouchEnabled = false;
        Debug.Log("InitGame: game base ctrls!");
        // These controllers are set up before login; ConfigCtrl gets its before-login phase here
        // and its after-login phase in AfterLoginSuccess.
        GameEntity.BridgeCtrl.InitCtrl();
        GameEntity.NativeCtrl.InitCtrl();
        GameEntity.WebRequest.InitCtrl();
        GameEntity.CloudSaveCtrl.InitCtrlWithHelper();
        GameEntity.AdsCtrl.InitCtrl();
        GameEntity.NotificationCtrl.InitCtrl();
        GameEntity.EventTrackCtrl.InitCtrl();
        GameEntity.GameTest.InitCtrl();
        GameEntity.DateTimeServer.InitCtrl();
        GameEntity.DataCtrl.InitCtrl();
        GameEntity.T3Region.InitCtrl();
        GameEntity.Account.InitCtrl();
        GameEntity.ConfigCtrl.InitCtrlBeforeLogin();

        // Coroutine() starts the ETTask fire-and-forget, so Start returns without waiting for the
        // post-login setup.
        GameEntity.Login.Login(() =>
        {
            AfterLoginSuccess().Coroutine();
        });
    }

    async ETTask AfterLoginSuccess()
    {
        // Stores the current time from GameEntity.DateTime as this login's time before any
        // post-login controller is set up.
        GameEntity.DataCtrl.BaseData.RecordThisLoginTime(GameEntity.DateTime.Now);
        GameEntity.EventTrackCtrl.Event(EventTrackType.gt_init_info);
        // These login-day counts are read before CheckDayChange calls TryRecordLoginDays further
        // down in this method.
        GameEntity.EventTrackCtrl.Event_login_day(GameEntity.DataCtrl.BaseData.LoginDays,GameEntity.DataCtrl.BaseData.ContinueLoginDays);
        GameEntity.EventTrackCtrl.EventShare_Login();
        GameEntity.EventTrackCtrl.EventShare_StartApp();

        GameEntity.PluginCheck.InitCtrl();
        GameEntity.ABTest.InitCtrl();
        GameEntity.ConfigCtrl.InitCtrlAfterLogin();
        GameEntity.IAPCtrl.InitCtrl();
        GameEntity.BackpackCtrl.InitCtrl();
        // Runs after BackpackCtrl.InitCtrl because first-login setup calls SetProp on it. It must
        // also come before EnterTerrain at the end, which reads the CurrentScene it sets.
        InitPlayerData();
        GameEntity.SystemCtrl.InitCtrl();
        GameEntity.SystemCtrl.TryUnlockAnySystem();
        GameEntity.FlyAnim.InitCtrl();
        GameEntity.GameSceneCtrl.InitCtrl();
        GameEntity.GuideCtrl.InitCtrl();
        GameEntity.OfflineIncome.InitCtrl();
        GameEntity.TurntableCtrl.InitCtrl();
        GameEntity.Store.InitCtrl();
        GameEntity.Character.InitCtrl();
        GameEntity.Device.InitCtrl();
        GameEntity.Terrain.InitCtrl();
        GameEntity.RedDot.InitCtrl();
        GameEntity.TerrainUpgrade.InitCtrl();
        GameEntity.Technology.InitCtrl();
        GameEntity.Battle.InitCtrl();
        GameEntity.Player.InitCtrl();
        GameEntity.Tactical.InitCtrl();
        
        GameEntity.Flag.InitCtrl();
        GameEntity.ADReward.InitCtrl();
        GameEntity.Pet.InitCtrl();
        GameEntity.SavingPot.InitCtrl();
        GameEntity.Arena.InitCtrl();
        GameEntity.SignInCtrl.InitCtrl();
        GameEntity.Email.InitCtrl();
        GameEntity.BattlePassCtrl.InitCtrl();
        GameEntity.BattlePassTask.InitCtrl();
        GameEntity.Blueprint.InitCtrl();
        GameEntity.ShopRankTask.InitCtrl();
        GameEntity.OpenChest.InitCtrl();
        GameEntity.Loot.InitCtrl();
        GameEntity.ActivityTerrain.InitCtrl();
        GameEntity.SprintActCtrl.InitCtrl();
        GameEntity.Dungeon.InitCtrl();
        GameEntity.FeatureSwitch.InitCtrl();
        GameEntity.RedeemCode.InitCtrl();
        GameEntity.DailyTask.InitCtrl();
        GameEntity.FlipBox.InitCtrl();
        GameEntity.SevenDay.InitCtrl();
        GameEntity.Order.InitCtrl();
        GameEntity.ProductPrefer.InitCtrl();
        GameEntity.ReturnRewardCtrl.InitCtrl();
        GameEntity.Hallowmas.InitCtrl();
        GameEntity.Statue.InitCtrl();
        GameEntity.WeeklyRank.InitCtrl();
        GameEntity.ActivityPass.InitCtrl();
        GameEntity.Thanksgiving.InitCtrl();
        GameEntity.BlackFriday.InitCtrl();
        GameEntity.Christmas.InitCtrl();
        GameEntity.WorldBoss.InitCtrl();
        GameEntity.ActivityPassAct.InitCtrl();
        GameEntity.CumulativePay.InitCtrl();
        GameEntity.ThirdChannelPay.InitCtrl();
        GameEntity.NewYear.InitCtrl();
        GameEntity.ValentinesDay.InitCtrl();
        GameEntity.BirthdayOne.InitCtrl();
        GameEntity.Easter.InitCtrl();
        GameEntity.MothersDay.InitCtrl();
        GameEntity.Supervisor.InitCtrl();

        // Runs once every controller above has been set up.
        GameEntity.DataCtrl.UserBaseInfo.UpdateData();
        InitCameraRenderStack();


        GameEntity.GameTest.CheckShowSucaiWindow();

        // Comes after every controller setup, so any day or week listener those controllers add is
        // already registered when the events fire.
        CheckDayChange();
        
        GameEntity.IAPCtrl.CheckPurchaseVerify();
        SetHotfix_version();
        GameEntity.PluginCheck.CheckPropsInit();
        // Queued on TimerCtrl with a delay of 3, after the rest of this method has finished its
        // synchronous calls.
        GameEntity.TimerCtrl.Delay(3,()=>
        {
            GameEntity.NativeCtrl.GetAdjustAdid();
        });

        GameEntity.TimerCtrl.Delay(5, () =>
        {
            GameEntity.ThirdChannelPay.ReplenishOrders(false);
        }, false);
        
        // On a first login this enters scene 1, which InitPlayerData set above; otherwise it
        // enters the saved scene.
        GameEntity.GameSceneCtrl.EnterTerrain(GameEntity.DataCtrl.TerrainData.CurrentScene, true);
        GameEntity.NativeCtrl.TrackAppLovinEvent("app_open", null);
    }

    /// <summary>
    /// Looks up the assembly named "dortario.game" among loaded assemblies and binds its commands;
    /// if none is loaded nothing is bound.
    /// </summary>
    void BindCommandWhenNotHotfix()
    {
        Debug.Log($"bind command when not hotfix!");
        var hotfixDllName = "dortario.game";
        var assembliesTemp = AppDomain.CurrentDomain.GetAssemblies();
        foreach (var item in assembliesTemp)
        {
            // Compares the simple assembly name exactly and binds only the first match, because of
            // the break.
            if (item.GetName().Name == hotfixDllName)
            {
                GameEntity.CommandCtrl.BindCommandInAssembly(item);
                break;
            }
        }
    }
    
    private void SetHwRemoveAdsStatus()
    {
        try
        {
            GameEntity.NativeCtrl.SetRemoveAdsStatus(GameEntity.DataCtrl.StoreData.IsNoAd);
        }
        catch (Exception e)
        {
            // Any exception from the native call is logged and not rethrown.
            Debug.LogException(e);
        }
    }
    
    /// <summary>
    /// 初始化摄像机的渲染栈，主摄像机必须渲染ui摄像机
    /// </summary>
    private void InitCameraRenderStack()
    {
        var uiAddData = GameEntity.UICtrl.UICamera.GetUniversalAdditionalCameraData();
        var mainAddData = GameEntity.CameraCtrl.mainCamera.GetUniversalAdditionalCameraData();
        // URP only lets Overlay cameras sit in a Base camera's stack, so the main camera draws the
        // scene and then the UI camera draws on top. Each call adds the UI camera to the stack
        // again.
        uiAddData.renderType = CameraRenderType.Overlay;
        mainAddData.renderType = CameraRenderType.Base;
        mainAddData.cameraStack.Add(GameEntity.UICtrl.UICamera);
    }
    
    private void InitPlayerData()
    {
        Debug.Log($"InitGame : InitPlayerData");
        // Runs only on the first login; clearing the flag first means these defaults are applied
        // once.
        if (GameEntity.DataCtrl.BaseData.IsFirstLogin)
        {
            GameEntity.DataCtrl.BaseData.IsFirstLogin = false;
            GameEntity.DataCtrl.BaseData.FirstLoginTime = GameEntity.DateTime.Now;
            GameEntity.DataCtrl.TerrainData.CurrentScene = 1;
            GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get1, NormalCfgHelper.Data.DefaultDiamond, "");
            // Prop 2 is set to the same DefaultDiamond amount that the event above tracks.
            GameEntity.BackpackCtrl.SetProp(2, NormalCfgHelper.Data.DefaultDiamond, false);
            GameEntity.Player.InitPlayerName();
            GameEntity.BigMap.UnlockDefaultTerrain();
            GameEntity.EventTrackCtrl.SetUserInfo_TA(TAUserPropertyType.Registration_Time);
            GameEntity.DataCtrl.UserBaseInfo.InitPower();
        }
    }
    
    void CheckDayChange()
    {
        // Compares the last logout time with now; the week check below is only reached when a day
        // change is found.
        var isDay = GameEntity.DataCtrl.BaseData.TryRecordLoginDays(GameEntity.DataCtrl.BaseData.LastLogoutTime, GameEntity.DateTime.Now, true);
        if (!isDay)
        {
            return;
        }
        
        // Listeners for the day change run before the week check, and the week event never fires
        // without a day change.
        GameEntity.EventCtrl.TriggerEvent("Event_Time_Day_Change");

        var isWeek = GameEntity.DataCtrl.BaseData
            .IsWeekChange(GameEntity.DataCtrl.BaseData.LastLogoutTime, GameEntity.DateTime.Now);
        if (!isWeek)
        {
            return;
        }
        
        GameEntity.EventCtrl.TriggerEvent("Event_Time_Week_Change");
    }

    void SetHotfix_version()
    {
        SetHotfixVersionAsync().Coroutine();
    }

    static async ETTask SetHotfixVersionAsync()
    {
        // Item1 of the loaded local resource version is reported as the hotfix version.
        var handler = await ResVersionHelper.LoadLocalResVersion();
        var versionTemp = handler.Item1;
        GameEntity.EventTrackCtrl.SetHotfixVersion_TA(versionTemp);
    }
}
