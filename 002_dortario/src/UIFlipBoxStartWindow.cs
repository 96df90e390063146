/*
 * Entry popup for the flip-box game. It shows a start button when the game is available, and
 * otherwise a grayed button and a countdown. Availability comes from GameEntity.FlipBox and is
 * read fresh on each show and each refresh. A countdown event updates the remaining time and
 * refreshes the buttons when the time reaches zero. The daily recovery event refreshes them too.
 */
using ET;
using Dortario.Framework;

/// <summary>
/// 	<para> 翻牌入口弹窗 页面脚本</para>
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIFlipBoxStartWindow)]
public class UIFlipBoxStartWindow : UIWindow
{
	//Just for code gen,Don't Change This!
	[UIViewBinding]
    uiUIFlipBoxStartWindow ui;
    //免费状态
    bool freeOldState;
    protected override async ETTask OnAwake()
    {
        ui.closeBtn.onClick.AddListener(ToCloseWindow);
        ui.startBtn.AddListener(OnClickStart);
    }

    protected override void OnDestroy()
    {
    }
    protected override async ETTask OnBeforeShow(object[] args)
    {
        freeOldState = !GameEntity.FlipBox.IsFlipBoxEnable();
        RefreshUI();
    }

    void RefreshUI()
    {
        bool isReady = GameEntity.FlipBox.IsFlipBoxEnable();
        ui.startBtn.SetActive(isReady);
        ui.grayBtn.SetActive(!isReady);
        ui.cdText.SetActive(!isReady);
    }
    
    [EventBinding("FlipBox_CountDown")]
    void UpdateFreeBoxBtn(BaseEventArgs args = null)
    {
        if (args is EventArgsOne<double> eventArgs)
        {
            double cd = eventArgs.param1;
            // The event carries the remaining seconds, and the text shows only while time remains.
            ui.cdText.SetActive(cd>0);
            if (cd>0)
            {
                //领取免费CD
                ui.cdText.SetTextID("FlipBox_7",TimeFormatUtils.ToString(cd));
            }
            else
            {
                ui.cdText.SetTextID("");
                RefreshUI();
            }
        }
    }
    
    void OnClickStart()
    {
        // Availability is checked again on click, so a start button left over from an earlier
        // refresh cannot open the game window.
        if (!GameEntity.FlipBox.IsFlipBoxEnable())
        {
            return;
        }
        // Opens the game window before closing this one.
        GameEntity.UICtrl.OpenWindow<UIFlipBoxWindow>();
        ToCloseWindow();
    }

    void OnClickFree()
    {
        if (GameEntity.FlipBox.IsFlipBoxEnable())
        {
            GameEntity.UICtrl.OpenWindow<UIFlipBoxWindow>();
            ToCloseWindow();
            return;
        }

        if (FlipBoxCfgHelper.IsTodayHasFlipTime())
        {
            GameEntity.TipCtrl.Tip("BlindBox_2", yStart: 600, yTo: 700, time: 1);
        }
        else
        {
            GameEntity.TipCtrl.Tip("BlindBox_1", yStart: 600, yTo: 700, time: 1);
        }
    }

    [EventBinding("FlipBox_DailyTimeRecover")]
    void OnDailtTimeRecover(BaseEventArgs args)
    {
        RefreshUI();
    }
}
