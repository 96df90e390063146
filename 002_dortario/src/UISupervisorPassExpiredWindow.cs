/*
 * Shows the rewards left unclaimed from the last pass and lets the player collect them.
 * RefreshView takes a snapshot of the unclaimed normal and VIP level lists. InitView chooses a
 * layout from LastVipAvailable. The Update*RewardDict methods merge the lists into a total per
 * reward id, and the Show*Area methods turn those totals into pooled slot elements. OnGetClick
 * grants only what the upper dictionary holds, resets the last pass data, closes the window and
 * runs the close callback; OnLastVipStateChanged redraws the window when VIP becomes available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(275)]
public class UISupervisorPassExpiredWindow : UIWindow
{
    [UIViewBinding] private uiUISupervisorPassExpiredWindow ui;
    
    /// <summary>
    /// Slot pools for the upper and lower grids. Refreshes reuse the entries and hide unused ones
    /// instead of destroying them, and only OnDestroy destroys them.
    /// </summary>
    private List<UISupervisorPassExpiredSlot> _NormalSlots = new List<UISupervisorPassExpiredSlot>();
    private List<UISupervisorPassExpiredSlot> _VipSlots = new List<UISupervisorPassExpiredSlot>();
    
    /// <summary>
    /// Snapshots taken in RefreshView. RefreshWithVipChanged uses them without fetching again, so
    /// RefreshView must run before any layout call.
    /// </summary>
    private List<Data_SupervisorPassLevel> _LastUnClaimedNormalRewards;
    private List<Data_SupervisorPassLevel> _LastUnClaimedVipRewards;
    
    /// <summary>
    /// Maps each reward id to its summed amount for one area. The upper dictionary is also exactly
    /// the set of rewards that OnGetClick grants.
    /// </summary>
    private Dictionary<int, double> _UpAreaShowRewardsDict = new Dictionary<int, double>();
    private Dictionary<int, double> _DownAreaShowRewardsDict = new Dictionary<int, double>();

    /// <summary>
    /// Asked from the data controller each time it is read; the value is not cached.
    /// </summary>
    private bool LastVipAvailable => GameEntity.DataCtrl.Supervisor.LastVipAvailable();
    
    /// <summary>
    /// Holds one callback. Each ApplyCloseCallBack call replaces it, and OnGetClick clears it after
    /// invoking it, so that path runs it at most once.
    /// </summary>
    private Action _CloseAction;
    
    protected override async ETTask OnAwake()
    {
        _UpAreaShowRewardsDict ??= new Dictionary<int, double>();
        _DownAreaShowRewardsDict ??= new Dictionary<int, double>();
        ui.BtnGet.AddListener(OnGetClick);
        ui.CloseBtn.AddListener(ToCloseWindow);

        await RefreshView();
    }
    
    protected override void OnDestroy()
    {
        foreach (var uiSupervisorPassExpiredSlot in _NormalSlots)
        {
            uiSupervisorPassExpiredSlot.Destroy();
        }
        _NormalSlots.Clear();
        
        foreach (var uiSupervisorPassExpiredSlot in _VipSlots)
        {
            uiSupervisorPassExpiredSlot.Destroy();
        }
        _VipSlots.Clear();
        
        _UpAreaShowRewardsDict.Clear();
        _DownAreaShowRewardsDict.Clear();
        
        ui.BtnGet.RemoveListener(OnGetClick);
        ui.CloseBtn.RemoveListener(ToCloseWindow);
    }
    
    public async ETTask RefreshView()
    {
        _LastUnClaimedNormalRewards = GameEntity.DataCtrl.Supervisor.GetLastUnClaimedPassNormalReward();
        _LastUnClaimedVipRewards = GameEntity.DataCtrl.Supervisor.GetLastUnClaimedPassVipReward();

        await InitView();
    }
    
    private async ETTask InitView()
    {
        // When the last VIP is available, the lower area is hidden and its VIP rewards are folded
        // into the upper area, so the single Get button collects everything. The purchase button
        // is hidden.
        if (LastVipAvailable)
        {
            ui.UpArea_Image.gameObject.SetActive(true);
            ui.DownArea_Image.gameObject.SetActive(false);
            UpdateUpRewardDict();
            await ShowUpArea();
            
            ui.BtnGet.gameObject.SetActive(true);
            ui.BtnGetAll_Image.gameObject.SetActive(false);

            return;
        }
        else
        {
            // Without VIP, each area shows only if its list has entries. An empty normal list also
            // hides the Get button, so only the purchase button can remain, and only when VIP
            // rewards exist.
            if (_LastUnClaimedNormalRewards.Count == 0)
            {
                ui.UpArea_Image.gameObject.SetActive(false);
                ui.BtnGet.gameObject.SetActive(false);
            }
            else
            {
                ui.UpArea_Image.gameObject.SetActive(true);
                UpdateUpRewardDict();
                await ShowUpArea();
                ui.BtnGet.gameObject.SetActive(true);
            }
            if (_LastUnClaimedVipRewards.Count == 0)
            {
                ui.DownArea_Image.gameObject.SetActive(false);
                ui.BtnGetAll_Image.gameObject.SetActive(false);
            }
            else
            {
                ui.DownArea_Image.gameObject.SetActive(true);
                UpdateDownRewardDict();
                await ShowDownArea();
                ui.BtnGetAll_Image.gameObject.SetActive(true);
                // The purchase label is the localized text for key Common_26, then a line break,
                // then the store's local price for the supervisor pass product.
                ui.BtnGainAll.SetText(GameEntity.LanguageCtrl.GetById("Common_26") + "\n" + GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_supervisor_pass));
            }
        }
    }
    
    private void UpdateUpRewardDict()
    {
        if (LastVipAvailable)
        {
            // The dictionary is rebuilt from empty on each call, so repeated refreshes do not
            // double the totals.
            _UpAreaShowRewardsDict.Clear();
            
            // Merges by reward id. Two levels that both give reward 5, with amounts 100 and 50,
            // produce one entry 5 -> 150.
            foreach (var passLevel in _LastUnClaimedNormalRewards)
            {
                if (_UpAreaShowRewardsDict.ContainsKey(passLevel.NormalReward))
                {
                    _UpAreaShowRewardsDict[passLevel.NormalReward] += passLevel.NormalRewardNums;
                }
                else
                {
                    _UpAreaShowRewardsDict[passLevel.NormalReward] = passLevel.NormalRewardNums;
                }
            }
            
            // VIP amounts go into the same dictionary, so a reward id in both lists gets one slot
            // holding the combined total.
            foreach (var passLevel in _LastUnClaimedVipRewards)
            {
                if (_UpAreaShowRewardsDict.ContainsKey(passLevel.LowVIPReward))
                {
                    _UpAreaShowRewardsDict[passLevel.LowVIPReward] += passLevel.LowVIPRewardNums;
                }
                else
                {
                    _UpAreaShowRewardsDict[passLevel.LowVIPReward] = passLevel.LowVIPRewardNums;
                }
            }
        }
        else
        {
            _UpAreaShowRewardsDict.Clear();
            
            foreach (var passLevel in _LastUnClaimedNormalRewards)
            {
                if (_UpAreaShowRewardsDict.ContainsKey(passLevel.NormalReward))
                {
                    _UpAreaShowRewardsDict[passLevel.NormalReward] += passLevel.NormalRewardNums;
                }
                else
                {
                    _UpAreaShowRewardsDict[passLevel.NormalReward] = passLevel.NormalRewardNums;
                }
            }
        }
    }

    private void UpdateDownRewardDict()
    {
        _DownAreaShowRewardsDict.Clear();
        // insert Vip ones
        foreach (var passLevel in _LastUnClaimedVipRewards)
        {
            if (_DownAreaShowRewardsDict.ContainsKey(passLevel.LowVIPReward))
            {
                _DownAreaShowRewardsDict[passLevel.LowVIPReward] += passLevel.LowVIPRewardNums;
            }
            else
            {
                _DownAreaShowRewardsDict[passLevel.LowVIPReward] = passLevel.LowVIPRewardNums;
            }
        }
    }
    
    private async ETTask ShowUpArea()
    {
        int index = 0;
        // The keys are copied to a list so they can be indexed alongside the slot pool. Slot order
        // follows the dictionary's enumeration order.
        var keys = _UpAreaShowRewardsDict.Keys.ToList();
        for (int i = 0; i < keys.Count; i++)
        {
            // Reuses pooled slot i if it exists; otherwise creates one from the prefab under
            // UpSlotGroup and appends it. Either way, _NormalSlots[i] is valid after this branch.
            if (i < _NormalSlots.Count)
            {
                await _NormalSlots[i].Refresh(keys[i], _UpAreaShowRewardsDict[keys[i]], SupervisorPassVipEnum.Normal);
            }
            else
            {
                var slot = await GameEntity.UICtrl.CreateElement<UISupervisorPassExpiredSlot>(ui.UpSlotGroup.transform, "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassExpiredSlot.prefab");
                await slot.Refresh(keys[i], _UpAreaShowRewardsDict[keys[i]], SupervisorPassVipEnum.Normal);
                _NormalSlots.Add(slot);
            }
            _NormalSlots[i].SetActivatedState(true);
            index++;
        }
        // Hides surplus pooled slots. With 5 slots and 3 rewards, slots 3 and 4 become inactive.
        // At this point index equals keys.Count.
        for (int i = index; i < _NormalSlots.Count; i++)
        {
            _NormalSlots[i].SetActivatedState(false);
        }
    }
    
    /// <summary>
    /// Uses the same pooling as ShowUpArea, but over the lower dictionary, _VipSlots and
    /// DownSlotGroup, and refreshes slots in VIP mode.
    /// </summary>
    private async ETTask ShowDownArea()
    {
        int index = 0;
        var keys = _DownAreaShowRewardsDict.Keys.ToList();
        for (int i = 0; i < keys.Count; i++)
        {
            if (i < _VipSlots.Count)
            {
                await _VipSlots[i].Refresh(keys[i], _DownAreaShowRewardsDict[keys[i]], SupervisorPassVipEnum.Vip);
            }
            else
            {
                var slot = await GameEntity.UICtrl.CreateElement<UISupervisorPassExpiredSlot>(ui.DownSlotGroup.transform, "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassExpiredSlot.prefab");
                await slot.Refresh(keys[i], _DownAreaShowRewardsDict[keys[i]], SupervisorPassVipEnum.Vip);
                _VipSlots.Add(slot);
            }
            _VipSlots[i].SetActivatedState(true);
            index++;
        }
        for (int i = index; i < _VipSlots.Count; i++)
        {
            _VipSlots[i].SetActivatedState(false);
        }
    }
    
    public void ApplyCloseCallBack(Action action)
    {
        _CloseAction = action;
    }
    

    /// <summary>
    /// Acts only when the last VIP is available. It repeats the VIP branch of InitView using the
    /// cached lists and does nothing otherwise.
    /// </summary>
    private async ETTask RefreshWithVipChanged()
    {
        if (LastVipAvailable)
        {
            ui.UpArea_Image.gameObject.SetActive(true);
            ui.DownArea_Image.gameObject.SetActive(false);
            UpdateUpRewardDict();
            await ShowUpArea();
            
            ui.BtnGet.gameObject.SetActive(true);
            ui.BtnGetAll_Image.gameObject.SetActive(false);
        }
    }
    
    private void OnGetClick()
    {
        var rewardItems = new List<BaseRewardItem>();
        // Only the upper dictionary is granted; the rewards in the lower area are not included.
        foreach (var addUpReward in _UpAreaShowRewardsDict)
        {
            var rewardItem = BaseRewardItem.CreateByRewardId(addUpReward.Key, addUpReward.Value);
            rewardItems.Add(rewardItem);
        }

        foreach (var rewardItem in rewardItems)
        {
            // Each reward plays its gain effect starting from the upper area's position.
            rewardItem.RewardGet(true, 1, ui.UpArea_Image.transform.position);
        }
        
        // The last pass data is cleared and updated after the rewards are granted, before the
        // window closes and the callback runs.
        GameEntity.Supervisor.ClearLastPassData();
        GameEntity.Supervisor.UpdateLastPassData();
        
        ToCloseWindow();
        // The callback runs after the close request and is then dropped, so this path cannot fire
        // it twice.
        _CloseAction?.Invoke();
        _CloseAction = null;
    }
    
    public void OnLastVipStateChanged()
    {
        // Fire-and-forget: the caller does not wait for slot creation to finish.
        RefreshWithVipChanged().Coroutine();
    }
}
