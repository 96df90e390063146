/*
 * Shows the activity leaderboard tab button with the player's own rank. The lock node follows
 * GameEntity.T3Region.IsT3, and the red dot is kept hidden. The rank refreshes on start and on
 * self-rank or activity state events.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine.Events;

public class UIActMainLeaderboardItem : UIMainTabItemBase
{
    [UIViewBinding]
    private uiUIActMainLeaderboardItem ui;

    public override MainTabEnum Tab => MainTabEnum.Leaderboard_Act;

    protected override async ET.ETTask OnAwake()
    {
        base.OnAwake();
        ui.Btn.onClick.AddListener(OnClick);

        UpdateRedDot();
        UpdateUILock();
        UpdateSelfRank();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    private void UpdateUILock()
    {
        ui.LockNode.SetActive(GameEntity.T3Region.IsT3);
        ui.txtUnlock.SetActive(false);
    }

    private void UpdateRedDot()
    {
        ui.imgRedDot.SetActive(false);
    }

    public void UpdateSelfRank()
    {
        int curRank = -1;
        // Missing rank data at any level yields -1. Only positive indices are shown, for example 5
        // as "#5"; any other value hides the rank node.
        int rank = GameEntity.ActivityTerrain.RankInfoData?.OwnData?.Index ?? -1;
        if (rank > 0)
            curRank = rank ;
        
        if (curRank > 0)
        {
            ui.txtRank.SetText($"#{curRank}");
        }
        ui.rankNode.SetActive(curRank > 0);
    }

    [EventBinding(GameEventDefines.ActivityTerrain_SelfRankChange)]
    [EventBinding(GameEventDefines.ActivityTerrain_StateChange)]
    private void onSelfRankChange(BaseEventArgs args)
    {
        UpdateSelfRank();
    }
}
