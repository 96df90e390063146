using ET;
using Dortario.Framework;

/// <summary>
/// Shows one manager slot: the icon and level when the manager is unlocked, otherwise only the lock
/// layout. Tapping clears the new mark of the manager's device and opens the manager detail window.
/// </summary>
public class UIActDeviceInfoManagerItem : UIElement
{
    [UIViewBinding] uiUIActDeviceInfoManagerItem ui;

    private int managerID;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(int managerID)
    {
        this.managerID = managerID;

        bool unlock = GameEntity.DataCtrl.Manager.IsManagerUnlocked(managerID);
        if (unlock)
        {
            ui.LockNode.SetActive(false);
            ui.UnlockNode.SetActive(true);

            Data_Manager config = ManagerCfgHelper.GetManagerCfg(managerID);
            ui.imgManager.SetSpritePath(config.iconPath);
            int lv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
            ui.txtManagerLv.SetText($"Lv.{lv}");
        }
        else
        {
            ui.LockNode.SetActive(true);
            ui.UnlockNode.SetActive(false);
        }
    }

    private void OnClick()
    {
        // The new mark is kept per device, so the manager ID is first mapped to its device ID.
        GameEntity.ActivityTerrain.RemoveHaveNewDevice(ManagerCfgHelper.GetDeviceId(managerID));
        GameEntity.UICtrl.OpenWindow<UIManagerDetailWindow>((win) =>
        {
            win.ManagerID = managerID;
        });
    }
}
