/*
 * Renders one row of the arena ranking list, either for another player or, when isSelf is set, for
 * the local player using Arena.OwnRankData. UpdateInfo sets the row background, rank icon or text,
 * embedded CommonPlayerItem, name and score. A click on the player opens the arena fight window
 * for the stored row, and a name-change event rewrites the name.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class ArenaRankItem : UIElement {
    [UIViewBinding]
    private uiArenaRankItem ui;
    private CommonPlayerItem _player = new CommonPlayerItem();
    /// <summary>
    /// Keys 1 to 3 are the top three ranks, 4 is any other row, and 5 is the local player outside
    /// the top three.
    /// </summary>
    private static Dictionary<int, string> _rankBgColorMap = new Dictionary<int, string> {
        {1,"FCCA53"},{2,"A5C3D4"},{3,"ECA397"}, {4, "D1C2A5"}, {5, "EDBB86"}
    };
    
    private ActivityRankData _data;
    private bool IsMyself => GameEntity.Account.UserIsSelf(_data.Code);

    protected override async ETTask OnAwake() {
        _player.Awake(transform.Find("img_bg/#CommonPlayerItem#").gameObject).Coroutine();
        _player.SetOnClickAction(()=> {
            GameEntity.Arena.OpenUIArenaPlayerFightWindow(_data, false, ArenaPlayerFightWinOpenSource.Arena);
        });

        ui.img_score.SetSpritePath(ArenaCfgHelper.Const.ArenaScoreIconPath);
    }

    protected override void OnDestroy() {
        _player.Destroy();
    }
    
    public void UpdateInfo(ActivityRankData data, bool isSelf = false) {
        _data = isSelf ? GameEntity.Arena.OwnRankData : data;

        // Rank visuals come from the passed data even when isSelf swaps _data. For example, Index
        // 7 with isSelf gives key 5, and Index 0 without it gives key 4.
        int currRank = data.Index > 0 && data.Index <= 3 ? data.Index : isSelf ? 5 : 4;

        ui.img_bg.color = _rankBgColorMap[currRank].ParseColor();

        ui.img_rank.SetActive(data.Index > 0 && data.Index <= 3);

        if (data.Index > 3) {
            ui.txt_rank.text = data.Index.ToString();
        }else {
            // An index of zero or below means unranked and shows a localized label instead of a
            // number.
            if (data.Index <= 0) {
                ui.txt_rank.SetTextID("Common_rank_0");
            }else {
                ui.txt_rank.text = "";
                var path = $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking{data.Index}.png";
                ui.img_rank.SetSpritePath(path);
            }
        }

        if (isSelf) {
            _player.UpdateSelfInfo();
        }else {
            _player.UpdateInfo(data);
        }

        // The name of the local player's row is read live from PlayerData, so a rename shows
        // without new rank data.
        ui.txt_name.SetText(IsMyself
            ? GameEntity.DataCtrl.PlayerData.GetName()
            : _data.Name);

        ui.txt_score.text = ((int) _data.Score).ToString();
        ui.obj_selfMark.SetActive(isSelf);
    }

    [EventBinding(GameEventDefines.Player_Name_Change)]
    void OnPlayerNameChange(BaseEventArgs args) {
        ui.txt_name.SetText(IsMyself
            ? GameEntity.DataCtrl.PlayerData.GetName()
            : _data.Name);
    }
}
