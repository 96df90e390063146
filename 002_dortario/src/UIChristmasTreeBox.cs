/*
 * Window whose background button closes the window and then calls the Christmas box claim, in that
 * order; it keeps no state of its own.
 */
using ET;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.UIChristmasTreeBox)]
public class UIChristmasTreeBox : UIWindow
{
    [UIViewBinding] private uiUIChristmasTreeBox ui;

    protected override async ETTask OnAwake()
    {
        ui.bgBtn.onClick.AddListener(OnClickBg);
    }

    protected override void OnDestroy()
    {
    }

    private void OnClickBg()
    {
        ToCloseWindow();
        GameEntity.Christmas.ClaimChristmasBox();
    }
}
