/*
 * One row of the world boss rank list, backed by a CommonPlayerItem that handles the player part
 * and the click. Other players' rows show the ActivityRankData they are given. The local player's
 * row instead reads live name, score and power and the cached self rank. Clicking opens the arena
 * player fight window for the stored rank data.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIWorldBossRankListItem : UIElement
{
    [UIViewBinding]
    private uiUIWorldBossRankListItem ui;

    private ActivityRankData _data;
    
    private CommonPlayerItem cpi = new CommonPlayerItem();

    protected override async ETTask OnAwake()
    {
        // Awake runs without awaiting, so the click action is set before it finishes.
        cpi.Awake(transform.Find("#CommonPlayerItem#").gameObject, null).Coroutine();
        
        cpi.SetOnClickAction(OnClick);
    }

    protected override void OnDestroy()
    {
        cpi.Destroy();
    }

    public void InitView(ActivityRankData data)
    {
        
        // The player's own entry ignores the given data and is drawn from local state.
        if (GameEntity.Account.UserIsSelf(data.Code))
        {
            InitSelfView();
            return;
        }
        
        _data = data;
        
        UpdateRank(data.Index);
        
        ui.userName.SetText(data.Name);
        ui.userScore.SetCurrencyCountText(data.Score);
        ui.txtPower.SetCurrencyCountText(data.Power);
        ui.ScoreIcon.SetSpritePath(WorldBossCfgHelper.GetPointIconPath(GameEntity.DataCtrl.WorldBoss.CurActivityId));
        
        cpi.UpdateInfo(data);
    }

    public void InitSelfView()
    {
        // If no rank info is loaded, _data keeps its previous value, which may be null; clicks
        // then do nothing.
        if (GameEntity.WorldBoss.RankInfoData != null)
        {
            _data = GameEntity.WorldBoss.RankInfoData.OwnData;
        }
        UpdateRank(GameEntity.WorldBoss.SelfRankCache);
        
        ui.userName.SetText(GameEntity.DataCtrl.PlayerData.GetName());
        ui.userScore.SetCurrencyCountText(GameEntity.DataCtrl.WorldBoss.Score);
        ui.txtPower.SetCurrencyCountText(BattleCfgHelper.PlayerBattleInfo.Power);
        ui.ScoreIcon.SetSpritePath(WorldBossCfgHelper.GetPointIconPath(GameEntity.DataCtrl.WorldBoss.CurActivityId));
        cpi.UpdateSelfInfo();
    }

    private void UpdateRank(int rank)
    {
        // Ranks 1 to 3 show a rank image, 0 or below shows the "Common_rank_0" text, and 4 and up
        // show the number, e.g. 7 shows "7".
        if(rank > 0 && rank < 4)
        {
            ui.bg.SetActive(true);
            UIHelper.SetRankImg(ui.bg, rank);
            ui.txtRank.SetActive(false);
        }
        else
        {
            ui.bg.SetActive(false);
            ui.txtRank.SetActive(true);
            if (rank <= 0)
            {
                ui.txtRank.SetTextID("Common_rank_0");
            }
            else
            {
                ui.txtRank.SetText($"{rank}");
            }
        }
    }

    private void OnClick()
    {
        if (_data == null)
        {
            return;
        }
        GameEntity.Arena.OpenUIArenaPlayerFightWindow(_data, false, ArenaPlayerFightWinOpenSource.WorldBoss);
    }
}
