/*
 * Supervisor growth-pack entry, visible when the supervisor feature is available and the pack is
 * either open or has claimable rewards. With claimable rewards the label shows a claim prompt and
 * a tap claims them directly. Otherwise the label shows the time left until the close timestamp
 * and a tap opens the growth window. No timer is kept here, so visibility, label and red dot each
 * refresh only on their own events.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIMainSupervisorGrowthPackEntry : UIElement
{
    [UIViewBinding]
    private uiUIMainSupervisorGrowthPackEntry ui = null;

    protected override async ETTask OnAwake()
    {
        UpdateSelfShow();
        UpdateRedDot();
        UpdateCountdown();
        ui.Button.AddListener(OnClickBtn);
        ui.Tip.SetActive(false);//为什么要在这里写?并不清楚。决定不要动他，有先例就沿袭下来。
    }

    protected override void OnDestroy()
    { }

    private void UpdateSelfShow()
    {
        // Claimable rewards keep the entry visible even after the pack is no longer open.
        ui.SetActive(GameEntity.Supervisor.IsSupervisorAvailable
                     && (GameEntity.Supervisor.CurrentGrowthPackState == SupervisorGrowthPackState.Open
                         || GameEntity.DataCtrl.Supervisor.ClaimableRewardCount > 0));
    }

    private void UpdateCountdown()
    {
        if (GameEntity.DataCtrl.Supervisor.ClaimableRewardCount > 0)
        {
            ui.CountDown.SetTextID("ActRanking_6");//需领取
            return;
        }
        
        // Reached only when nothing is claimable.
        var text = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Supervisor.GetCloseTimestamp());
        ui.CountDown.SetText(text);
    }

    private void UpdateRedDot()
    {
        ui.RedDot.SetActive(GameEntity.Supervisor.IsShowRedDot());
    }

    private void OnClickBtn()
    {
        if (GameEntity.DataCtrl.Supervisor.ClaimableRewardCount > 0)
        {
            GameEntity.Supervisor.ClaimClaimableReward();
            return;
        }

        GameEntity.UICtrl.OpenWindow<UISupervisorGrowthWindow>(win => { win.Refresh(); });
    }

    [EventBinding(GameEventDefines.Supervisor_OnGrowthPackStateChanged)]
    [EventBinding(GameEventDefines.Supervisor_OnGrowthClaimableRewardChanged)]
    [SystemStatusEventBinding(SystemIDEnum.Supervisor)]
    private void OnSupervisorStateChange(BaseEventArgs arg)
    {
        // Only visibility reacts to state and claim changes; the label waits for the time-changed
        // event.
        UpdateSelfShow();
    }

    [EventBinding(GameEventDefines.Supervisor_OnGrowthPackTimeChanged)]
    private void OnSupervisorCountdown(BaseEventArgs arg)
    {
        UpdateCountdown();
    }

    [EventBinding(GameEventDefines.Supervisor_OnClaimedGrowthPack)]
    [EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
