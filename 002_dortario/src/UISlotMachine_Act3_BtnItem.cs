/*
 * One multiplier button created by the slot window. InitView must run before a click does
 * anything, because OnClick invokes the stored action and does nothing while it is null.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UISlotMachine_Act3_BtnItem : UIElement
{
    [UIViewBinding] private uiUISlotMachine_Act3_BtnItem ui;
    private System.Action clickAction;

    protected override async ETTask OnAwake()
    {
        ui.btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int mulNum, System.Action clickAction)
    {
        this.clickAction = clickAction;
        // For example, mulNum 3 displays "x3".
        ui.multipleBtn1Txt.SetText($"x{mulNum}");
    }

    public void SetSelect(bool isSelect)
    {
        // The selected and unselected states differ only in the button image's sprite path.
        const string selectedPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/3/SlotMachine/Btn_Activity3_2.png";

        const string unSelectedPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/3/SlotMachine/Btn_Activity3_1.png";
        ui.btn.image.SetSpritePath(isSelect ? selectedPath : unSelectedPath, false);
    }

    public void OnClick()
    {
        clickAction?.Invoke();
    }

    public void SetActive(bool isActive)
    {
        // Toggles the bound view object rather than the element itself, so the slot window can
        // hide locked tiers.
        ui.SetActive(isActive);
    }
}
