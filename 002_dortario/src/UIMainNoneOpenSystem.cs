/*
 * Tab button mapped to MainTabEnum.None that answers every click with a localized tip looked up by
 * id, and removes its click listener on destroy.
 */
using ET;
using Dortario.PB;
using UnityEngine;

public class UIMainNoneOpenSystem : UIMainTabItemBase
{
    [UIViewBinding] private uiUIMainNoneOpenSystem ui;

    public override MainTabEnum Tab => MainTabEnum.None;

    protected override async ETTask OnAwake()
    {
        ui.Btn.onClick.AddListener(OnBtnClick);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ui.Btn.onClick.RemoveListener(OnBtnClick);
    }

    private void OnBtnClick()
    {
        GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Tips_4"));
    }
}
