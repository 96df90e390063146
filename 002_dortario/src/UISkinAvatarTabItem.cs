/*
 * Holds one tab of the skin window: ChangeState swaps which of its two buttons is visible.
 * Clicking the inactive button raises Player_Avatar_Tab_Change with the tab's value, except on the
 * frame tab, which shows a localized tip instead.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UISkinAvatarTabItem : UIElement
{
    [UIViewBinding]
    private uiUISkinAvatarTabItem ui;
    private UISkinAvatarTabEnum myTabEnum;

    protected override async ETTask OnAwake()
    {
        // Only the inactive button gets a listener, so clicking the tab that is already active
        // does nothing.
        ui.InactiveNode.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(UISkinAvatarTabEnum tabEnum)
    {
        myTabEnum = tabEnum;
    }

    public void ChangeState(bool isActive)
    {
        ui.ActiveNode.SetActive(isActive);
        ui.InactiveNode.SetActive(!isActive);
    }

    private void OnClick()
    {
        if (myTabEnum == UISkinAvatarTabEnum.AvatarFrame)
        {
            var language = GameEntity.LanguageCtrl.GetById("locktips_1");
            GameEntity.TipCtrl.Tip(language, 600f, 700f);
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Avatar_Tab_Change, (int)myTabEnum));
        }
    }
}
