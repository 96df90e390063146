/*
 * Wires the settings button to open the settings group window, and sets its red dot on wake.
 */
using Dortario;
using Dortario.Framework;
using ET;
using UnityEngine;

partial class UIMainSettingsItem : UIElement
{
    /// <summary>
    /// True when email asks for a dot, or when either account binding or setting binding is
    /// unfinished.
    /// </summary>
    private bool IsNeedShowRed => GameEntity.Email.IsNeedShowRed ||
                                  !GameEntity.Player.HasFinishedAccountBinding ||
                                  !GameEntity.Player.HasFinishedSettingBinding;
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClickFeedback);
        RefreshRed();
    }

    protected override void OnDestroy()
    {
    }

    private void OnClickFeedback()
    {
        GameEntity.UICtrl.OpenWindow<UISettingGroupWindow>();
    }
}
