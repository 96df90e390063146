/*
 * Displays the draw pack for the current draw-pack level and handles buying and closing it.
 * OnAwake creates the slot list, registers a timer under timerId that updates the countdown text,
 * and adds the button listeners; OnDestroy destroys the slots and removes the timer and listeners.
 * OnBeforeShow activates the pack, sets the countdown text once and fires an open event. It does
 * not call Refresh, which is public and fills name, discount, price and reward slots only when it
 * is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

[UIWindowConfigBinding(271)]
public class UISupervisorPropPackWindow : UIWindow
{
    [UIViewBinding]
    uiUISupervisorPropPackWindow ui;
    List<UISupervisorPackItemSlot> uiSupervisorPackItemSlotList;
    private const string timerId = "Supervisor_DrawPackEntry_Timer";
    private const string REMAINING_TIME_TEXT_ID = "Preference_4";
    protected override async ETTask OnAwake()
    {
        // Created only if missing; OnDestroy iterates this list unconditionally.
        if (uiSupervisorPackItemSlotList == null)
        {
            uiSupervisorPackItemSlotList = new List<UISupervisorPackItemSlot>();
        }
        GameEntity.TimerCtrl.AddTimer(timerId, 1, -1, RefreshTick);
        ui.BuyBtn.AddListener(OnBuyBtn);
        ui.CloseBtn.AddListener(OnCloseBtn);
    }
    protected override void OnDestroy()
    {
        foreach (UISupervisorPackItemSlot item in uiSupervisorPackItemSlotList)
        {
            item.Destroy();
        }
        uiSupervisorPackItemSlotList.Clear();
        GameEntity.TimerCtrl.RemoveTimerByKey(timerId);
        ui.BuyBtn.RemoveListener(OnBuyBtn);
        ui.CloseBtn.RemoveListener(OnCloseBtn);
    }
    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Activation comes before the countdown text is read.
        GameEntity.Supervisor.ActiveDrawPackWindow();
        RefreshTick();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0("Supervisor_OpenDrawPackWindow"));
    }
    public async ETTask Refresh()
    {
        int level = GameEntity.DataCtrl.Supervisor.GetNowDrawPackLevel();
        // All displayed values and the purchase come from the config for the current level.
        Data_SupervisorDrawPack drawPack = SupervisorConfigHelper.GetDataSupervisorDrawPackByLevel(level);
        ui.PackName.SetTextID(drawPack.PackName);
        ui.SuperValue.SetText(drawPack.Off + "%");
        ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(drawPack.PayTag));
        // PropCounts is indexed in step with PropIds, so it must be at least as long.
        for (int i = 0; i < drawPack.PropIds.Length; i++)
        {
            // Existing slots are reused by index; new ones are created only for indices past the
            // current slot count.
            if (i < uiSupervisorPackItemSlotList.Count)
            {
                BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(drawPack.PropIds[i], drawPack.PropCounts[i]);
                uiSupervisorPackItemSlotList[i].Refresh(rewardItem.AwardPropId, rewardItem.AwardPropCount);
            }
            else
            {
                // Awaited inside the loop, so slots are appended in entry order.
                UISupervisorPackItemSlot item = await GameEntity.UICtrl.CreateElement<UISupervisorPackItemSlot>(
                  ui.ItemGroup_Image.rectTransform,
                  "Assets/ResBundles/Prefabs/UI/Supervisor/PiecePack/UISupervisorPackItemSlot.prefab");
                BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(drawPack.PropIds[i], drawPack.PropCounts[i]);
                item.Refresh(rewardItem.AwardPropId, rewardItem.AwardPropCount);
                uiSupervisorPackItemSlotList.Add(item);
            }
        }
    }
    void OnBuyBtn()
    {
        // Re-reads the level at click time, so the pay tag matches the level in the data at that
        // moment.
        int level = GameEntity.DataCtrl.Supervisor.GetNowDrawPackLevel();
        Data_SupervisorDrawPack dataSupervisorDrawPack = SupervisorConfigHelper.GetDataSupervisorDrawPackByLevel(level);
        GameEntity.Store.Buy(dataSupervisorDrawPack.PayTag, StorePriceEnum.None);
    }
    private void RefreshTick()
    {
        // Called on each timer tick and once in OnBeforeShow.
        string timeStr = GameEntity.DataCtrl.Supervisor.GetDrawPackRemainingTimeText();
        ui.RestTime.SetTextID(REMAINING_TIME_TEXT_ID, timeStr);
    }
    void OnCloseBtn()
    {
        ToCloseWindow();
    }
}
