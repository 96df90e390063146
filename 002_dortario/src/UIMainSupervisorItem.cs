/*
 * Drives the supervisor tab button on the main screen. OnAwake registers the button with the
 * system controller, hooks the click, and sets the lock look and red dot from the supervisor
 * state. It then starts a background pass that makes every supervisor piece prop fly to this
 * button. Red dot refreshes come from two game events through EventBinding rather than polling.
 */
using ET;
using Dortario.Framework;

public class UIMainSupervisorItem : UIMainTabItemBase
{
    [UIViewBinding]
    private uiUIMainSupervisorItem ui;

    public override MainTabEnum Tab => MainTabEnum.Supervisor;

    /// <summary>
    /// Read live on each access, so every UpdateUILock call reflects the current availability.
    /// </summary>
    private bool isSysOpen => GameEntity.Supervisor.IsSupervisorAvailable;

    protected override async ETTask OnAwake()
    {
        await base.OnAwake();
        GameEntity.SystemCtrl.BindUIElement2System(Dortario.PB.SystemIDEnum.Supervisor, this);
        ui.Btn.onClick.AddListener(OnClick);
        UpdateUILock();
        UpdateRedDot();
        // Not awaited, so OnAwake completes while registration continues for one frame per piece
        // id.
        SetSupervisorItemFlyTarget().Coroutine();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ui.Btn.onClick.RemoveListener(OnClick);
    }

    public void UpdateUILock()
    {
        // A null material restores the image's default rendering; the gray material marks the
        // system as locked.
        ui.imgMain.material = isSysOpen ? null : UIHelper.GetUIGray();
        ui.LockNode.SetActive(!isSysOpen);
    }

    /// <summary>
    /// Unlike UpdateUILock, applies the locked look whatever isSysOpen returns.
    /// </summary>
    public void SetUILock()
    {
        ui.imgMain.material = UIHelper.GetUIGray();
        ui.LockNode.SetActive(true);
    }
    
    private void UpdateRedDot()
    {
        bool isShow = GameEntity.Supervisor.IsRedDotSupervisorInventory();
        ui.imgRedDot.SetActive(isShow);
    }

    private async ETTask SetSupervisorItemFlyTarget()
    {
        foreach (var id in SupervisorConfigHelper.AllSupervisorPiecePropIds)
        {
            GameEntity.FlyAnim.SetAnimTarget(id, ui.transform);
            // 等一帧飞图标更新，文本图标等共用一套字典
            await Awaiters.NextFrame;
        }
    }

    /// <summary>
    /// Both piece changes and card checks can change the inventory red dot, so both re-evaluate it.
    /// </summary>
    [EventBinding(nameof(GameEventDefines.Supervisor_Piece_Change))]
    [EventBinding(nameof(GameEventDefines.Supervisor_CheckCard))]
    private void OnNeedUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
