/*
 * A multiplier button that shows its x-value, swaps its sprite when selected and forwards clicks
 * to a callback the window supplies.
 */
using System;
using Dortario.Framework;
using UnityEngine;

public class UISlotMachine_Act6_BtnItem : UIElement
{
    [UIViewBinding] private uiUISlotMachine_Act6_BtnItem ui;
    private Action clickAction;
    protected override async ETTask OnAwake()
    {
        ui.btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int mulNum, Action clickAction)
    {
        // Replaces any earlier callback, so a button serves one index.
        this.clickAction = clickAction;
        ui.multipleBtn1Txt.SetText($"x{mulNum}");
    }

    /// <summary>
    /// 设置选中状态
    /// </summary>
    public void SetSelect(bool isSelect)
    {
        // Sprite asset paths for the selected and unselected button looks.
        ui.btn.image.SetSpritePath(isSelect
            ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/6/Slotmachine/Btn_Activity6_1_2.png"
            : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/6/Slotmachine/Btn_Activity6_1_1.png");
    }

    public void OnClick()
    {
        // Does nothing before InitView has set a callback.
        clickAction?.Invoke();
    }

    public void SetActive(bool isActive)
    {
        ui.SetActive(isActive);
    }
}
