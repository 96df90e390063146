/*
 * Runs client-side integrity checks and reports what they find to the server. A game-long update
 * hook feeds each frame's delta time to a speed helper. Other checks cover numeric anomalies, the
 * time spent watching an ad, rooted devices and item counts measured against configured rules. The
 * item checks share three collections: cachedRecordProps holds the last known count of each item,
 * tempPropList is a report buffer reused by every check, and abnormalProps stops an item from
 * being reported again. CheckPropsInit should run before CheckPropsChange so each item has a
 * baseline; an item without one is compared from 0.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class PluginCheckCtrl : BaseCtrl
{
    /// <summary>
    /// Used to show the speed error and to quit the game after the root warning.
    /// </summary>
    private GameErrorCureHelper _gameErrorCureHelper = new GameErrorCureHelper();
    #region 加速检测
    /// <summary>
    /// Timer key under which OnUpdate is registered with TimerCtrl.
    /// </summary>
    private string _pluginCheckCtrl = "PluginCheckTimer";
    private GameSpeedHelper _gameSpeedHelper;
    #endregion

    #region 数据异常
    /// <summary>
    /// When true, SendViolation reports even in test sessions; when false, a session with
    /// TestCtrl.IsTest set sends nothing.
    /// </summary>
    private bool _testSend;

    public override void InitCtrl()
    {
        // The helper is created before the update is registered, so OnUpdate has a helper from its
        // first call.
        _gameSpeedHelper = new GameSpeedHelper();
        // Game-long: it must outlive the terrain loads that clear the scene's timers.
        GameEntity.TimerCtrl
            .AddUpdate(_pluginCheckCtrl, OnUpdate, false);
    }

    #endregion
    /// <summary>
    /// 上报数值异常
    /// </summary>
    public void SendViolation(ViolationType violationType, long violationValue)
    {
        // Every violation is logged locally, including ones that the checks below keep from being
        // sent.
        Debug.LogError("数据异常 " + violationType + " "+violationValue);
        if (!_testSend)
        {
            if (GameEntity.TestCtrl.IsTest)
            {
                return;
            }
        }

        // Reports are never sent while the T3 region flag is set.
        if (GameEntity.T3Region.IsT3 )
        {
            return;
        }

        // Fire-and-forget: the caller continues without waiting for the web request.
        SendViolationToSever(violationType, violationValue).Coroutine();
    }

    private async ETTask SendViolationToSever(ViolationType violationType, long violationValue,Action callFun = null)
    {
        // callFun runs only when the request returns false; SendViolation passes none, so a failed
        // report from that path is dropped.
        if (!await GameEntity.WebRequest.RequestViolation(GameEntity.Account.AccountInfo.Uid, violationType, violationValue))
        {
            callFun?.Invoke();
        }
    }
    
    
    /// <summary>
    /// 上报数值异常
    /// </summary>
    public void SendViolation(int violationType, long violationValue)
    {
        // The int is cast to ViolationType without a range check, so undefined values are passed
        // through.
        SendViolation((ViolationType)violationType, violationValue);
    }
    
    public void ShowSpeedError()
    {
        _gameErrorCureHelper?.ShowSpeedError();
    }
    
    private void OnUpdate()
    {
        var deltaTime = Time.deltaTime;
        _gameSpeedHelper?.OnUpdate(deltaTime);
    }

    /// <summary>
    /// Starts at construction time, so a check made before any CachedWatchVideoTime call measures
    /// from when the controller was created.
    /// </summary>
    private GuardDateTime _adCheckTime = DateTime.Now;
    private int _adCheckTimeInterval = 5;
    //标记用于广告缓冲检测
    public void CachedWatchVideoTime()
    {
        _adCheckTime = GameEntity.DateTime.Now;
    }
    //验证广告徐观看时长
    public bool IsSuccessWatchVideo()
    {
        // Example: cached at 10:00:00 and checked at 10:00:03 gives 3 < 5, so AdTimeError is
        // reported with 3 and false is returned; a check at 10:00:07 returns true. The cast
        // truncates, so 3.9 is reported as 3.
        double timeDifferenceInSeconds = (GameEntity.DateTime.Now - _adCheckTime).TotalSeconds;
        if (timeDifferenceInSeconds < _adCheckTimeInterval)
        {
            SendViolation(ViolationType.AdTimeError, (long)timeDifferenceInSeconds);
            return false;
        }

        return true;
    }
    
    #region Root

    /// <summary>
    /// Asks the native layer again on every read; nothing is cached.
    /// </summary>
    public bool IsPlayOnRootDevices => GameEntity.NativeCtrl.IsDevicesRoot();

    private void IsDevicesRoot()
    {
        // On a rooted device all local data is deleted first, then a localized tip box is shown
        // whose confirm callback quits the game through the helper.
        if (GameEntity.NativeCtrl.IsDevicesRoot())
        {
            GameEntity.DataCtrl.DeleteAllLocalData();
            GameEntity.TipCtrl.CommonTipBox(
                GameEntity.LanguageCtrl.GetById("UISetting_20"),
                GameEntity.LanguageCtrl.GetById("UISetting_26"), 
                GameEntity.LanguageCtrl.GetById("UISetting_3"),
                () =>
                {
                    _gameErrorCureHelper?.QuitGame3();
                }, 0.5f);
        }
    }

    #endregion
    
    #region 道具数量异常
    
    /// <summary>
    /// Last recorded count per item id, filled by CheckPropsInit and overwritten on each
    /// CheckPropsChange.
    /// </summary>
    private Dictionary<int,double>cachedRecordProps = new Dictionary<int, double>();
    private List<MonitorPropInfoItem>tempPropList = new List<MonitorPropInfoItem>();
    private List<int>abnormalProps = new List<int>();

    public void CheckPropsInit()
    {
        try
        {
            // Makes initialization one-shot: a second call would otherwise throw on Dictionary.Add
            // with a duplicate key.
            if (cachedRecordProps.Count > 0)
            {
                UnityEngine.Debug.LogError("cachedProps.Count > 0");
                return;
            }
            
            tempPropList.Clear();
            var allPropCheckCfg = PluginCheckCfgHelper.GetAllPropCheckCfg();
            foreach (var item in allPropCheckCfg)
            {
                var propId = item.Key;
                var originNum = GameEntity.BackpackCtrl.GetPropsCount(propId);
                cachedRecordProps.Add(propId, originNum);
                // A starting count that fails the config rule is reported as an Init entry with
                // PreCount 0.
                if (!PluginCheckCfgHelper.CheckPropInit(propId,originNum))
                {
                    tempPropList.Add(new MonitorPropInfoItem()
                    {
                        PropType = (int)PropChangeTypeEnum.Init,
                        PropId = item.Key,
                        PreCount = 0,
                        CurCount = (long)originNum
                    });
                }
            }

            if (tempPropList.Count > 0)
            {
                GameEntity.WebRequest.RequestViolation2(tempPropList).Coroutine();
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    public void CheckPropsChange()
    {
        try
        {
            tempPropList.Clear();
            var allPropCheckCfg = PluginCheckCfgHelper.GetAllPropCheckCfg();
            foreach (var item in allPropCheckCfg)
            {
                var propId = item.Key;
                var curNum =GameEntity.BackpackCtrl.GetPropsCount(propId);
                // An item added to the config after initialization has no baseline and is compared
                // from 0.
                if (!cachedRecordProps.TryGetValue(propId, out var originNum))
                    originNum = 0;
                    
                // The baseline moves to the current count before the rule check, so each call
                // compares only with the previous call.
                cachedRecordProps[propId] = curNum;
                
                if (!PluginCheckCfgHelper.CheckPropChange(propId, originNum, curNum))
                {
                    tempPropList.Add(new MonitorPropInfoItem()
                    {
                        PropType = (int)PropChangeTypeEnum.Change,
                        PropId = propId,
                        PreCount = (long)originNum,
                        CurCount = (long)curNum
                    });
                }
            }

            if (tempPropList.Count <= 0)
            {
                return;
            }

            // Deduplication applies only to a single-item batch; a batch of two or more is always
            // sent, and its ids are added to abnormalProps again.
            if (tempPropList.Count == 1)
            {
                if (abnormalProps.Contains(tempPropList[0].PropId))
                {
                    return;
                }
            }
            
            foreach (var prop in tempPropList)
            {
                abnormalProps.Add(prop.PropId);
            }
            
            GameEntity.WebRequest.RequestViolation2(tempPropList).Coroutine();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    public void CheckProp(int propId, double originVal,double changeVal)
    {
        // Unlike CheckPropsChange, only the change amount goes to the rule here; no stored
        // baseline is used.
        if (PluginCheckCfgHelper.CheckPropChange(propId, changeVal))
        {
            return;
        }

        // abnormalProps is never cleared in this class, so each item is reported through this path
        // at most once per session.
        if (abnormalProps.Contains(propId))
        {
            return;
        }
        
        abnormalProps.Add(propId);
            
        try
        {
            tempPropList.Clear();
            // Example: originVal 100 and changeVal 50 report PreCount 100 and CurCount 150;
            // fractional values are truncated by the casts.
            tempPropList.Add(new MonitorPropInfoItem()
            {
                PropType = (int)PropChangeTypeEnum.Change,
                PropId = propId,
                PreCount = (long)originVal,
                CurCount = (long)(originVal + changeVal)
            });
                
            GameEntity.WebRequest.RequestViolation2(tempPropList).Coroutine();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    #endregion
}
