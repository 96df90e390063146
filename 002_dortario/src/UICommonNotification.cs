/*
 * Shows a modal notice with a title, a description, one or two buttons and an optional toggle, and
 * runs the caller's callbacks when it closes. A caller fills it with InitViewOneBtn or
 * InitViewTwoBtn. A toggle is added by chaining AddToggle afterwards, because both Init methods
 * hide it. A button click stores which button was pressed in select and closes the window.
 * ToCloseWindow then reports the toggle state, runs the matching callback and resets select.
 * OnAfterHide drops all three callbacks, so a reused window cannot fire ones left over from an
 * earlier show.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;


[UIWindowConfigBinding((int)UIWindowEnum.UICommonNotification)]
public class UICommonNotification:UIWindow
{
    [UIViewBinding]
    private uiUICommonNotification ui;
    //选择哪个回调
    private int select = 1;
    private string _btnOneImgPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png";
    private string _btnTwoImgPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png";

    public enum BtnColor
    {
        Green = 1,
        Red = 2,
    }

    /// <summary>
    /// Outline colours are kept as hex strings and turned into colours by ParseColor. Indexing this
    /// map or _btnImgPath with a BtnColor that has no entry throws KeyNotFoundException.
    /// </summary>
    private Dictionary<BtnColor, string> _btnTextOutlineColorMap = new Dictionary<BtnColor, string>()
    {
        { BtnColor.Green, "23672A" },
        { BtnColor.Red, "7B2424" }
    };

    private Dictionary<BtnColor, string> _btnImgPath = new Dictionary<BtnColor, string>()
    {
        { BtnColor.Green, "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png" },
        { BtnColor.Red, "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn4.png" }
    };

    private Action act1;

    private Action act2;

    private Action<bool> actToggle;

    protected override async ETTask OnAwake()
    {
        // Listeners are added once on awake, and both click paths end in ToCloseWindow.
        ui.BtnOne.AddListener(OnClickBtnOne);
        ui.BtnTwo.AddListener(OnClickBtnTwo);
        await ETTask.CompletedTask;
    }

    /// <summary>
    /// 设置单按钮通知框
    /// </summary>
    public UICommonNotification InitViewOneBtn(string title, string desc, string btnText, Action callBack,float maskAlpha)
    {
        ui.Title.SetText(title);
        ui.Desc.SetText(desc);
        ui.BtnOneText.SetText(btnText);
        ui.BtnOne.image.SetSpritePath(_btnImgPath[BtnColor.Green]);
        // BtnTwo is reset to green as well, although InitBtn hides it right after.
        ui.BtnTwo.image.SetSpritePath(_btnImgPath[BtnColor.Green]);
        ui.BtnOneText.GetComponent<Text2DOutline>().OutlineColor = _btnTextOutlineColorMap[BtnColor.Green].ParseColor();


        // Only act1 is set here; act2 stays null after OnAfterHide and BtnTwo is hidden, so act1
        // is the only button callback that can run.
        act1 = callBack;
        ui.imgMask.SetAlpha(maskAlpha);
        InitBtn(true);

        // The toggle is hidden here, so AddToggle must be called after this method for the toggle
        // to stay visible.
        ui.Toggle.SetActive(false);
        return this;
    }

    /// <summary>
    /// 设置双按钮通知框
    /// </summary>
    /// <param name="btnOneColor">默认是红色的取消按钮</param>
    /// <param name="btnTwoColor">默认是绿色的通知提示</param>
    public UICommonNotification InitViewTwoBtn(string title, string desc, string btnOneText, string btnTwoText, Action callBack1, Action callBack2,BtnColor btnOneColor = BtnColor.Red, BtnColor btnTwoColor = BtnColor.Green)
    {
        ui.Title.SetText(title);
        ui.Desc.SetText(desc);
        ui.BtnOneText.SetText(btnOneText);
        ui.BtnTwoText.SetText(btnTwoText);
        ui.BtnOne.image.SetSpritePath(_btnImgPath[btnOneColor]);
        ui.BtnTwo.image.SetSpritePath(_btnImgPath[btnTwoColor]);
        // Each label's outline colour follows the same BtnColor as its button sprite, so a red
        // button gets the red outline.
        ui.BtnOneText.GetComponent<Text2DOutline>().OutlineColor = _btnTextOutlineColorMap[btnOneColor].ParseColor();
        ui.BtnTwoText.GetComponent<Text2DOutline>().OutlineColor = _btnTextOutlineColorMap[btnTwoColor].ParseColor();
        
        act1 = callBack1;
        act2 = callBack2;
        InitBtn(false);

        ui.Toggle.SetActive(false);
        return this;
    }

    /// <summary>
    /// 是否设置一个Toggle
    /// </summary>
    public UICommonNotification AddToggle(string toggleText, Action<bool> callBack,bool isToggleOn = false)
    {
        ui.Toggle.SetActive(true);
        ui.txtToggle.SetText(toggleText);
        actToggle = callBack;
        // actToggle is not hooked to the toggle's events; ToCloseWindow reads isOn once, at close
        // time.
        ui.Toggle.isOn = isToggleOn;
        return this;
    }

    private void InitBtn(bool isOneBtn)
    {
        if (isOneBtn)
        {
            // With one button, BtnOne is centred at x = 0 and BtnTwo is hidden.
            ui.BtnOne.transform.SetLocalPositionX(0);
            ui.BtnTwo.transform.SetActive(false);
        }
        else
        {
            ui.BtnTwo.transform.SetActive(true);
            // With two buttons, they sit symmetrically at x = -220 and x = +220.
            ui.BtnOne.transform.SetLocalPositionX(-220);
            ui.BtnTwo.transform.SetLocalPositionX(220);
        }
    }

    private void OnClickBtnOne()
    {
        select = 1;
        ToCloseWindow();
    }

    private void OnClickBtnTwo()
    {
        select = 2;
        ToCloseWindow();
    }

    public override void ToCloseWindow()
    {
        // The toggle callback runs first, before whichever button callback follows.
        actToggle?.Invoke(ui.Toggle.isOn);
        // A close that does not come from BtnTwo arrives with select still 1, so it also runs
        // act1.
        if (select == 1)
        {
            act1?.Invoke();
        }
        else if (select == 2)
        {
            act2?.Invoke();
        }
        // select returns to 1 so the next close defaults to the first callback.
        select = 1;
        base.ToCloseWindow();
    }

    protected override void OnDestroy()
    {
        
    }


    protected override async ETTask OnAfterHide()
    {
        // Clearing the callbacks after hiding stops a reused window from calling the previous
        // caller's code.
        act1 = null;
        act2 = null;
        actToggle = null;
        await ETTask.CompletedTask;
    }
}
public class uiUICommonNotification : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Image imgMask;
	public MyText Title;
	public MyText Desc;
	public ButtonPress BtnOne;
	public MyText BtnOneText;
	public ButtonPress BtnTwo;
	public MyText BtnTwoText;
	public UnityEngine.UI.Toggle Toggle;
	public MyText txtToggle;

	void Awake()
	{
		// Each child is found by a path relative to this object; if a path is missing, Find
		// returns null and the GetComponent call throws.
		this.imgMask = transform.Find("imgMask").GetComponent<UnityEngine.UI.Image>();
		this.Title = transform.Find("#/#/Title").GetComponent<MyText>();
		this.Desc = transform.Find("#/Desc").GetComponent<MyText>();
		this.BtnOne = transform.Find("#/BtnOne").GetComponent<ButtonPress>();
		this.BtnOneText = transform.Find("#/BtnOne/BtnOneText").GetComponent<MyText>();
		this.BtnTwo = transform.Find("#/BtnTwo").GetComponent<ButtonPress>();
		this.BtnTwoText = transform.Find("#/BtnTwo/BtnTwoText").GetComponent<MyText>();
		this.Toggle = transform.Find("#/Toggle").GetComponent<UnityEngine.UI.Toggle>();
		this.txtToggle = transform.Find("#/Toggle/txtToggle").GetComponent<MyText>();
	}
}
