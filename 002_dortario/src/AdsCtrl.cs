/*
 * Plays rewarded video ads through an Android helper and counts each request in AdDataService. A
 * reward is granted without playback when the no-ad purchase, the UISucai remove-ad flag or a skip
 * ticket applies. Otherwise the helper plays the ad, and IsADVideoPlaying stays true until
 * RewardSuccess or RewardFail runs. The class also handles the upgrade-prop ad: the diamond skip,
 * the reward grant with its cooldown timer, and the cooldown check.
 */
using Dortario.Framework;
using Dortario.Game;
using System;
using UnityEngine;

public class AdsCtrl : BaseCtrl
{
    public AdDefaultHelper ADHelper;
    public int ThisVideoTimes => ADHelper.VideoTimes;
    public bool IsADVideoPlaying { get; private set; }

    private static AndroidJavaObject jo;
    public override void InitCtrl()
    {
        // Reads the current activity from Unity's Android player class.
        jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        ADHelper = new AdAndroidHelper();
        UnityEngine.Debug.Log("Ad Hepler Init  Name:" + ADHelper.Name);
    }

    public void ShowReward(ETVideoType videoType, VideoCallBacks videoCallBacks)
    {
        ShowReward(videoType.ToString(), videoCallBacks);
    }

    public void ShowReward(string _videoTag, VideoCallBacks videoCallBacks)
    {
        bool IsNoAd = GameEntity.DataCtrl.StoreData.IsNoAd;
        bool IsSucaiNoAd = UISucai.isSucai && UISucai.IsRemoveAd;
        bool HasSkipADTicket = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.SkipADTicket, 1);
        if (IsNoAd || IsSucaiNoAd || HasSkipADTicket)
        {
            // A ticket is spent only when neither no-ad option applies, so a player who is already
            // ad-free keeps their tickets.
            if (!IsNoAd && !IsSucaiNoAd && HasSkipADTicket)
            {
                GameEntity.BackpackCtrl.CostProps(PropsIdEnum.SkipADTicket, 1);
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0("AD_UseSkipADTicket"));
            }
            videoCallBacks?.ShowVideoSuccess?.Invoke();
            // The bypass counts as a free view, so it does not raise the real view count.
            AddTodayShowAdCount(_videoTag, true);
        }
        else
        {
            if (!IsReadyReward())
            {
                // When no ad is loaded, nothing is counted and neither callback runs.
                GameEntity.TipCtrl.Tip("Common_78");  //广告尚未加载完成
                return;
            }
            IsADVideoPlaying = true;
            GameEntity.PluginCheck.CachedWatchVideoTime();
            ADHelper.ShowReward(_videoTag, new VideoCallBacks(new VideoCallBack(() =>
            {
                // Success is passed on only if PluginCheck accepts the watch time cached before
                // playback; failure is always passed on.
                if (GameEntity.PluginCheck.IsSuccessWatchVideo())
                    videoCallBacks?.ShowVideoSuccess?.Invoke();
            }
            ), new VideoCallBack(() => videoCallBacks?.ShowVideoFail?.Invoke())));
            // The view is counted when the ad is requested, before it ends; completion is counted
            // later in RewardSuccess.
            AddTodayShowAdCount(_videoTag, false);
            GameEntity.NativeCtrl.TrackRewardButtonClick(_videoTag);
        }
    }

    private void AddTodayShowAdCount(string _videoTag, bool isRemoveAd)
    {
        ETVideoType type = ETVideoType.None;
        // The tag must match an ETVideoType name; otherwise only an error is logged, and no count
        // or event follows.
        if (Enum.TryParse(_videoTag, out type))
        {
            GameEntity.DataCtrl.AdData.AddTodayAdCount(type, isRemoveAd);   //累计观看广告数量
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("AD_ADCountAdd", isRemoveAd));
        }
        else
        {
            Debug.LogError("无法解析ETVideoType：" + _videoTag + ",是否是配置错误！");
        }
    }

    public bool IsReadyReward()
    {
        return ADHelper.IsReadyReward();
    }

    public void LoadReward()
    {
        ADHelper.LoadReward();
    }

    public void Reload(string msg)
    {
        ADHelper.Reload(msg);
    }

    public void RewardSuccess()
    {
        IsADVideoPlaying = false;
        GameEntity.DataCtrl.AdData.AddTodayAdRealFinishCount();
        ADHelper.RewardSuccess();
    }

    public void RewardFail()
    {
        IsADVideoPlaying = false;
        ADHelper.RewardFail();
    }

    public void Cached()
    {
        ADHelper.Cached();
    }

    public bool TryBuy2SkipUpgradePropAd()
    {
        int lvSkipCost = AdsCfgHelper.GetLvSkipCost(GameEntity.DataCtrl.AdData.CurUpgradePropAdLv);
        var haveCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Diamond);
        // With too few diamonds, nothing changes and the method returns false.
        if (haveCount < lvSkipCost)
            return false;
        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, lvSkipCost);
        AfterUpgradePropAD();
        return true;
    }

    public void AfterUpgradePropAD()
    {
        GameEntity.DataCtrl.AdData.Add1UpgradePropAdTimes();
        GameEntity.DataCtrl.AdData.UpdateLastWatchUpgradePropTime();
        int propID = ActivityTerrainCfgHelper.GetUpgradePropId(GameEntity.DataCtrl.TerrainData.CurrentScene);
        // Read after Add1UpgradePropAdTimes, so the reward uses the level this view may just have
        // reached.
        int addNum = AdsCfgHelper.GetUpgradePropCfg(GameEntity.DataCtrl.AdData.CurUpgradePropAdLv).CurRewardNum;
        GameEntity.BackpackCtrl.AddProps(propID, addNum);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("AD_ActGoblinCDStart", addNum));
        //注册冷却完毕界面提示计时器
        GameEntity.ADReward.RegisterActGoblinTK();
    }

    public bool CanClickActGoblin()
    {
        DateTime lastWatch = GameEntity.DataCtrl.AdData.LastWatchUpgradePropTime.ToDateTimeOffset().LocalDateTime;
        // Clickable once AdGoblinCD seconds have passed since the last upgrade-prop view.
        DateTime finishCDTime = lastWatch.Add(TimeSpan.FromSeconds(AdsCfgHelper.Const.AdGoblinCD));
        DateTime now = GameEntity.DateTime.Now;
        if (now < finishCDTime)
            return false;
        return true;
    }
}
