/*
 * Shows a recycled scrolling list of cumulative-reward supervisors and lets the player claim one
 * piece for a chosen supervisor. Each reused row GameObject gets one slot wrapper, created on
 * first use and cached for later callbacks. SetCanClaimAble decides what a tap on a slot does:
 * with claiming on, it selects that slot and clears the rest; with claiming off, it opens the
 * character details window. Claiming adds the piece, resets the super draw count, shows the
 * results window, invokes the callback set by InitClaimOver, then closes this window.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using CircularScrollView;
using ET;


[UIWindowConfigBinding(267)]
public class UISupervisorDrawSelectWindow : UIWindow
{
    [UIViewBinding] private uiUISupervisorDrawSelectWindow ui;

    private UICircularScrollView circular;
    
    /// <summary>
    /// Keyed by row GameObject because the scroll view reuses rows, so one wrapper per row object
    /// is repointed at different ids as the list scrolls.
    /// </summary>
    private readonly Dictionary<GameObject, UISupervisorCumulativeRewardSlot> cumulativeRewardSlotDict
        = new Dictionary<GameObject, UISupervisorCumulativeRewardSlot>();

    private UISupervisorCumulativeRewardSlot selectedSlot;

    private System.Action claimOverAction;

    private List<int> cumulativeRewardIds = new List<int>();

    /// <summary>
    /// Read by ApplySupervisor at tap time, so a change through SetCanClaimAble takes effect on the
    /// next tap.
    /// </summary>
    private bool canClaimAble;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(OnCloseBtnClick);
        ui.ClaimButton.AddListener(OnClaimBtnClick);
        circular = ui.ScrollArea.GetComponent<UICircularScrollView>();
        // The callback is registered before InitCircularScrollView sizes the list to the id count.
        circular.Init(CircularCallBack);
        InitCircularScrollView();
        Refresh();
    }

    protected override void OnDestroy()
    {
        foreach (var slot in cumulativeRewardSlotDict.Values)
        {
            // Destroys each cached wrapper before the dictionary is cleared.
            slot.Destroy();
        }
        cumulativeRewardSlotDict.Clear();
        cumulativeRewardIds.Clear();
        selectedSlot = null;
        claimOverAction = null;
    }

    public void InitClaimOver(System.Action action)
    {
        claimOverAction = action;
    }

    private void Refresh()
    {
        circular.UpdateList();
    }

    private void InitCircularScrollView()
    {
        cumulativeRewardIds = SupervisorConfigHelper.GetCumulativeRewardSupervisorIds();
        circular.ShowList(cumulativeRewardIds.Count);
    }
    private void CircularCallBack(GameObject go, int number)
    {
        async ETTask RefreshSlot()
        {
            if (!cumulativeRewardSlotDict.TryGetValue(go, out UISupervisorCumulativeRewardSlot slot))
            {
                slot = new UISupervisorCumulativeRewardSlot();
                // The wrapper is awaited through Awake before it is cached, so the dictionary
                // holds only awakened slots.
                await slot.Awake(go);
                cumulativeRewardSlotDict.Add(go, slot);
            }
            // The row number is 1-based: row 1 reads cumulativeRewardIds[0].
            slot.Refresh(cumulativeRewardIds[number - 1], ApplySupervisor);
        }

        // Started with Coroutine, so the callback returns before the slot has finished awakening
        // and refreshing.
        RefreshSlot().Coroutine();
    }
    
    private void ApplySupervisor(UISupervisorCumulativeRewardSlot slot)
    {
        if (!canClaimAble)
        {
            if (slot != null)
            {
                GameEntity.UICtrl.OpenWindow<UISupervisorCharacterDetailsWindow>(win =>
                {
                    win.RefreshWindowWithoutBack(slot.SupervisorId);
                });
            }
            return;
        }
        // Selects the tapped slot and clears every other cached slot, so at most one cached slot
        // shows as selected.
        selectedSlot = slot;
        this.selectedSlot.Select(true);
        foreach (var slotTemp in cumulativeRewardSlotDict.Values)
        {
            if (slotTemp != this.selectedSlot)
            {
                slotTemp.Select(false);
            }
        }
    }

    public void SetCanClaimAble(bool isActive)
    {
        canClaimAble = isActive;
        // The claim button is visible only while claiming is enabled.
        ui.ClaimButton.gameObject.SetActive(isActive);
    }

    private void HideAllSelects()
    {
        foreach (var slot in cumulativeRewardSlotDict.Values)
        {
            if (slot != null)
            {
                slot.Select(false);
            }
        }
    }
    
    private void OnCloseBtnClick()
    {
        HideAllSelects();
        selectedSlot = null;
        GameEntity.UICtrl.CloseWindow<UISupervisorDrawSelectWindow>();
    }

    private void OnClaimBtnClick()
    {
        if (selectedSlot == null)
        {
            // Shows a tip and does nothing more when no slot is selected.
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Common_2"));
            return;
        }

        var supervisor = SupervisorConfigHelper.GetSupervisorConfigById(selectedSlot.SupervisorId);
        if (supervisor == null)
        {
            return;
        }

        // isNew and originCount are read before TryAddPiece, so the results window gets the state
        // from before the claim.
        var isNew = !GameEntity.DataCtrl.Supervisor.HasSupervisor(selectedSlot.SupervisorId);
        double originCount = GameEntity.BackpackCtrl.GetPropsCount(
            SupervisorConfigHelper.GetSupervisorConfigById(selectedSlot.SupervisorId).PiecePropId); 
        GameEntity.Supervisor.TryAddPiece(supervisor.Id, 1, out var hasRemain);
        GameEntity.Supervisor.ResetSuperDrawCount();
        GameEntity.UICtrl.OpenWindow<UISupervisorLotteryResultsWindow>(win =>
        {
            win.RefreshWindowWithoutAnim(supervisor.Id, isNew, originCount);
            // hasRemain, set by TryAddPiece, is handed to the results window.
            win.SetConvertToOthers(hasRemain);
        });
        claimOverAction?.Invoke();
        // Clears the selection and closes this window after the claim callback has run.
        OnCloseBtnClick();
    }
}
