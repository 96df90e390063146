/*
 * Displays a purchasable pack built around one supervisor piece and lets the player buy it, view
 * the character, or close the window. It reads the current piece id and pack level from supervisor
 * data, maps the piece to a supervisor, and looks up the pack config. That config fills the
 * discount, name, local price, portrait, job icon and a row of reward slots. OnAwake registers a
 * timer under timerId that calls RefreshTick, plus the button listeners; OnDestroy removes them
 * and destroys the slots. The click handlers rebuild the config from the same data at click time
 * instead of keeping it in a field.
 */
using Sirenix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

[UIWindowConfigBinding(272)]
public class UISupervisorPiecePackWindow : UIWindow
{
    [UIViewBinding]
    uiUISupervisorPiecePackWindow ui;
    /// <summary>
    /// Refresh reuses these slots by index and appends new ones only when the pack has more entries
    /// than there are slots.
    /// </summary>
    List<UISupervisorPackItemSlot> uiSupervisorPackItemSlotList;
    /// <summary>
    /// This one key is used both to add the timer in OnAwake and to remove it in OnDestroy.
    /// </summary>
    private const string timerId = "Supervisor_PiecePropPackEntry_Timer";
    /// <summary>
    /// A localized template; RefreshTick passes it the remaining-time string as its argument.
    /// </summary>
    private const string REMAINING_TIME_TEXT_ID = "Preference_4";
    protected override async ETTask OnAwake()
    {
        // The list is created here, and OnDestroy iterates it without a null check, so OnDestroy
        // relies on OnAwake having run.
        if(uiSupervisorPackItemSlotList == null)
        {
            uiSupervisorPackItemSlotList = new List<UISupervisorPackItemSlot>();
        }
        // The timer is registered once per window lifetime, not per show.
        GameEntity.TimerCtrl.AddTimer(timerId, 1, -1, RefreshTick);
        ui.Character.AddListener(OnCharacterClick);
        ui.BuyBtn.AddListener(OnBuyBtn);
        ui.CloseBtn.AddListener(OnCloseBtn);
    }
    protected override void OnDestroy()
    {
        // Each slot is destroyed before the list is cleared, so the elements are released rather
        // than just dropped from the list.
        foreach (UISupervisorPackItemSlot item in uiSupervisorPackItemSlotList)
        {
            item.Destroy();
        }
        uiSupervisorPackItemSlotList.Clear();
        GameEntity.TimerCtrl.RemoveTimerByKey(timerId);
        ui.Character.RemoveListener(OnCharacterClick);
        ui.BuyBtn.RemoveListener(OnBuyBtn);
        ui.CloseBtn.RemoveListener(OnCloseBtn);
    }
    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Runs before RefreshTick and Refresh, so both of them read supervisor data after the pack
        // is activated.
        GameEntity.Supervisor.ActivePiecePropPackWindow();
        // Called directly so the countdown text is already filled on the first show.
        RefreshTick();
        // Awaited so the open event below fires only after every slot has been created and
        // refreshed.
        await Refresh();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0("Supervisor_OpenPiecePropPackWindow"));
    }
    private async ETTask Refresh()
    {
        // Chain of lookups: piece id to supervisor id, then supervisor id plus level to the pack
        // config.
        int pieceId = GameEntity.DataCtrl.Supervisor.GetPiecePropPackPieceId();
        int supervisorId = SupervisorConfigHelper.GetSupervisorIdByPieceId(pieceId);
        int level = GameEntity.DataCtrl.Supervisor.GetPiecePropPackLevel();
        Data_SupervisorPiecePropPack dataSupervisorPiecePropPack = SupervisorConfigHelper.GetDataSupervisorPiecePropPackBySusprvisorLevel(supervisorId, level);
        // Off is shown as a bare percentage; for example, an Off of 40 displays "40%".
        ui.SuperValue.SetText(dataSupervisorPiecePropPack.Off + "%");
        ui.PackName.SetTextID(dataSupervisorPiecePropPack.PackName);
        ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(dataSupervisorPiecePropPack.PayTag));
        string propName = GamePropCfgHelper.GetPropName(pieceId);
        ui.CharacterName.SetText(propName);
        string characterIconPath = RoleCfgHelper.GetRolePicturePath(SupervisorConfigHelper.GetAppearanceIdById(supervisorId));
        // An empty path disables the Image instead of leaving the previous portrait visible.
        if (!string.IsNullOrEmpty(characterIconPath))
        {
            ui.Character.GetComponent<Image>().enabled = true;
            ui.Character.GetComponent<Image>().SetSpritePath(characterIconPath);
        }
        else
        {
            ui.Character.GetComponent<Image>().enabled = false;
        }
        string jobPath = SupervisorConfigHelper.GetSupervisorJobImageById(supervisorId);
        ui.Job.SetSpritePath(jobPath);
        // Builds two parallel lists with the piece always first. For example, PieceCount 10 and
        // PropIds [a, b] with counts [3, 5] give ids [piece, a, b] and counts [10, 3, 5], which is
        // three slots.
        List<int> propIds = new List<int>();
        List<int> propCounts = new List<int>();
        propIds.Add(pieceId);
        propCounts.Add(dataSupervisorPiecePropPack.PieceCount);
        propIds.AddRange(dataSupervisorPiecePropPack.PropIds);
        propCounts.AddRange(dataSupervisorPiecePropPack.PropCounts);
        for (int i = 0; i < propIds.Count; i++)
        {
            // Slot index i always displays entry i, whether the slot is reused here or created in
            // the else branch.
            if (i < uiSupervisorPackItemSlotList.Count)
            {
                // The raw id and count go through BaseRewardItem, and the slot shows the
                // AwardPropId and AwardPropCount that it resolves.
                BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(propIds[i], propCounts[i]);
                uiSupervisorPackItemSlotList[i].Refresh(rewardItem.AwardPropId, rewardItem.AwardPropCount);
            }
            else
            {
                // Creation is awaited inside the loop, so slots are appended in order and list
                // positions stay aligned with entry indices.
                UISupervisorPackItemSlot item = await GameEntity.UICtrl.CreateElement<UISupervisorPackItemSlot>(
                    ui.ItemGroup_Image.rectTransform,
                    "Assets/ResBundles/Prefabs/UI/Supervisor/PiecePack/UISupervisorPackItemSlot.prefab");
                BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(propIds[i], propCounts[i]);
                item.Refresh(rewardItem.AwardPropId, rewardItem.AwardPropCount);
                uiSupervisorPackItemSlotList.Add(item);
            }
        }
    }
    void OnCharacterClick()
    {
        int pieceId = GameEntity.DataCtrl.Supervisor.GetPiecePropPackPieceId();
        int supervisorId = SupervisorConfigHelper.GetSupervisorIdByPieceId(pieceId);
        // Passing this window lets the details window offer a way back to this pack.
        GameEntity.UICtrl.OpenWindow<UISupervisorCharacterDetailsWindow>((win) =>
        {
            win.RefreshWindowWithBack(supervisorId, this);
        });
        // Closes this window right after asking for the details window.
        OnCloseBtn();
    }
    void OnBuyBtn()
    {
        // Derives the same supervisor, level and config as Refresh, so the purchase uses the pay
        // tag of the pack currently in the data.
        int supervisorId = SupervisorConfigHelper.GetSupervisorIdByPieceId(GameEntity.DataCtrl.Supervisor.GetPiecePropPackPieceId());
        int level = GameEntity.DataCtrl.Supervisor.GetPiecePropPackLevel();
        Data_SupervisorPiecePropPack dataSupervisorPiecePropPack = SupervisorConfigHelper.GetDataSupervisorPiecePropPackBySusprvisorLevel(supervisorId, level);
        GameEntity.Store.Buy(dataSupervisorPiecePropPack.PayTag, StorePriceEnum.None);
    }
    private void RefreshTick()
    {
        string timeStr = GameEntity.DataCtrl.Supervisor.GetPiecePropPackRemainingTimeText();
        // Runs on each timer callback, replacing the text with the latest remaining-time string.
        ui.RestTime.SetTextID(REMAINING_TIME_TEXT_ID, timeStr);
    }
    void OnCloseBtn()
    {
        ToCloseWindow();
    }
}
