/*
 * Shows a reusable two-button confirm dialog driven by a CommonConfirmData passed as the first
 * show argument. OnBeforeShow fills any null text, None colour or default message colour with the
 * window's defaults. It writes those defaults back into the same data object, then applies text
 * IDs and colours. Each click closes the window when that side's flag is set, then invokes that
 * side's action. InitView separately toggles which buttons are visible.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通用二次提示弹窗
/// </summary>

[UIWindowConfigBinding(32)]
public class UICommonConfirm : UIWindow
{
    [UIViewBinding]
    private uiUICommonConfirm ui;
    /// <summary>
    /// Set on every show and read by both click handlers, so it holds the data of the latest show.
    /// </summary>
    private CommonConfirmData CachedData;

    private const string LeftTxt_Default = "Common_90";
    private const string RightTxt_Default = "Common_89";
    private const ButtonColor LeftBtnColor = ButtonColor.Red;
    private const ButtonColor RightBtnColor = ButtonColor.Green;

    protected override async ETTask OnAwake()
    {
        ui.RightBtn.AddListener(OnRightClick);
        ui.LeftBtn.AddListener(OnLeftClick);
        ui.closeBtn.AddListener(ToCloseWindow);

    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        base.OnBeforeShow(args);

        // args[0] must be a CommonConfirmData; any other type gives null here and the next line
        // dereferences it.
        CachedData = args[0] as CommonConfirmData;
        ui.Title.SetTextID(CachedData.Title);

        ui.Desc.SetTextID(CachedData.Message);

        // Defaults are stored into the caller's object, so a data instance shown twice keeps the
        // filled-in values.
        if (CachedData.leftBtnTxt == null)
        {
            CachedData.leftBtnTxt = LeftTxt_Default;
        }
        ui.leftTxt.SetTextID(CachedData.leftBtnTxt);

        if (CachedData.rightBtnTxt == null)
        {
            CachedData.rightBtnTxt = RightTxt_Default;
        }
        ui.rightTxt.SetTextID(CachedData.rightBtnTxt);

        if (CachedData.leftBtnColor == ButtonColor.None)
        {
            CachedData.leftBtnColor = LeftBtnColor;
        }
        UIHelper.SetBtnToColor(ui.LeftBtn, CachedData.leftBtnColor);

        if (CachedData.rightBtnColor == ButtonColor.None)
        {
            CachedData.rightBtnColor = RightBtnColor;
        }
        UIHelper.SetBtnToColor(ui.RightBtn, CachedData.rightBtnColor);

        // A default Color is transparent black (0,0,0,0), so that exact colour can't be requested;
        // it is replaced by the red-toned default.
        if (CachedData.messageColor == default)
        {
            CachedData.messageColor = Color_Desc_Default;
        }
        ui.Desc.color = CachedData.messageColor;
    }

    private void OnRightClick()
    {
        // The close is requested before the action runs, so an action that opens another dialog
        // runs after this one starts closing.
        if (CachedData.isRightBtnCloseWin)
        {
            ToCloseWindow();
        }
        CachedData.rightAct?.Invoke();

    }

    private void OnLeftClick()
    {
        if (CachedData.isLeftBtnCloseWin)
        {
            ToCloseWindow();
        }
        CachedData.leftAct?.Invoke();

    }

    /// <summary>
    /// Visibility is set on the game objects themselves and stays until changed, independent of
    /// what CommonConfirmData says.
    /// </summary>
    public void InitView(bool showLeft = true, bool showRight = true, bool showCloseBtn = true)
    {
        ui.LeftBtn.gameObject.SetActive(showLeft);
        ui.RightBtn.gameObject.SetActive(showRight);
        ui.closeBtn.gameObject.SetActive(showCloseBtn);
    }

    private readonly Color Color_Desc_Default = ColorUtils.HexToColor("E93034");
}

/// <summary>
/// Holds the content and callbacks for one confirm dialog; null texts, None button colours and a
/// default message colour mean "use the window's default".
/// </summary>
public class CommonConfirmData
{
    public string Title;
    public string Message;
    public Color messageColor;
    public string leftBtnTxt;
    public string rightBtnTxt;
    public System.Action leftAct;
    public System.Action rightAct;
    public ButtonColor leftBtnColor;
    public ButtonColor rightBtnColor;
    public bool isLeftBtnCloseWin = true;
    public bool isRightBtnCloseWin = true;

    public CommonConfirmData() { }
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="leftBtnTxt">左边按钮显示文本</param>
    /// <param name="rightBtnTxt">右边按钮显示文本</param>
    /// <param name="messageColor">文本颜色</param>
    /// <param name="leftBtnColor">左边按钮的样式</param>
    /// <param name="rightBtnColor">右边按钮的样式</param>
    public CommonConfirmData(string title, string message, System.Action leftAct, System.Action rightAct, string leftBtnTxt = null, string rightBtnTxt = null
        , Color messageColor = default, ButtonColor leftBtnColor = ButtonColor.None, ButtonColor rightBtnColor = ButtonColor.None)
    {
        // The close flags are left at their initializer value of true; set them afterwards to keep
        // the dialog open on a click.
        Title = title;
        Message = message;
        this.leftAct = leftAct;
        this.rightAct = rightAct;
        this.leftBtnTxt = leftBtnTxt;
        this.rightBtnTxt = rightBtnTxt;
        this.messageColor = messageColor;
        this.leftBtnColor = leftBtnColor;
        this.rightBtnColor = rightBtnColor;
    }
}
