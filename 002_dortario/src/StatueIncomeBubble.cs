/*
 * Shows the statue's collectable diamond count as a bubble with a fill bar and a cap marker, and
 * collects the income when the bubble is clicked. UpdateView reads the statue state fresh on each
 * call and runs again on every Statue_CanGetDiamondCountChange event. The click handler only calls
 * GetIncome and does not redraw the view itself.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class StatueIncomeBubble : UIElement
{
    [UIViewBinding]
    private uiStatueIncomeBubble ui;

    protected override async ETTask OnAwake()
    {
        ui.btnBubble.AddListener(onClickBubble);
    }
    
    protected override void OnDestroy()
    {
        
    }
    
    public void UpdateView()
    {
        Data_Statue data_Statue = StatueCfgHelper.GetStatueCfgById(GameEntity.Statue.CurStatueId);
        bool isIncomeMax = GameEntity.Statue.IsIncomeMax();
        ui.imgIncomeMax.SetActive(isIncomeMax);
        ui.txtCount.SetText($"x{GameEntity.DataCtrl.Statue.CanGetDiamondCount}");
        // The fill is the share of the save cap: 30 diamonds against a limit of 120 gives 0.25.
        // The float cast makes the division fractional instead of integer.
        float percent = (float)GameEntity.DataCtrl.Statue.CanGetDiamondCount / data_Statue.DiamondSaveUpperLimit;
        ui.imgProgress.fillAmount = percent;
        updateBubbleShow();
    }

    private void updateBubbleShow()
    {
        bool isUnlockStatue = GameEntity.Statue.IsUnlockStatue();
        bool isEmpty = GameEntity.DataCtrl.Statue.CanGetDiamondCount == 0;
        // The bubble shows only when the statue is unlocked and holds at least one diamond. The
        // lock background shows whenever the statue is locked, whatever the count.
        ui.tranBubble.SetActive(isUnlockStatue && !isEmpty);
        ui.imgLockBg.SetActive(!isUnlockStatue);
    }
    
    private void onClickBubble()
    {
        GameEntity.Statue.GetIncome();
    }

    [EventBinding("Statue_CanGetDiamondCountChange")]
    private void onCanGetDiamondCountChange(BaseEventArgs arg)
    {
        UpdateView();
    }
}
