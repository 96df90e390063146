/*
 * Shows a skin-pack opening animation picked by the selected role's quality and, once it ends,
 * hands off to the award window for the same role.
 */
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;

[UIWindowConfigBinding((int)UIWindowEnum.UIOpenSkinPackWindow)]
public class UIOpenSkinPackWindow : UIWindow
{
    [UIViewBinding]
    uiUIOpenSkinPackWindow ui;
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int selectedRoleId)
    {
        Data_SkinPackDetail config = GamePropCfgHelper.GetSkinPackDetailCfgByQuality(PlayerCfgHelper.GetRoleCfg(selectedRoleId).Quality);
        ui.Spine_SkeletonGraphic.SetDataAsset(config.SkeletonAssetPath, config.SpineSkinName);
        // The Complete handler closes this window and only then opens UISkinAwardWindow, passing
        // the role id on through the closure.
        ui.Spine_SkeletonGraphic.Play("start", 0, false).Complete += _ =>
        {
            ToCloseWindow();
            GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>((win) =>
            {
                win.InitView(selectedRoleId);
            });
        };
    }
}
