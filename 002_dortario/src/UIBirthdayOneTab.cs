/*
 * Drives one tab of a tab bar. InitView stores the tab's enum value and a click callback, and puts
 * the same text id on both the active and inactive visuals. A click on the inactive visual reports
 * the stored enum through that callback. SetTabState shows exactly one of the two visuals.
 */
using ET;
using Dortario.Framework;

public class UIBirthdayOneTab : UIElement
{
    [UIViewBinding] private uiUIBirthdayOneTab ui;
    
    private UIBirthdayOneTabEnum currentTabEnum;
    private System.Action<UIBirthdayOneTabEnum> clickAction;
    
    protected override async ETTask OnAwake()
    {
        // Only the inactive visual has a listener, so the tab that is already active does not
        // report clicks.
        ui.InactiveTab.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(UIBirthdayOneTabEnum tabEnum, string textId, System.Action<UIBirthdayOneTabEnum> onClick)
    {
        this.currentTabEnum = tabEnum;
        this.ui.InactiveTabText.SetTextID(textId);
        this.ui.ActiveTabText.SetTextID(textId);
        this.clickAction = onClick;
    }

    public void SetTabState(bool isActive)
    {
        this.ui.ActiveTab.SetActive(isActive);
        this.ui.InactiveTab.SetActive(!isActive);
    }

    public void SetRedDotState(bool isActive)
    {
        this.ui.RedDot.SetActive(isActive);
    }

    private void OnClick()
    {
        this.clickAction?.Invoke(currentTabEnum);
    }
}
