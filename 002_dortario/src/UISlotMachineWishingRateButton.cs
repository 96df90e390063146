/*
 * Drives one multiplier button on the slot machine wishing screen. The window feeds it an index
 * into the configured multiples (RefreshInfo), a look type (RefreshImage) and a selected flag
 * (RefreshState). A click selects this button, switches the slot machine to its index and
 * broadcasts that index. Every rate button hears the broadcast and turns inactive if the index is
 * not its own, so the buttons act like a radio group. The window hears the same event and
 * refreshes the cost and score.
 */
using ET;
using UnityEngine;
using Dortario.Framework;

public class UISlotMachineWishingRateButton : UIElement
{
    [UIViewBinding]
    uiUISlotMachineWishingRateButton ui;
    /// <summary>
    /// Look type last passed to RefreshImage: 0 for the first unlocked button, 1 for middle ones, 2
    /// for the last.
    /// </summary>
    int currentType;
    /// <summary>
    /// Index into Multiples, set by RefreshInfo; a button that never received one keeps 0.
    /// </summary>
    int currentRateIndex;


    protected override async ETTask OnAwake()
    {
        ui.GetComponent<ButtonPress>().AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
        
    }
    
    public void RefreshImage(int type)
    {
        currentType = type;
        switch (currentType)
        {
            // 未解锁按钮时
            case 0:
                ui.InactiveImage.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/9/SlotMachine/Btn_Activity9_Raffle01_1.png");
                ui.Outline_Image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/9/SlotMachine/Btn_Activity9_Raffle01_2.png");
                ui.ActiveImage.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/9/SlotMachine/Btn_Activity9_Raffle01_2.png");
                break;
            // 已解锁但不是最高倍率按钮时
            case 1:
                ui.InactiveImage.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/9/SlotMachine/Btn_Activity9_Raffle02_1.png");
                ui.Outline_Image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/9/SlotMachine/Btn_Activity9_Raffle02_2.png");
                ui.ActiveImage.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/9/SlotMachine/Btn_Activity9_Raffle02_2.png");
                break;
            // 最高倍率按钮时
            case 2:
                ui.InactiveImage.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/9/SlotMachine/Btn_Activity9_Raffle01_1.png");
                ui.Outline_Image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/9/SlotMachine/Btn_Activity9_Raffle01_2.png");
                ui.ActiveImage.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/9/SlotMachine/Btn_Activity9_Raffle01_2.png");
                // Case 2 reuses the case 0 sprites, mirrored. InactiveText sits inside
                // InactiveImage and ActiveText inside ActiveNode, so each label is flipped twice.
                // The net scale is 1 and the labels read normally while the artwork faces the
                // other way.
                ui.InactiveImage.rectTransform.SetLocalScaleX(-1);
                ui.InactiveText.rectTransform.SetLocalScaleX(-1);
                ui.ActiveNode.SetLocalScaleX(-1);
                ui.ActiveText.rectTransform.SetLocalScaleX(-1);
                break;
            
            default:
                Debug.LogError("未处理的抽奖倍率按钮类型：" + currentType);
                break;
        }
        
    }
    
    public void RefreshState(bool isActive)
    {
        // Only one of the two sub-trees is visible at a time: the active node with its outline, or
        // the plain inactive image.
        ui.ActiveNode.gameObject.SetActive(isActive);
        ui.InactiveImage.gameObject.SetActive(!isActive);
    }
    
    public void RefreshInfo(int rateIndex)
    {
        currentRateIndex = rateIndex;

        // Both labels show the same multiple. For example, Multiples {1, 3, 5} with rateIndex 2
        // shows "x5". rateIndex must lie inside the array.
        ui.ActiveText.SetText($"x{GameEntity.SlotMachine.GetSlotMachineData().Multiples[currentRateIndex]}");
        ui.InactiveText.SetText($"x{GameEntity.SlotMachine.GetSlotMachineData().Multiples[currentRateIndex]}");
        
    }

    void OnClick()
    {
        // Marked active before the broadcast; its own handler then receives its own index and
        // leaves it active.
        RefreshState(true);
        
        GameEntity.SlotMachine.ChangeMultiple(currentRateIndex);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnSlotMachineRateButtonClick", currentRateIndex));
    }
    
    [EventBinding("Event_OnSlotMachineRateButtonClick")]
    void OnClickRateButton(BaseEventArgs baseEventArgs)
    {
        if (!(baseEventArgs is EventArgsOne<int> eventArgs))
        {
            return;
        }
        
        // Only buttons with a different index turn inactive; the clicked one keeps the state set
        // in OnClick.
        if (eventArgs.param1 != currentRateIndex)
        {
            RefreshState(false);
        }
    }
}
