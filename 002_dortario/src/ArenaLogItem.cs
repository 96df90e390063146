/*
 * One entry in the arena battle log, seen from the current player's side of the record. The
 * opponent is the loser when the player won and the winner otherwise, and it is kept in
 * _enemyRankData. Both the avatar tap and the fight button open the fight window with it, and the
 * avatar opens it without the fight button. A rematch is offered only after a loss.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class ArenaLogItem : UIElement
{
    [UIViewBinding]
    private uiArenaLogItem ui;
    private CommonPlayerItem _player = new CommonPlayerItem();
    
    //对阵的敌人信息
    private ActivityRankData _enemyRankData;
    
    protected override async ET.ETTask OnAwake()
    {
        _player.Awake(transform.Find("#CommonPlayerItem#").gameObject).Coroutine();
        _player.SetOnClickAction(()=>
        {
            GameEntity.Arena.OpenUIArenaPlayerFightWindow(_enemyRankData, false, ArenaPlayerFightWinOpenSource.Arena);
        });
        ui.btn_fight.onClick.AddListener(OnClcikFight);
        ui.img_score.SetSpritePath(ArenaCfgHelper.Const.ArenaScoreIconPath);
    }
    
    protected override void OnDestroy()
    {
        _player.Destroy();
    }

    void OnClcikFight()
    {
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.ArenaViewPlayer);
        GameEntity.Arena.OpenUIArenaPlayerFightWindow(_enemyRankData,true, ArenaPlayerFightWinOpenSource.Arena);
    }

    public void UpdateInfo(BattleRecordInfo data)
    {
        bool isSelfWin = GameEntity.Arena.SelfIsWinInBattleRecord(data);
        if (isSelfWin)
        {
            _player.UpdateInfo(data.Loser);
            ui.txt_name.text = data.Loser.Name;
            ui.txt_power.SetCurrencyCountText(data.Loser.Power);
            ui.txt_result_MyText.color = "17AE17".ParseColor();
            ui.txt_score.color = "17AE17".ParseColor();
            _enemyRankData = data.Loser;
            // Math.Round rounds halves to even, so a WinScore of 12.5 shows +12 and 13.5 shows
            // +14.
            ui.txt_score.text = string.Format("+{0}", (int)Math.Round(data.WinScore));
        }
        else
        {
            _player.UpdateInfo(data.Winner);
            ui.txt_name.text = data.Winner.Name;
            ui.txt_power.SetCurrencyCountText(data.Winner.Power);
            ui.txt_result_MyText.color = "D73E3E".ParseColor();
            ui.txt_score.color = "D73E3E".ParseColor();
            _enemyRankData = data.Winner;
            ui.txt_score.text = string.Format("-{0}", (int)Math.Round(data.LoseScore));
            // Refreshed only on a loss; after a win the dot sits under the hidden fight button.
            ui.obj_fight_red.SetActive(DungeonCfgHelper.GetTicketNum(ArenaCfgHelper.ARENA_DUNGEON_ID)>0);
        }
        
        ui.btn_fight.SetActive(!isSelfWin);
        ui.txt_result_MyText.SetTextID(isSelfWin ? "Common_victory" : "Common_defeat");
        
        // The elapsed time since the battle is the server's current timestamp minus
        // BattleTimestamp, formatted by TimeFormatUtils.
        var subTime = GameEntity.DateTimeServer.TimeStamp - data.BattleTimestamp;
        ui.txt_time.text = TimeFormatUtils.ToString(subTime);
        
    }
}
