/*
 * A clickable tab that reports its index through a callback when the player presses its unselected
 * button.
 */
using Dortario.Framework;

public class UIHallowmasBossRankingRewardTab: UIElement
{
    [UIViewBindingAttribute]
    private uiUIHallowmasBossRankingRewardTab ui;
    
    protected override async ET.ETTask OnAwake()
    {
        await ET.ETTask.CompletedTask;
    }

    protected override void OnDestroy()
    {
    }

    private int tabIndex;

    private System.Action<int> callback;

    /// <summary>
    /// The tab's state is read from the SelectedState object's active flag, which SwitchState sets.
    /// </summary>
    private bool IsSelected => ui.SelectedState.gameObject.activeSelf;

    public void InitView(int index, System.Action<int> action)
    {
        tabIndex = index;
        callback = action;

        // Only the unselected button gets a listener, so a click on the selected state does
        // nothing.
        ui.UnselectedState.AddListener(OnUnselectedClick);
    }

    public void SwitchState(bool isSelected)
    {
        ui.SelectedState.gameObject.SetActive(isSelected);
        ui.UnselectedState.gameObject.SetActive(!isSelected);
    }

    private void OnUnselectedClick()
    {
        if (IsSelected)
        {
            return;
        }

        callback?.Invoke(tabIndex);
    }
}
