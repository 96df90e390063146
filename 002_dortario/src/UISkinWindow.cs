using Dortario.Framework;

/// <summary>
/// The character skin window: the player's name on top, closed by its close button. Its tab pages
/// (gallery, owned skins) are not in the tree.
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UISkinWindow)]
public class UISkinWindow : UIWindow
{
    [UIViewBinding]
    private uiUISkinWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        ui.NameText_MyText.SetText(GameEntity.DataCtrl.PlayerData.GetName());
    }

    protected override void OnDestroy()
    {
    }
}
