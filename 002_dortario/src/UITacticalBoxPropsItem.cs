/*
 * Shows diamond and tactical ticket counts from the backpack and links each add button to a store
 * product. Each count refreshes on its own change event, so a change to one leaves the other text
 * untouched.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UITacticalBoxPropsItem : UIElement
{
    [UIViewBinding]
    private uiUITacticalBoxPropsItem ui;

    protected override async ETTask OnAwake()
    {
        // Button 1 pairs with diamonds and button 2 with tactical tickets, matching PropNum1 and
        // PropNum2.
        ui.AddPropBtn1.onClick.AddListener(OnAddPropBtn1Click);
        ui.AddPropBtn2.onClick.AddListener(OnAddPropBtn2Click);
            
        RefreshProps();
    }

    protected override void OnDestroy()
    {
        
    }

    public void RefreshProps()
    {
        RefreshDiamondCount();
        RefreshTacticalEquipTicketCount();
    }

    private void RefreshDiamondCount()
    {
        ui.PropNum1.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Diamond));
    }

    private void RefreshTacticalEquipTicketCount()
    {
        ui.PropNum2.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.TacticalTicket));
    }

    private void OnAddPropBtn1Click()
    {
        GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_diamond_1);
    }

    private void OnAddPropBtn2Click()
    {
        GameEntity.Store.JumpToShop(StoreProductEnum.ws_consumable_6);
    }

    [EventBinding("Event_Diamond_Change")]
    private void OnDiamondChange(BaseEventArgs args)
    {
        RefreshDiamondCount();
    }

    /// <summary>
    /// The button element listens to this same event to update its costs and red dots.
    /// </summary>
    [EventBinding("Event_TacticalEquipTicket_Change")]
    private void OnTacticalEquipTicketChange(BaseEventArgs args)
    {
        RefreshTacticalEquipTicketCount();
    }
}
