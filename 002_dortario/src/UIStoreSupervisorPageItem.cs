/*
 * Store page that hosts a UISupervisorStore on its child object, awaiting its Awake before the
 * first Refresh, and forwards finger hints and destruction to it.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class UIStoreSupervisorPageItem : UIElement
{
    [UIViewBinding] private uiUIStoreSupervisorPageItem ui;

    private UISupervisorStore uiSupervisorStore;
    protected override async ETTask OnAwake()
    {
        if (uiSupervisorStore == null)
        {
            uiSupervisorStore = new UISupervisorStore();
        }

        await uiSupervisorStore.Awake(ui.UISupervisorStore.gameObject);
        uiSupervisorStore.Refresh();
    }

    protected override void OnDestroy()
    {
        uiSupervisorStore?.Destroy();
    }

    public void ShowFinger(SupervisorQuality quality)
    {
        // The null-conditional makes this a no-op when called before the store exists.
        uiSupervisorStore?.ShowFinger(quality);
    }
}
