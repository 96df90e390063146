/*
 * Offers two ways to start an auto build: the video button or the VIP button. OnAwake attaches the
 * listeners once. InitView runs before every show; it starts the looping build animation, writes
 * fixed duration labels and adjusts the layout for weekly-card subscribers. Both click handlers
 * ask GameEntity.Blueprint to start the auto build. The window closes only when the build starts,
 * or when a non-subscriber is sent to the privilege window.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

using System.Runtime.CompilerServices;
using Spine.Unity;

public class uiUIAutoBuildGearNewWindow : MonoBehaviour
{
	public RectTransform BodyArea;
	public ButtonPress CloseButton;
	public SkeletonGraphic BuildAnimation;
	public VideoButton VideoButton;
	public MyText WatchAdButtonText;
	public MyText UseTicketButtonText;
	public ButtonPress VIPButton_ButtonPress;
	public HorizontalLayoutGroup VIPButton_HorizontalLayoutGroup;
	public MyText VIPButtonText;
	public MyText BottomText;

	private void Awake()
	{
		BodyArea = transform.Find("BodyArea").GetComponent<RectTransform>();
		CloseButton = transform.Find("BodyArea/CloseButton").GetComponent<ButtonPress>();
		BuildAnimation = transform.Find("BodyArea/#MiddleArea/BuildAnimation").GetComponent<SkeletonGraphic>();
		VideoButton = transform.Find("BodyArea/#ButtonArea/VideoButton").GetComponent<VideoButton>();
		WatchAdButtonText = transform.Find("BodyArea/#ButtonArea/VideoButton/#btn/#WatchAdArea/WatchAdButtonText").GetComponent<MyText>();
		UseTicketButtonText = transform.Find("BodyArea/#ButtonArea/VideoButton/#btn/#UseTicketArea/UseTicketButtonText").GetComponent<MyText>();
		VIPButton_ButtonPress = transform.Find("BodyArea/#ButtonArea/VIPButton").GetComponent<ButtonPress>();
		// The VIPButton node carries both a ButtonPress and a HorizontalLayoutGroup, and each is
		// fetched by its own call.
		VIPButton_HorizontalLayoutGroup = transform.Find("BodyArea/#ButtonArea/VIPButton").GetComponent<HorizontalLayoutGroup>();
		VIPButtonText = transform.Find("BodyArea/#ButtonArea/VIPButton/VIPButtonText").GetComponent<MyText>();
		BottomText = transform.Find("BodyArea/BottomText").GetComponent<MyText>();
	}

}
		
[UIWindowConfigBinding((int)UIWindowEnum.UIAutoBuildGearNewWindow)]
public class UIAutoBuildGearNewWindow : UIWindow
{
    [UIViewBinding] private uiUIAutoBuildGearNewWindow ui;
    #region 生命周期相关

    // 当界面第一次被打开，在OnBeforeShow前调用，一般情况下用于初始化界面
    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.VideoButton.AddListener(OnWatchAdButtonClick);
        ui.VIPButton_ButtonPress.AddListener(OnVIPButtonClick);
    }

    //当界面销毁时调用
    protected override void OnDestroy()
    {
        
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        InitView();
    }

    #endregion

    #region 相关操作

    private void InitView()
    {
        // Loops the idle_03 animation, so it keeps playing while the window is open.
        ui.BuildAnimation.Play("idle_03", 0, true);
        ui.WatchAdButtonText.SetText(TimeFormatUtils.ToString(15d, TimeUnit.Minute));
        ui.UseTicketButtonText.SetText(TimeFormatUtils.ToString(15d, TimeUnit.Minute));
        ui.VIPButtonText.SetText(TimeFormatUtils.ToString(30d, TimeUnit.Day));

        // Subscribers see only the VIP button, and its label switches to a localized text ID,
        // which replaces the 30-day label set just above.
        if (GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard)
        {
            ui.VideoButton.gameObject.SetActive(false);
            ui.VIPButtonText.SetTextID("UIAutoForgeWindow_6");
            ui.BottomText.gameObject.SetActive(false);
        }
    }
    
    private void OnWatchAdButtonClick()
    {
        // If the auto build cannot start, WatchAdToAutoBuild is skipped and the window stays open.
        if (!GameEntity.Blueprint.TryStartAutoBuild())
        {
            return;
        }

        GameEntity.Blueprint.WatchAdToAutoBuild();
        ToCloseWindow();
    }

    private void OnVIPButtonClick()
    {
        // Non-subscribers are sent to the privilege window instead of starting a build.
        if (!GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard)
        {
            GameEntity.UICtrl.OpenWindow<UIPrivilegeWindow>();
            ToCloseWindow();
            return;
        }

        // For a subscriber, a failed start leaves the window open.
        if (GameEntity.Blueprint.TryStartAutoBuild())
        {
            ToCloseWindow();
        }
    }

    #endregion
}
