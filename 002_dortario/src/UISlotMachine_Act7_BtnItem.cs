/*
 * Wraps one multiplier button. InitView stores the click callback and sets the label to "x" plus
 * the number, so 3 shows "x3". SetSelect switches between two sprites to mark the button as
 * selected or not.
 */
using Dortario.Framework;
using ET;

public class UISlotMachine_Act7_BtnItem : UIElement
{
    [UIViewBinding]
    private uiUISlotMachine_Act7_BtnItem ui;
    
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
        ui.multipleBtnTxt.SetText($"x{mulNum}");
    }

    public void SetSelect(bool isSelect)
    {
        ui.btn.image.SetSpritePath(isSelect ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/7/SlotMachine/Btn_Activity7_VM02.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/7/SlotMachine/Btn_Activity7_VM01.png", false);
    }

    public void OnClick()
    {
	    // A click that arrives before InitView does nothing, because the callback is still null.
	    clickAction?.Invoke();
    }

    public void SetActive(bool isActive)
    {
        ui.SetActive(isActive);
    }
}
