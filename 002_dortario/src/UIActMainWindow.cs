/*
 * Runs the activity main screen: it wakes a set of child entry widgets and spreads the bundles now
 * on sale across a pool of gift-button slots. giftBtnDic is the pool and tracks which slots are in
 * use. CheckShowSellBundle fills free slots once during awake. The sell-start and sell-end events
 * then claim or free slots, and when every slot is busy a new bundle takes over the slot of the
 * bundle it replaces. The gift buttons are awaited before they join the pool, so they are set up
 * before any Show call. OnBeforeShow refreshes the task, pass, zombie boss and weekly-rank entries
 * each time the window opens.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using PB = Dortario.PB;

#region 视图对象

#region 触发器

#endregion

#endregion

[UIWindowConfigBinding((int) UIWindowEnum.UIActMainWindow)]
public class UIActMainWindow : UIWindow
{
    [UIViewBinding]
    private uiUIActMainWindow ui;

    private UIActMainExitItem uiUIActMainExitItem = new UIActMainExitItem();

    private UIActMainMilestoneItem uiUIActMainMilestoneItem = new UIActMainMilestoneItem();

    private UIActMainTaskItem uiUIActMainTaskItem = new UIActMainTaskItem();

    private UISuperGiftBtn uiUISuperGiftBtn = new UISuperGiftBtn();

    private UICombineGiftBtn uiUICombineGiftBtn = new UICombineGiftBtn();

    private UISuperGiftBtn_2 uiUISuperGiftBtn_2 = new UISuperGiftBtn_2();

    private UISuperGiftBtn_3 uiUISuperGiftBtn_3 = new UISuperGiftBtn_3();

    /// <summary>
    /// Pool of gift slots: the value is true while the slot is showing a bundle and false while it
    /// is free. Only these entries take part in slot assignment, countdown ticks and position
    /// lookups.
    /// </summary>
    private Dictionary<UISuperGiftBtnBase, bool> giftBtnDic = new Dictionary<UISuperGiftBtnBase, bool>();

    private UISuperGiftBtn_4 uiUISuperGiftBtn_4 = new UISuperGiftBtn_4();

    private UIActSavingPotItem uiUIActSavingPotItem = new UIActSavingPotItem();

    private ActSlotMachineRankItem uiActSlotMachineRankItem = new ActSlotMachineRankItem();

    private ActSlotMachineDiscountItem uiActSlotMachineDiscountItem = new ActSlotMachineDiscountItem();

    private UIActZombieBossItem uiUIActZombieBossItem = new UIActZombieBossItem();
    
    private UIGrowthPackBtn uiUIGrowthPackBtn = new UIGrowthPackBtn();
    
    private UIMainWeeklyRankItem uiUIMainWeeklyRankItem = new UIMainWeeklyRankItem();
    
    private UIActActivePassItem uiUIActActivePassItem = new UIActActivePassItem();

    

    protected override async ETTask OnAwake()
    {
        await uiUIActMainExitItem.Awake(ui.uiUIActMainExitItem, this);
        await uiUIActMainMilestoneItem.Awake(ui.uiUIActMainMilestoneItem, this);
        await uiUIActMainTaskItem.Awake(ui.uiUIActMainTaskItem, this);
        await uiUISuperGiftBtn.Awake(ui.uiUISuperGiftBtn, this);
        await uiUICombineGiftBtn.Awake(ui.uiUICombineGiftBtn, this);
        await uiUISuperGiftBtn_2.Awake(ui.uiUISuperGiftBtn_2, this);
        await uiUISuperGiftBtn_3.Awake(ui.uiUISuperGiftBtn_3, this);
        await uiUISuperGiftBtn_4.Awake(ui.uiUISuperGiftBtn_4, this);

        // Slot 4 joins the pool only while the combine bundle is closed. OnBuyCombineBundle adds
        // it later if a purchase closes the combine bundle.
        giftBtnDic.Add(uiUISuperGiftBtn, false);
        if (ActivityGiftPackCfgHelper.IsCombineBundleClose())
        {
            giftBtnDic.Add(uiUISuperGiftBtn_4, false);
        }

        giftBtnDic.Add(uiUISuperGiftBtn_2, false);
        giftBtnDic.Add(uiUISuperGiftBtn_3, false);

        // Must run after the pool is filled, because it only shows bundles in slots already
        // present in giftBtnDic.
        CheckShowSellBundle();

        // These entries are started without awaiting, so OnAwake can finish before they have
        // woken. The weekly rank item is the exception and is awaited.
        uiUIActSavingPotItem.Awake(ui.uiUIActSavingPotItem, this).Coroutine();
        uiActSlotMachineRankItem.Awake(ui.uiActSlotMachineRankItem, this).Coroutine();
        uiActSlotMachineDiscountItem.Awake(ui.uiActSlotMachineDiscountItem, this).Coroutine();
        uiUIGrowthPackBtn.Awake(ui.uiUIGrowthPackBtn,this).Coroutine();
        uiUIActZombieBossItem.Awake(ui.uiUIActZombieBossItem, this).Coroutine();
        await uiUIMainWeeklyRankItem.Awake(ui.UIMainWeeklyRankItem.gameObject,this);
        uiUIActActivePassItem.Awake(ui.uiUIActActivePassItem, null).Coroutine();
    }

    protected override void OnDestroy()
    {
        uiUIActMainExitItem.Destroy();
        uiUIActMainMilestoneItem.Destroy();
        uiUIActMainTaskItem.Destroy();
        uiUISuperGiftBtn.Destroy();
        uiUICombineGiftBtn.Destroy();
        uiUISuperGiftBtn_2.Destroy();
        uiUISuperGiftBtn_3.Destroy();
        uiUISuperGiftBtn_4.Destroy();
        // The buttons are destroyed first and the pool is emptied afterwards.
        giftBtnDic.Clear();
        uiUIActSavingPotItem.Destroy();
        uiActSlotMachineRankItem.Destroy();
        uiActSlotMachineDiscountItem.Destroy();
        uiUIGrowthPackBtn.Destroy();
        uiUIActZombieBossItem.Destroy();
        uiUIMainWeeklyRankItem.Destroy();
        uiUIActActivePassItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        uiUIActMainTaskItem.InitView();
        uiUIActActivePassItem.InitView();
        
        int curTerrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        // The zombie boss entry is active only when the current activity terrain id equals 104.
        // Its view is also initialized only in that case, so it is rebuilt on every show.
        uiUIActZombieBossItem.SetActivatedState(curTerrainId == 104);
        if (104 == curTerrainId)
        {
            uiUIActZombieBossItem.InitView();
        }
        uiUIMainWeeklyRankItem.SetPropsFlyTarget();
    }

    /// <summary>
    /// 显示新增任务完成动画
    /// </summary>
    public void ShowTaskCompletedTip()
    {
        uiUIActMainTaskItem.ShowTaskCompletedTip();
    }

    public void TaskDoJumpChallengeBtn()
    {
        uiUIActZombieBossItem.TaskDoJumpChallengeBtn();
    }
    
    public RectTransform GetActivityPassItemFlyTarget()
    {
        return ui.uiUIActActivePassItem.GetComponent<RectTransform>();
    }

    #region 教学礼包逻辑

    /// <summary>
    /// For each bundle on sale, the first free slot found is given that bundle and marked busy.
    /// Bundles beyond the number of free slots are not shown. For example, 5 bundles and a pool of
    /// 3 leave the last 2 without a slot.
    /// </summary>
    private void CheckShowSellBundle()
    {
        int[] bundles = GameEntity.DataCtrl.ActBundle.GetAllSellingBundles();

        for (int i = 0; i < bundles.Length; i++)
        {
            foreach (var item in giftBtnDic)
            {
                if (item.Value == false)
                {
                    item.Key.Show(GameEntity.DataCtrl.ActBundle.GetActBundleSellData(bundles[i]));
                    giftBtnDic[item.Key] = true;
                    // The loop breaks right after the dictionary is written, so the enumeration
                    // does not continue over a dictionary it has just modified.
                    break;
                }
            }
        }
    }
    
    #endregion

    public RectTransform GetMilestoneEntryRtran()
    {
        return uiUIActMainMilestoneItem.GetRewardBoxRtran();
    }

    #region 活动礼包相关逻辑

    /// <summary>
    /// When all slots are busy, the bundle that the new id replaces is looked up, its slot is given
    /// the new bundle, and the old sale is ended. If no slot holds that original id, the new bundle
    /// gets no slot. Otherwise it takes the first free slot.
    /// </summary>
    [EventBinding(GameEventDefines.ActBundle_BundleSellStart)]
    private void OnCoachBundleStartSell(BaseEventArgs args)
    {
        var eventArgs = args as EventArgsOne<int>;
        if (eventArgs != null)
        {
            var id = eventArgs.param1;
            if (BundleIsFull())
            {
                var originalId = GameEntity.ActBundle.GetReplaceBunledId(id);
                foreach (var item in giftBtnDic)
                {
                    if (item.Key.GetBundleId() == originalId)
                    {
                        item.Key.Show(GameEntity.DataCtrl.ActBundle.GetActBundleSellData(id));
                        giftBtnDic[item.Key] = true;
                        GameEntity.ActBundle.EndSellActBundle(originalId);
                        break;
                    }
                }
            }
            else
            {
                foreach (var item in giftBtnDic)
                {
                    if (item.Value == false)
                    {
                        item.Key.Show(GameEntity.DataCtrl.ActBundle.GetActBundleSellData(id));
                        giftBtnDic[item.Key] = true;
                        break;
                    }
                }
            }

            // This runs whether or not a slot was found for the bundle.
            GameEntity.ActBundle.OnActBundleStartSell(id);
        }
    }

    /// <summary>
    /// Hides and frees only the first busy slot showing the ended id. The return stops the
    /// enumeration straight after the dictionary is modified.
    /// </summary>
    [EventBinding(GameEventDefines.ActBundle_BundleSellEnd)]
    private void OnCoachBundleEndSell(BaseEventArgs args)
    {
        var eventArgs = args as EventArgsOne<int>;
        if (eventArgs != null)
        {
            var id = eventArgs.param1;
            foreach (var item in giftBtnDic)
            {
                if (item.Value && item.Key.GetBundleId() == id)
                {
                    item.Key.Hide();
                    giftBtnDic[item.Key] = false;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 通用礼包倒计时
    /// </summary>
    [EventBinding(GameEventDefines.ActBundle_SellingBundle_TimerTick)]
    private void OnTimerTick(BaseEventArgs args)
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        foreach (var item in giftBtnDic)
        {
            if (item.Value)
            {
                item.Key.OnCountDown();
            }
        }
    }

    /// <summary>
    /// 购买合并礼包成功
    /// </summary>
    [EventBinding(GameEventDefines.ActBundle_BuyCombineBundleSuccess)]
    private void OnBuyCombineBundle(BaseEventArgs args)
    {
        var eventArgs = args as EventArgsOne<StoreProductEnum>;
        if (eventArgs != null)
        {
            // CheckClose also hides the combine button when it reports closed. Slot 4 then joins
            // the pool as a free slot.
            if (uiUICombineGiftBtn.CheckClose())
            {
                // The guard keeps a repeated purchase event from adding slot 4 twice, since
                // Dictionary.Add throws on a duplicate key.
                if (!giftBtnDic.ContainsKey(uiUISuperGiftBtn_4))
                {
                    giftBtnDic.Add(uiUISuperGiftBtn_4, false);
                }
            }

        }
    }

    public Vector3 GetPosByBundleId(int bundleId)
    {
        var pos = Vector3.zero;
        // Both bottom layout groups are rebuilt first, so the slot positions read below reflect
        // the current layout and not the previous frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.LeftBottom.transform as RectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.RightBottom.transform as RectTransform);
        foreach (var item in giftBtnDic)
        {
            if (item.Value && item.Key.GetBundleId() == bundleId)
            {
                pos = item.Key.gameObject.transform.position;
                break;
            }
        }

        // Vector3.zero doubles as "not found": no busy slot held this bundle id, so an error is
        // logged and zero is returned.
        if (pos == Vector3.zero)
        {
            Debug.LogError(string.Format("礼包状态异常！bundleId:{0}", bundleId));
        }

        return pos;
    }

    /// <summary>
    /// 是否和当前礼包已满
    /// </summary>
    private bool BundleIsFull()
    {
        var current = 0;
        foreach (var item in giftBtnDic)
        {
            if (item.Value)
            {
                current++;
            }
        }

        return current >= giftBtnDic.Count;
    }

    #endregion
}
