/*
 * Draws one player row in the sprint rank list. An index below 4 gets a rank image, and higher
 * indexes show the number as text. A shared player widget shows the player and opens that player's
 * arena detail window when clicked.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UISprintActRankListItem : UIElement
{
    [UIViewBinding]
    private uiUISprintActRankListItem ui;

    CommonPlayerItem cpi = new();

    ActivityRankData _data;

    protected override async ETTask OnAwake()
    {
        cpi.Awake(transform.Find("#CommonPlayerItem#").gameObject).Coroutine();
        cpi.SetOnClickAction(OnClick);
    }

    protected override void OnDestroy()
    {
        cpi.Destroy();
    }

    public void SetItem(SprintAct actInfo, ActivityRankData cfg)
    {
        _data = cfg;

        ui.bg.SetActive(cfg.Index < 4);
        ui.rankingRange.SetActive(cfg.Index >= 4);

        // For example, Index 2 shows the rank-2 image through UIHelper.SetRankImg, while Index 7
        // hides it and shows the text 7.
        if (cfg.Index < 4)
        {
            UIHelper.SetRankImg(ui.bg, cfg.Index);
        }
        else
        {
            ui.rankingRange.SetText($"{cfg.Index}");
        }

        ui.userName.SetText(cfg.Name);
        ui.userScore.SetCurrencyCountText(cfg.Score);

        cpi.UpdateInfo(cfg);
    }

    private void OnClick()
    {
        GameEntity.Arena.OpenUIArenaPlayerFightWindow(_data, false, ArenaPlayerFightWinOpenSource.SprintAct);
    }

}
