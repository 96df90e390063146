/*
 * Refreshes the settings red dot whenever the email, account or setting state changes.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

partial class UIMainSettingsItem : UIElement
{
    [EventBinding("Event_OnEmailStateChange")]
    [EventBinding("Event_OnAccountStateChange")]
    [EventBinding("Event_OnSettingStateChange")]
    private void RefreshRed(BaseEventArgs args = null)
    {
        ui.SettingRed.SetActive(IsNeedShowRed);
    }
}
