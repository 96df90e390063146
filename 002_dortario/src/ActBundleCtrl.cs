/*
 * Decides when bundles go on sale, runs their sale timers and queues their pop-up windows. Event
 * handlers call CheckToInsertWaitSellSet with a check type, which gathers matching sellable
 * bundles in a priority-sorted wait set. TrySellActBundle then starts a sale for the highest one
 * and empties the set. A repeating one-second timer ends expired sales and stops itself when none
 * remain. Bundle pop-ups go through a priority-sorted queue that PopWindow drains one entry at a
 * time, at most one per second, while the buyingBundle field carries a purchase from BuyActBunlde
 * to TryGetBuyingBundleReward.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ActBundleCtrl : BaseCtrl
{
    /// <summary>
    /// Holds the numbered checkers; InitCheckHelper fills it once and CheckByType forwards to it.
    /// </summary>
    private CoachBundleCheckerHelper m_helper = new CoachBundleCheckerHelper();
    /// <summary>
    /// Maps each check type to the bundles whose config triggers on it, so a bundle with several
    /// trigger types sits in several sets; built in InitCtrl and emptied by Dispose.
    /// </summary>
    private Dictionary<ActBundleCheckType, HashSet<int>> m_CheckType2BundlesDic = new Dictionary<ActBundleCheckType, HashSet<int>>();
    /// <summary>
    /// Latch so InitCheckers runs only once; Dispose does not reset it, so a second InitCtrl does
    /// not register the checkers again.
    /// </summary>
    private bool isAddCheckType = false;
    /// <summary>
    /// Set by BuyActBunlde before the store purchase so TryGetBuyingBundleReward can tell which
    /// bundle was bought; cleared by ResetBuyingBundle.
    /// </summary>
    private ActBundleSellData buyingBundle;
    private const string TK_COACHBUNDLE_TICK = "TK_COACHBUNDLE_TICK";
    /// <summary>
    /// Mirrors the IDs in waitSellBundles for quick duplicate checks; TrySellActBundle clears both
    /// together.
    /// </summary>
    private HashSet<int> waitSellBundleIdSet = new HashSet<int>();
    /// <summary>
    /// Ordered by TempSimpleActBundle.CompareTo, so First() has the highest Priority; because equal
    /// priorities compare as 0, the set keeps only one entry per priority value.
    /// </summary>
    private SortedSet<TempSimpleActBundle> waitSellBundles = new SortedSet<TempSimpleActBundle>();
    private Queue<PopActionPriority> popWindowQueue = new Queue<PopActionPriority>();
    /// <summary>
    /// True for one second after a pop-up opens; PopWindow uses it to space pop-ups apart.
    /// </summary>
    private bool isOpening = false;
    /// <summary>
    /// 教官礼包系统是否已解锁
    /// </summary>
    public bool IsSystemUnlock { get; private set; }

    /// <summary>
    /// 创建检查器触发类型与《教官礼包检查类型》与《教官礼包Id》的对应关系
    /// </summary>
    private void InitCheckType2BundlesDic()
    {
        void AddBundleToCheckTypeDic(int bundleId)
        {
            // Every trigger type in the bundle's config gets this bundle ID, and GetOrAdd creates
            // the set the first time a type is seen.
            foreach (var item in ActBundleCfgHelper.GetBundleCfgByBundleId(bundleId).GetAllTriggerCheckTypes())
            {
                m_CheckType2BundlesDic.GetOrAdd(item).Add(bundleId);
            }
        }

        foreach (var bundleId in ActBundleCfgHelper.GetAllBundleIds())
        {
            // Bundles already at their purchase limit are left out, so no check type offers them
            // until the map is rebuilt.
            if (!ActBundleCfgHelper.IsActBundleOverPurchaseLimit(bundleId))
            {
                AddBundleToCheckTypeDic(bundleId);
            }
        }
    }

    private void InitCheckHelper()
    {
        void CheckIsAllCheckersInit()
        {
            foreach (var item in ActBundleCfgHelper.GetAllCheckTypes())
            {
                // A check type from the config with no registered checker only logs an error, and
                // initialisation carries on.
                if (!m_helper.ContainsChecker((int)item))
                {
                    UnityEngine.Debug.LogError($"没有定义检查方法的教官礼包检查类型：{item}{(int)item}，请添加检查方法！");
                }
            }
        }

        if (isAddCheckType) return;
        m_helper.InitCheckers();
        CheckIsAllCheckersInit();
        isAddCheckType = true;
    }

    /// <summary>
    /// 获取和某个检查器类型关联的礼包Id
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private HashSet<int> GetBundleIdsByCheckType(ActBundleCheckType type)
    {
        if (!m_CheckType2BundlesDic.ContainsKey(type))
        {
            // An unknown type gets a fresh empty set; a known type returns the map's own set, so
            // callers must not modify it.
            return new HashSet<int>();
        }
        return m_CheckType2BundlesDic[type];
    }

    private List<int> GetCanSellBundlesByCheckType(ActBundleCheckType type)
    {
        List<int> res = new List<int>();
        foreach (var item in GetBundleIdsByCheckType(type))
        {
            if (ActBundleCfgHelper.IsBunldeCanSell(item))
            {
                res.Add(item);
            }
        }

        return res;
    }

    /// <summary>
    /// 根据类型检查礼包有关的方法（注释见 InitCheckers）
    /// </summary>
    /// <param name="checkType"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public bool CheckByType(ActBundleCheckType checkType, params int[] args)
    {
        // Forwards the enum as its int ID, so enum values must match the checker IDs registered in
        // CoachBundleCheckerHelper.
        return m_helper.Check((int)checkType, args);
    }

    public override void InitCtrl()
    {
        // CheckSystem runs first because the sale and wait-set methods return early while
        // IsSystemUnlock is false.
        CheckSystem();
        InitCheckType2BundlesDic();
        InitCheckHelper();
        CheckAndStartSellTimer();
    }

    public void Dispose()
    {
        // Clears the check-type map and the pop-up queue, but not the wait set, the buying bundle
        // or the checker latch.
        m_CheckType2BundlesDic.Clear();
        popWindowQueue.Clear();
        isOpening = false;
    }

    public void CheckSystem()
    {
        // Unlock is a latch: once it is true it is never queried again or reset.
        if (IsSystemUnlock)
        {
            return;
        }

        IsSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.PushPack);
    }

    /// <summary>
    /// 先尝试插入有关的礼包，在尝试售卖礼包
    /// </summary>
    /// <param name="checkType"></param>
    public void CheckToInsertWaitSellSet(ActBundleCheckType checkType)
    {
        if (!ActBundleCfgHelper.IsAnyBundleCanSell())return;

        // Only bundles linked to this check type that can currently sell are added;
        // AddActBundleToWaitSellSet skips bundles that are already waiting.
        foreach (var bundleId in GetCanSellBundlesByCheckType(checkType))
        {
            AddActBundleToWaitSellSet(bundleId);
        }
        
        TrySellActBundle();
    }

    /// <summary>
    /// 售卖插入的礼包集合里的最优先的礼包
    /// </summary>
    public bool TrySellActBundle()
    {
        if (!IsSystemUnlock) return false;

        if (waitSellBundles.Count > 0)
        {
            // Only the highest-Priority candidate is sold, and the other candidates are dropped
            // rather than kept for a later call.
            TempSimpleActBundle simpleBundle = waitSellBundles.First();
            StartSellActBundle(simpleBundle.BundleId);
            waitSellBundles.Clear();
            waitSellBundleIdSet.Clear();
            return true;
        }

        return false;
    }

    /// <summary>
    /// 开始售卖礼包
    /// </summary>
    /// <param name="bundleId"></param>
    private void StartSellActBundle(int bundleId)
    {
        if (!IsSystemUnlock) return;
        // The sale end time comes from the config's SellingMinutes; for example, 30 sets the end
        // 30 minutes after the current server time.
        int sellingMinutes = ActBundleCfgHelper.GetBundleCfgByBundleId(bundleId).baseCfg.SellingMinutes;
        GameEntity.DataCtrl.ActBundle.AddBundleSell(bundleId, sellingMinutes);
        GameEntity.DataCtrl.ActBundle.AddTodayTriggerCount(bundleId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ActBundle_BundleSellStart", bundleId));
    }

    /// <summary>
    /// 停止售卖
    /// </summary>
    /// <param name="bundleId"></param>
    public void EndSellActBundle(int bundleId)
    {
        if (!IsSystemUnlock) return;
        GameEntity.DataCtrl.ActBundle.RemoveBundleSell(bundleId);
        // Every ended sale, whether it expired or was bought, is recorded in the sold list.
        GameEntity.DataCtrl.ActBundle.AddInSelledList(bundleId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ActBundle_BundleSellEnd", bundleId));
    }

    /// <summary>
    /// 将教官礼包Id加入待售卖集合
    /// </summary>
    public void AddActBundleToWaitSellSet(int bundleId)
    {
        if (!IsSystemUnlock) return;
        if (IsWaitSellBundlesContains(bundleId))
        {
            return;
        }
        TempSimpleActBundle simpleActBundle = new TempSimpleActBundle(bundleId, ActBundleCfgHelper.GetBundlePriority(bundleId));
        waitSellBundles.Add(simpleActBundle);
        waitSellBundleIdSet.Add(bundleId);
    }

    public bool IsWaitSellBundlesContains(int bundleId)
    {
        return waitSellBundleIdSet.Contains(bundleId);
    }

    public void SetBuyingBundle(ActBundleSellData sellData)
    {
        buyingBundle = sellData;
    }

    public void ResetBuyingBundle()
    {
        buyingBundle = null;
    }

    /// <summary>
    /// 提示教官礼包购买成功，并返回购买的礼包Id
    /// </summary>
    /// <param name="productEnum"></param>
    /// <returns></returns>
    public (bool isSuccess, int bundleId) TryGetBuyingBundleReward(StoreProductEnum productEnum)
    {
        // Requires a prior BuyActBunlde or SetBuyingBundle; without one it logs an error and
        // returns (false, -1).
        if (buyingBundle == null)
        {
            Debug.LogError("正在购买的运营活动礼包数据未临时保存");
            return (false, -1);
        }
        int bundleId = buyingBundle.BundleId;
        BaseRewardItem[] items = ActBundleCfgHelper.GetBundleRewards(bundleId);
        // Shows the confirmation window with the bundle's reward items; buyingBundle stays set
        // until ResetBuyingBundle runs.
        GameEntity.Store.PopCommonConfirmWindow(false, productEnum, items.ToList());
        return (true, bundleId);
    }

    /// <summary>
    /// 玩家购买指定教官礼包
    /// </summary>
    /// <param name="sellData"></param>
    public void BuyActBunlde(ActBundleSellData sellData)
    {
        SetBuyingBundle(sellData);
        string payTag = ActBundleCfgHelper.GetBundleCfgByBundleId(sellData.BundleId).baseCfg.PayTag;
        GameEntity.Store.Buy(StoreCfgHelper.GetProductEnumByPaytag(payTag), StorePriceEnum.None, true);
    }

    /// <summary>
    /// 售卖礼包时，如果礼包组超过了礼包组同时售卖的最大值，就替换礼包组内优先级最大的礼包。否则替换排序最大的礼包
    /// </summary>
    /// <param name="bundleId"></param>
    /// <returns></returns>
    public int GetReplaceBunledId(int bundleId)
    {
        // Stays -1 when no other bundle is selling, or when none of the selling bundles is in the
        // same group.
        int replaceBundleId = -1;
        var curCfg = ActBundleCfgHelper.GetBundleCfgByBundleId(bundleId).baseCfg;
        int[] sellingBundles = GameEntity.DataCtrl.ActBundle.GetAllSellingBundles();
        int groupId = curCfg.GroupId;
        var isGroupReachLimit = ActBundleCfgHelper.IsGroupSellingCountOverLimit(groupId);
        // -1 marks "no candidate yet". The loops keep the smallest Priority, the opposite end from
        // the wait set, where the largest sells first; selling priorities 5, 2 and 8 pick the
        // bundle with 2.
        int priority = -1;
        // When the group is at its limit, only bundles in the same group can be replaced;
        // otherwise any selling bundle can be.
        if (isGroupReachLimit)
        {
            //进行组内比较
            for (int i = 0; i < sellingBundles.Length; i++)
            {
                // Skips the bundle being placed in case it is already listed as selling.
                if (bundleId == sellingBundles[i]) continue;
                var sellCfg = ActBundleCfgHelper.GetBundleCfgByBundleId(sellingBundles[i]).baseCfg;
                if (sellCfg.GroupId != groupId) continue;
                if (priority == -1 || sellCfg.Priority < priority)
                {
                    replaceBundleId = sellingBundles[i];
                    priority = sellCfg.Priority;
                }
            }
        }
        else
        {
            //进行整体优先级比较
            for (int i = 0; i < sellingBundles.Length; i++)
            {
                if (bundleId == sellingBundles[i]) continue;
                var sellCfg = ActBundleCfgHelper.GetBundleCfgByBundleId(sellingBundles[i]).baseCfg;
                if (priority == -1 || sellCfg.Priority < priority)
                {
                    replaceBundleId = sellingBundles[i];
                    priority = sellCfg.Priority;
                }
            }
        }
        return replaceBundleId;
    }

    public void CheckAndStartSellTimer()
    {
        //检查在售的教官礼包(可能有已经过期的)
        if (GameEntity.DataCtrl.ActBundle.GetSellingBundleCount() > 0)
        {

            // Adds the timer only when none exists, so repeated calls don't stack timers; it runs
            // every 1 s with repeat count -1.
            if (!GameEntity.TimerCtrl.ExistTimer(TK_COACHBUNDLE_TICK))
            {
                GameEntity.TimerCtrl.AddTimer(TK_COACHBUNDLE_TICK, 1.0f, -1, OnSellTimerTick);
                return;
            }
        }
        else
        {
            //移除Tick
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_COACHBUNDLE_TICK);
        }
    }

    private void OnSellTimerTick()
    {
        int[] allSellingBundle = GameEntity.DataCtrl.ActBundle.GetAllSellingBundles();
        bool stillRemainSellingBundle = false;
        foreach (var bundleId in allSellingBundle)
        {
            // Bundles whose sell data is missing are ignored and do not keep the timer running.
            if (GameEntity.DataCtrl.ActBundle.TryGetBundleSellData(bundleId, out ActBundleSellData actBundleSell))
            {
                bool expired = actBundleSell.IsExpired();
                if (expired)
                {
                    EndSellActBundle(bundleId);
                }
                else
                {
                    stillRemainSellingBundle = true;
                }
            }
        }

        // Once every sale has expired, the timer removes itself; CheckAndStartSellTimer starts it
        // again for the next sale.
        if (stillRemainSellingBundle)
        {
            GameEntity.EventCtrl.TriggerEvent("ActBundle_SellingBundle_TimerTick");
        }
        else
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_COACHBUNDLE_TICK);
        }
    }

    /// <summary>
    /// 教官礼包开始售卖时调用
    /// </summary>
    public void OnActBundleStartSell(int bundleId)
    {
        Data_ActBundleCfg actBundleCfg = ActBundleCfgHelper.GetBundleCfgByBundleId(bundleId);
        int groupId = actBundleCfg.baseCfg.GroupId;
        ActBundlePushEnum ActBundlePushEnum = actBundleCfg.baseCfg.ActBundlePushEnum;
        // The timer check runs before the pop-up filters below, so the sale timer starts even when
        // no pop-up is queued.
        GameEntity.ActBundle.CheckAndStartSellTimer();
        GameEntity.TimerCtrl.Delay(0.1f, () =>
        {
            GameEntity.ActBundle.CheckAndStartSellTimer();
        }, true);
        // After the growth pack is bought, only bundles that IsCanPopUp allows may queue a pop-up.
        if (GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack && !ActBundleCfgHelper.IsCanPopUp(bundleId))
        {
            return;
        }
        // Groups 3 and 2 queue the same priority-1 pop-up, but group 2 passes isPhase so a Push
        // window opens without closing other windows; other groups, and the Refuse push mode,
        // queue nothing.
        if (groupId == 3 && ActBundlePushEnum != ActBundlePushEnum.Refuse)
        {
            PopActionPriority pap = new PopActionPriority(1, PopWindowType.ActBunle, delegate ()
            {
                CheckBundleGuide(bundleId);
            });
            AddInPopWindowQueue(pap);
            return;
        }

        if (groupId == 2 && ActBundlePushEnum != ActBundlePushEnum.Refuse)
        {
            PopActionPriority pap = new PopActionPriority(1, PopWindowType.ActBunle, delegate ()
            {
                CheckBundleGuide(bundleId, true);
            });
            AddInPopWindowQueue(pap);
            return;
        }
    }

    private void CheckBundleGuide(int bundleId, bool isPhase = false)
    {
        // Outside the activity scene, the queued action does nothing, although it still used up
        // its turn in the queue.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            var cfg = ActBundleCfgHelper.GetBundleCfgByBundleId(bundleId).baseCfg;
            if (cfg == null) return;

            switch (cfg.ActBundlePushEnum)
            {
                case ActBundlePushEnum.Guide:
                    UIActMainWindow win = GameEntity.UICtrl.GetOpenWindow<UIActMainWindow>();
                    // Guide needs the main window to be open and a non-zero anchor position for
                    // the bundle; a zero vector means there is no anchor, and the guide is
                    // skipped.
                    if (win == null || win.IsOpening == false) return;
                    Vector3 pos = win.GetPosByBundleId(bundleId);
                    if (pos == Vector3.zero) return;
                    GameEntity.UICtrl.CloseAllWindow();
                    OnOpenBundleGuide(bundleId, pos);
                    break;
                case ActBundlePushEnum.Push:
                    if (!isPhase)
                    {
                        GameEntity.UICtrl.CloseAllWindow();
                    }
                    GameEntity.UICtrl.OpenWindow<UIActivitySuperGiftPackWindow>((win) =>
                    {
                        win.InitView(cfg);
                    });
                    break;
            }
        }
    }

    private void OnOpenBundleGuide(int bundleId, Vector3 pos)
    {
        GameEntity.UICtrl.OpenWindow<UIBundleGuideWindow>((win) =>
        {
            win.InitView(bundleId, pos);
        });
    }

    public void AddInPopWindowQueue(PopActionPriority pap)
    {
        popWindowQueue.Enqueue(pap);
        List<PopActionPriority> temPopActionPriorityl = popWindowQueue.ToList();

        // A new bundle pop-up replaces the oldest queued bundle pop-up. When none was queued
        // before, the first match is the new entry itself, so it is written over itself and
        // nothing changes. When one was queued, the new entry is written over it, and the stale
        // one is dropped along with the appended copy.
        if (pap.WinType == PopWindowType.ActBunle)
        {
            for (int i = 0; i < temPopActionPriorityl.Count; i++)
            {
                if (temPopActionPriorityl[i].WinType == PopWindowType.ActBunle)
                {
                    temPopActionPriorityl[i] = pap;
                    if (i != temPopActionPriorityl.Count - 1)
                    {
                        temPopActionPriorityl.RemoveAt(temPopActionPriorityl.Count - 1);
                    }
                    break;
                }
            }
        }

        // Sorted ascending, so the smallest Priority value is dequeued first; the queue is rebuilt
        // from the list because a Queue cannot be reordered in place.
        temPopActionPriorityl.Sort((x, y) =>
        {
            return x.Priority - y.Priority;
        });

        popWindowQueue.Clear();


        for (int i = 0; i < temPopActionPriorityl.Count; i++)
        {
            popWindowQueue.Enqueue(temPopActionPriorityl[i]);
        }
        PopWindow();
    }

    public void PopWindow()
    {
        if (popWindowQueue.Count <= 0)
        {
            return;
        }

        // Nothing pops while the milestone phase animation plays; the anim-complete event calls
        // PopWindow again.
        if (GameEntity.ActivityTerrain.IsInMilestoneUpgradePhaseAnim)
        {
            return;
        }

        // Non-bundle entries wait until no window is open, while bundle entries are not held back
        // by open windows.
        if (popWindowQueue.Peek().WinType != PopWindowType.ActBunle && UICtrlExtension.HasOpenWindow(GameEntity.UICtrl))
        {
            return;
        }

        if (!isOpening)
        {
            isOpening = true;
            popWindowQueue.Dequeue().Invoke();

            // After one second the flag clears and the next entry is tried, so queued pop-ups open
            // at most once per second.
            GameEntity.TimerCtrl.Delay(1.0f, () =>
            {
                isOpening = false;
                PopWindow();
            }, true);
        }
    }
}


//教官礼包优先级的信息，但是不能存储售卖的时间
public struct TempSimpleActBundle : IComparable
{
    public int BundleId;
    public int Priority;

    public TempSimpleActBundle(int bundleId,int priority)
    {
        BundleId = bundleId;
        Priority = priority;
    }

    public int CompareTo(object obj)
    {
        // Subtracts this Priority from the other's, which gives descending order: priorities 7 and
        // 3 put 7 first.
        return ((TempSimpleActBundle)obj).Priority - Priority;
    }
}

/// <summary>
/// Queue entry that pairs a window-opening action with its priority and window type;
/// AddInPopWindowQueue sorts by Priority and checks WinType to replace an older bundle entry.
/// </summary>
public struct PopActionPriority
{
    public int Priority;
    public PopWindowType WinType;
    /// <summary>
    /// 储存打开界面的函数
    /// </summary>
    public Action Action;

    public PopActionPriority(int priority, PopWindowType winType, Action action)
    {
        Priority = priority;
        WinType = winType;
        Action = action;
    }

    public void Invoke()
    {
        Action?.Invoke();
    }
}
