/*
 * Arena reward window that lets the player browse reward brackets for any pair of season id and
 * star level, with a season tab and a daily tab. OnBeforeShow sets the viewed pair to the player's
 * current arena, and the left and right buttons step it. Every tab or position change goes through
 * SetOptionSelect, which rebuilds the pooled rows and the countdown text. Rows read IsCurPos from
 * this window to decide whether a claim button may appear. A timer keyed by the window name
 * refreshes the countdown while the window is shown, and server events refresh the daily red dot
 * and the player's name.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine;
using ET;

[UIWindowConfigBinding(50)]
public class UIArenaSeasonRewardWindow : UIWindow
{
	[UIViewBinding] 
    uiUIArenaSeasonRewardWindow ui;

    /// <summary>
    /// Maps each tab type to its button: 1 is the season tab and 2 the daily tab; this type is
    /// passed on to every row.
    /// </summary>
    private Dictionary<int, OptionButton> _optionButtonMap = new Dictionary<int, OptionButton>();
    /// <summary>
    /// 0 matches no tab until OnAfterShow selects tab 1.
    /// </summary>
    private int _selectOptionType = 0;
    private CommonPlayerItem _player = new CommonPlayerItem();

    private Image dailyRed;

    protected override async ETTask OnAwake()
    {
        ui.btn_close.onClick.AddListener(ToCloseWindow);
        _optionButtonMap[1] = new OptionButton(transform.Find("#bg/#btn_season#"), 1, OnClickOptionButton);
        _optionButtonMap[2] = new OptionButton(transform.Find("#bg/#btn_day#"), 2, OnClickOptionButton);
        dailyRed = transform.Find("#bg/#btn_day#/dailyRewardRed").GetComponent<Image>();
        
        await _player.Awake(ui.CommonPlayerItem.gameObject, this);
        _player.SetOnClickAction(() => {
            GameEntity.Arena.OpenUIArenaPlayerFightWindow(GameEntity.Arena.OwnRankData, false,ArenaPlayerFightWinOpenSource.Arena);
        });
        
        ui.img_score.SetSpritePath(ArenaCfgHelper.Const.ArenaScoreIconPath);

        ui.btnLeft.AddListener((OnClickLeft));
        ui.btnRight.AddListener((OnClickRight));
    }

    private List<UIArenaSeasonRewardItem> m_arenaRankRewardItemList = new List<UIArenaSeasonRewardItem>();

    protected override void OnDestroy()
    {
        m_arenaRankRewardItemList.ForEach(item => item.Destroy());
        m_arenaRankRewardItemList.Clear();
        _player.Destroy();
    }

    private int m_arenaSeasonId;
    private int m_arenaStarLv;
    
    /// <summary>
    /// True only when the browsed season id and star level both equal the player's live arena
    /// values; it drives the current-position marker and whether rows may offer a claim.
    /// </summary>
    public bool IsCurPos { get => m_arenaSeasonId == GameEntity.Arena.ArenaSeasonId && m_arenaStarLv == GameEntity.Arena.ArenaStarLv;}
    
    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // Browsing resets to the player's own arena each time the window is shown.
        m_arenaSeasonId = GameEntity.Arena.ArenaSeasonId;
        m_arenaStarLv = GameEntity.Arena.ArenaStarLv;
        // The timer is registered under the window name so that OnBeforeHide can remove it by the
        // same key.
        GameEntity.TimerCtrl.AddTimer(this.WindowName, 1, -1, this.ShowOverTime);
    }

    protected override async ETTask OnAfterShow(params object[] args)
    {
        // Tab 1 is selected first because SetOptionSelect both loads the rows and sets the
        // countdown text.
        SetOptionSelect(1);
        RefreshRed();
        UpdateSelfRankInfo();
        UpdateArenaInfo();
    }

    protected override async ETTask OnBeforeHide() 
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(this.WindowName);
    }

    private async ETTask ShowRewardInfo() 
    {
        // Rows are pooled like the icon cells: missing rows are created and awaited in order, and
        // surplus rows are deactivated. For example, going from 6 brackets to 4 hides rows 4 and 5
        // for reuse.
        List<Data_Arena_Reward> cfgList = ArenaCfgHelper.GetArenaSeasonRewardList(m_arenaSeasonId,m_arenaStarLv);

        for (int i = 0; i < cfgList.Count; i++)
        {
            if (i >= m_arenaRankRewardItemList.Count)
            {
                UIArenaSeasonRewardItem item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardItem>(ui.tf_reward.transform, "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardItem.prefab");
                m_arenaRankRewardItemList.Add(item);
            }

            UIArenaSeasonRewardItem rewardUI = m_arenaRankRewardItemList[i];
            rewardUI.SetActivatedState(true);
            rewardUI.InitView(cfgList[i],_selectOptionType);
        }

        if (cfgList.Count < m_arenaRankRewardItemList.Count)
        {
            for (int i = cfgList.Count; i < m_arenaRankRewardItemList.Count; i++)
            {
                m_arenaRankRewardItemList[i].SetActivatedState(false);
            }
        }
    }

    private void ShowOverTime() 
    {
        // The daily tab counts down the seconds left in the server's current day; any other tab
        // counts down to the arena season end time. Both use the BattlePass_2 text.
        if (_selectOptionType == 2)
        {
            var overTimeStr = TimeFormatUtils.ToString(GameEntity.DateTimeServer.GetServerRemainSecondsInToday());
            ui.txt_overTime.SetTextID("BattlePass_2", overTimeStr);
        }
        else
        {
            string endTimeRemain = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Arena.ArenaSeasonEndTime);
            ui.txt_overTime.SetTextID("BattlePass_2", endTimeRemain);
        }
    }
    
    private void OnClickOptionButton(int optionType)
    {
        // Clicking the active tab does nothing; SetOptionSelect has no such guard, which lets the
        // arrow buttons reload the same tab.
        if (_selectOptionType == optionType)
            return;

        SetOptionSelect(optionType);
    }

    private void SetOptionSelect(int optionType)
    {
        _selectOptionType = optionType;
        // Every button is deselected first so that only the chosen one ends up selected.
        foreach (var kv in _optionButtonMap)
        {
            kv.Value.SetSelect(false);
        }
        _optionButtonMap[optionType].SetSelect(true);
        
        ShowRewardInfo();
        ShowOverTime();
    }

    private void RefreshRed()
    {
        // The red dot uses the player's live arena brackets, not the browsed ones, and needs both
        // a claimable daily reward and a yesterday rank inside them.
        bool canPick = GameEntity.Arena.DailyRewardCanPick();
        if (!canPick)
        {
            dailyRed.SetActive(false);
            return;
        }

        List<Data_Arena_Reward> rewardCfgList = ArenaCfgHelper.GetArenaSeasonRewardList(GameEntity.Arena.ArenaSeasonId, GameEntity.Arena.ArenaStarLv);

        if (rewardCfgList == null || rewardCfgList.Count == 0)
        {
            dailyRed.SetActive(false);
            return;
        }

        // The accepted span runs from the first config's lower rank to the last config's upper
        // rank. For example, brackets {1} through {51, 100} accept yesterday ranks 1 to 100.
        int[] minRange = rewardCfgList[rewardCfgList.Count - 1].RankRange;
        int[] maxRange = rewardCfgList[0].RankRange;
        int count = GameEntity.Arena.YesterdayOwnRank;
        bool canPass = count >= maxRange[0] && count <= minRange[1]; 
        dailyRed.SetActive(canPick && canPass);
    }

    private void UpdateSelfRankInfo()
    {
        ActivityRankData rankData = GameEntity.Arena.OwnRankData;
        // Ranks 1 to 3 show the Icon_Ranking image with empty text, ranks above 3 show the number,
        // and 0 or below shows the Common_rank_0 text.
        ui.img_rank.SetActive(rankData.Index > 0 && rankData.Index <= 3);
        if (rankData.Index > 3)
        {
            ui.txt_rank.text = rankData.Index.ToString();
        }
        else
        {
            if (rankData.Index <= 0)
            {
                ui.txt_rank.SetTextID("Common_rank_0");
            }
            else
            {
                ui.txt_rank.text = "";
                string path = $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking{rankData.Index}.png";
                ui.img_rank.SetSpritePath(path);
            }
        }
        _player.UpdateSelfInfo();
        ui.txt_name.SetText(GameEntity.DataCtrl.PlayerData.GetName());
        ui.txt_score.text = ((int)rankData.Score).ToString();
    }

    private void UpdateArenaInfo()
    {
        var arenaCfg = ArenaCfgHelper.GetArenaSeasonConfig(m_arenaSeasonId);
        // The title shows the browsed season id as the level, for example Lv.2 followed by that
        // season's localized name.
        ui.txtArenaName_MyText.SetText(string.Format("Lv.{0} {1}", m_arenaSeasonId,
            GameEntity.LanguageCtrl.GetById(arenaCfg.Name)));
        ui.tranCurPos.SetActive(IsCurPos);
        // Child i of the name text is active only when i < m_arenaStarLv, so star level 2 shows
        // children 0 and 1.
        for (int i = 0; i < ui.txtArenaName_MyText.transform.childCount; i++)
        {
            ui.txtArenaName_MyText.transform.GetChild(i).SetActive(i < m_arenaStarLv);
        }
    }
    
    private void OnClickLeft()
    {
        int _arenaStarLv = m_arenaStarLv;
        int _arenaSeasonId = m_arenaSeasonId;
        // Stepping left lowers the star level 3, 2, 1, then wraps to star 3 of the previous season
        // id, so (2,1) becomes (1,3). At season 1, star 1 the position stays where it is.
        if (_arenaStarLv == 1)
        {
            if (_arenaSeasonId == 1)
            {
                _arenaSeasonId = 1;
                _arenaStarLv = 1;
            }
            else
            {
                _arenaSeasonId -= 1;
                _arenaStarLv = 3;
            }
        }
        else
        {
            _arenaStarLv -= 1;
        }
        m_arenaSeasonId = _arenaSeasonId;
        m_arenaStarLv = _arenaStarLv;
        // Reapplying the current tab rebuilds the rows and the countdown for the new position.
        SetOptionSelect(_selectOptionType);
        UpdateSelfRankInfo();
        UpdateArenaInfo();
    }
    
    private void OnClickRight()
    {
        int _arenaStarLv = m_arenaStarLv;
        int _arenaSeasonId = m_arenaSeasonId;
        // Mirrors OnClickLeft: (1,3) becomes (2,1), and (3,3) is the upper end, so browsing covers
        // season ids 1 to 3 with star levels 1 to 3.
        if (_arenaStarLv == 3)
        {
            if (_arenaSeasonId == 3)
            {
                _arenaSeasonId = 3;
                _arenaStarLv = 3;
            }
            else
            {
                _arenaSeasonId += 1;
                _arenaStarLv = 1;
            }
        }
        else
        {
            _arenaStarLv += 1;
        }
        m_arenaSeasonId = _arenaSeasonId;
        m_arenaStarLv = _arenaStarLv;
        SetOptionSelect(_selectOptionType);
        UpdateSelfRankInfo();
        UpdateArenaInfo();
    }

    /// <summary>
    /// A daily claim or a server day change can flip the claimable state, so only the red dot is
    /// refreshed here; open rows keep their current buttons.
    /// </summary>
    [EventBinding("Arena_DailyRewardGet")]
    [EventBinding("DateTimeServer_Day_Change")]
    private void OnServerDayCHange(BaseEventArgs args)
    {
        RefreshRed();
    }

    [EventBinding("Player_Name_Change")]
    private void OnPlayerNameChange(BaseEventArgs args)
    {
        ui.txt_name.SetText(GameEntity.DataCtrl.PlayerData.GetName());
    }
}
