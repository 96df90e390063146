/*
 * Shows the extra-diamond count from config and offers a close button and a watch-ad button. The
 * watch-ad handler asks ADReward for the extra diamonds, passing the button's position, and then
 * closes the window.
 */
using ET;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.UIExtraDiamondWindow)]
public class UIExtraDiamondWindow:UIWindow
{
    [UIViewBinding]
    private uiUIExtraDiamondWindow ui;
    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
        // The video type is set on the ad button before its click listener is attached.
        ui.WatchAdBtn.SetVideoType(ETVideoType.extraDiamond);
        ui.WatchAdBtn.AddListener(OnWatchAdBtnClick);
        RefreshUI();
    }
    protected override void OnDestroy()
    {
    }
    void RefreshUI()
    {
        ui.Count.SetText($"+{AdsCfgHelper.GetExtraDiamondCount()}");
    }
    void OnCloseBtnClick()
    {
        this.ToCloseWindow();
    }
    void OnWatchAdBtnClick()
    {
        GameEntity.ADReward.ReceiveExtraDiamond(ui.WatchAdBtn.transform.position);
        this.ToCloseWindow();
    }
}
