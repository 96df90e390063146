/*
 * A tappable bubble that is shown only while the player holds enough of the slot machine's cost
 * item, and that passes taps to an action the caller supplies.
 */
using System;
using DG.Tweening;
using Dortario.PB;
using UnityEngine;
using Dortario.Framework;

public class ActSlotMachineBubble : UIElement
{
    [UIViewBinding]
    private uiActSlotMachineBubble ui;

    /// <summary>
    /// Set through SetOnClick and read when the tap happens, so it can be replaced after awake
    /// without rebinding the button; it is cleared on destroy.
    /// </summary>
    private Action onClickAction = null;
    
    protected override async ET.ETTask OnAwake()
    {
        ui.BtnBubble.AddListener(()=>
        {
            onClickAction?.Invoke();
        });
        SetBubbleColor();
    }
    
    protected override void OnDestroy()
    {
        onClickAction = null;
    }

    public void CheckShow()
    {
        Data_SlotMachine data = GameEntity.SlotMachine.GetSlotMachineData();
        if (data == null)
        {
            // A missing config logs an error and hides the whole view.
            Debug.LogError("老虎机配置为空！");
            ui.SetActive(false);
            return;
        }
        
        ui.icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(data.CostPropIds));

        double propCount = GameEntity.BackpackCtrl.GetPropsCount(data.CostPropIds, true);
        // Shown only if the held count reaches the first cost amount; for example, holding 3
        // against a cost of 5 hides it.
        ui.SetActive(propCount >= data.CostPropNums[0]);
    }

    private void SetBubbleColor()
    {
        // Terrain 104 gets white and every other terrain gets the fixed hex colour; this runs only
        // on awake.
        ui.BtnBubble.image.SetColor(GameEntity.Terrain.CurrentTerrainId == 104 ? Color.white : "FFDB6C".HexToColor(1));
        ui.bubbleNode.SetColor(GameEntity.Terrain.CurrentTerrainId == 104 ? Color.white : "FFDB6C".HexToColor(1));
    }
    
    public void SetOnClick(Action clickAction)
    {
        this.onClickAction = clickAction;
    }

    [EventBinding("Event_DrawCoinNumChanged")]
    void OnCostWishCoin(BaseEventArgs args)
    {
        CheckShow();
    }
    
}
