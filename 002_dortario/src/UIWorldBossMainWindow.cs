/*
 * Drives the world boss activity main window: it themes the banner, texts and icons from the
 * current activity's config, and shows the activity time and round. It also shows a reward
 * preview, a recycled ranking list, the player's own rank row, and a challenge button whose mode
 * follows the world boss activity state. OnAwake wires buttons, prepares the circular scroll view
 * with a per-row callback, points the fly animations at the challenge button, readies the own-rank
 * row and starts the delayed reward preview load. Each show runs InitView to refresh the top,
 * middle and bottom sections, and bound events later refresh only the affected parts. The
 * challenge mode is stored in m_ChallengeBtnState by UpdateChallengeBtnState and read by the click
 * handler. A small MonoBehaviour at the end resolves a rank row's child components by hierarchy
 * path.
 */
using System;
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIWorldBossMainWindow)]
public class UIWorldBossMainWindow : UIWindow
{
    /// <summary>
    /// Challenge button modes. Ticket allows a challenge paid with one ticket, CD covers the
    /// countdown state, and End covers the None and GetReward states. UpdateChallengeBtnState does
    /// the mapping.
    /// </summary>
    private enum ChallengeBtnState
    {
        Ticket,
        CD,
        End,
    }

    /// <summary>
    /// Pooled reward icons that only grow. Surplus icons are deactivated rather than removed, and
    /// all are destroyed in Clear.
    /// </summary>
    private List<UIArenaSeasonRewardIconItem> m_UIRewards = new();
    /// <summary>
    /// Keyed by the row GameObject the circular scroll view hands to its callback, so each reused
    /// row object gets one wrapper that is created and awoken only once.
    /// </summary>
    private Dictionary<GameObject, UIWorldBossRankListItem> m_UIRankItemsDic = new();
    /// <summary>
    /// Own-rank row, bound to MyRankNode in OnAwake and refreshed through UpdateMyRank.
    /// </summary>
    private UIWorldBossRankListItem m_MyRankItem = new();

    [UIViewBinding] private uiUIWorldBossMainWindow ui;

    /// <summary>
    /// Written only by UpdateChallengeBtnState, so a click acts on the mode computed at the last
    /// button refresh.
    /// </summary>
    private ChallengeBtnState m_ChallengeBtnState;
    /// <summary>
    /// Stays null until LoadPrizePreview has finished its wait and fetched the rewards.
    /// </summary>
    private BaseRewardItem[] m_RewardItems;
    private CircularScrollView.UICircularScrollView m_RankSV;
    /// <summary>
    /// Read on every access, so each check sees the current activity state.
    /// </summary>
    private WorldBossActivityState State => GameEntity.WorldBoss.State;


    protected override async ETTask OnAwake()
    {
        ui.BtnChallenge.AddListener(OnChallengeBtnClick);
        ui.BtnRewards.AddListener(OnRewardsBtnClick);
        ui.BtnShop.AddListener(OnShopBtnClick);
        ui.BtnClose.AddListener(ToCloseWindow);
        ui.ShopButton.AddListener(OnTicketShopBtnClick);
        m_RankSV = ui.RankSV.GetComponent<CircularScrollView.UICircularScrollView>();
        // Registers CircularSVCallBack_Rank, which the scroll view calls with a row object and its
        // number whenever ShowList needs that row filled.
        m_RankSV.Init(CircularSVCallBack_Rank);
        // All five fly animation types land on the challenge button's transform.
        GameEntity.FlyAnim.SetAnimTarget(ResFlyAnimType.WorldbossSweepExtraReward, ui.BtnChallenge.transform);
        GameEntity.FlyAnim.SetAnimTarget(ResFlyAnimType.WorldbossOpenBoxExtraReward, ui.BtnChallenge.transform);
        GameEntity.FlyAnim.SetAnimTarget(ResFlyAnimType.WorldbossSweepResidueFly, ui.BtnChallenge.transform);
        GameEntity.FlyAnim.SetAnimTarget(ResFlyAnimType.Worldboss1Quick, ui.BtnChallenge.transform);
        GameEntity.FlyAnim.SetAnimTarget(ResFlyAnimType.WorldbossMergeFly, ui.BtnChallenge.transform);
        // Awaited so the own-rank row is bound before the reward preview load is started.
        await m_MyRankItem.Awake(ui.MyRankNode.gameObject);
        // Returns at once; the preview fills in later, after LoadPrizePreview's wait.
        InitPrizePreview();
    }

    protected override void OnDestroy()
    {
        // Releases every pooled child wrapper along with the own-rank row.
        Clear();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Rebuilds all three sections on every show, not only the first.
        InitView();
        // Paired with the StopBGMByTab call in OnBeforeHide using the same tag and tab.
        GameEntity.AudioCtrl.PlayBGMByTab(AutoPlayTag.ArenaBGM, MainTabEnum.Terrain);
    }

    protected override async ETTask OnBeforeHide()
    {
        GameEntity.AudioCtrl.StopBGMByTab(AutoPlayTag.ArenaBGM, MainTabEnum.Terrain);
    }

    /// <summary>
    /// Destroys each reward icon, each rank row wrapper and the own-rank row. The collections are
    /// emptied so later lookups do not return destroyed wrappers.
    /// </summary>
    private void Clear()
    {
        foreach (var p in m_UIRewards)
        {
            p.Destroy();
        }

        m_UIRewards.Clear();

        foreach (var p in m_UIRankItemsDic)
        {
            p.Value.Destroy();
        }

        m_UIRankItemsDic.Clear();
        m_MyRankItem.Destroy();
    }

    private void InitView()
    {
        UpdateTop();

        UpdateMid();

        UpdateBottom();
    }

    private void UpdateTop()
    {
        UpdateDisplay();
        UpdateActivityTime();
        UpdateRound();
        UpdateStoreRedDot();
    }

    /// <summary>
    /// Applies the theme for DataCtrl's CurActivityId. When no config is found it returns before
    /// touching anything, leaving the previous look in place.
    /// </summary>
    private void UpdateDisplay()
    {
        var config = WorldBossCfgHelper.GetActivityCfg(GameEntity.DataCtrl.WorldBoss.CurActivityId);
        if (config == null)
        {
            return;
        }

        // An empty spine path means a static banner sprite. Otherwise the spine asset loads
        // without being awaited and the configured animation starts from the load callback.
        if (string.IsNullOrEmpty(config.BannerSpinePath))
        {
            ui.imgBanner.SetActive(true);
            ui.imgBanner.SetSpritePath(config.BannerBackgroundPath);
            ui.SpineBanner.SetActive(false);
        }
        else
        {
            ui.imgBanner.SetActive(false);
            ui.SpineBanner.SetActive(true);
            ui.SpineBanner.SetDataAssetAsync(config.BannerSpinePath, "default",
                    () => ui.SpineBanner.Play(config.BannerAnimationName, 0, true))
                .

                Coroutine();
        }

        ui.txtName.SetTextID(config.TitleTextId);
        // The title gets a gradient built from the configured start and end colors, with both
        // alpha keys at 1 so it stays fully opaque.
        var titleOutline = ui.txtName.GetComponent<Text2DOutline>();
        titleOutline.TextGradient = new Gradient()
        {
            colorKeys = new[]
            {
                new GradientColorKey(ColorUtils.HexToColor(config.TitleStartColor), 1),
                new GradientColorKey(ColorUtils.HexToColor(config.TitleEndColor), 1)
            },
            alphaKeys = new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) }
        };
        titleOutline.OutlineColor = ColorUtils.HexToColor(config.TitleOutlineColor);
        // The three icon captions (reward preview, shop, rank reward) share the same description
        // color and outline color.
        ui.RewardPreviewText.SetColor(ColorUtils.HexToColor(config.IconDescColor));
        ui.RewardPreviewText.GetComponent<Text2DOutline>().OutlineColor =
            ColorUtils.HexToColor(config.IconDescOutlineColor);
        ui.ShopText.SetColor(ColorUtils.HexToColor(config.IconDescColor));
        ui.ShopText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor(config.IconDescOutlineColor);
        ui.RankRewardText.SetColor(ColorUtils.HexToColor(config.IconDescColor));
        ui.RankRewardText.GetComponent<Text2DOutline>().OutlineColor =
            ColorUtils.HexToColor(config.IconDescOutlineColor);
        ui.BtnShop.image.SetSpritePath(config.ShopIconPath);
        ui.BtnRewards.image.SetSpritePath(config.RankIconPath);

        ui.Top.SetSpritePath(config.RankTitleBackgroundPath);
        // All three rank column headers use the same title color and outline.
        ui.RankTitleItem1.SetColor(ColorUtils.HexToColor(config.RankTitleColor));
        ui.RankTitleItem1.GetComponent<Text2DOutline>().OutlineColor =
            ColorUtils.HexToColor(config.RankTitleOutlineColor);
        ui.RankTitleItem2.SetColor(ColorUtils.HexToColor(config.RankTitleColor));
        ui.RankTitleItem2.GetComponent<Text2DOutline>().OutlineColor =
            ColorUtils.HexToColor(config.RankTitleOutlineColor);
        ui.RankTitleItem3.SetColor(ColorUtils.HexToColor(config.RankTitleColor));
        ui.RankTitleItem3.GetComponent<Text2DOutline>().OutlineColor =
            ColorUtils.HexToColor(config.RankTitleOutlineColor);
        ui.RankSVNode.SetColor(ColorUtils.HexToColor(config.RankContentBackgroundColor));

        // The own-rank row alternates between the two self-rank text colors: label and name use
        // the first, rank and score the second.
        ui.MyRankNode.SetColor(ColorUtils.HexToColor(config.SelfRankBackgroundColor));
        ui.MyRankText.SetColor(ColorUtils.HexToColor(config.SelfRankTextColor1));
        ui.txtRank.SetColor(ColorUtils.HexToColor(config.SelfRankTextColor2));
        ui.userName.SetColor(ColorUtils.HexToColor(config.SelfRankTextColor1));
        ui.userScore.SetColor(ColorUtils.HexToColor(config.SelfRankTextColor2));

        ui.BottomBackground.SetSpritePath(config.BottomBackgroundPath);
        ui.txtChallengeCD.SetColor(ColorUtils.HexToColor(config.BottomTextColor));
        ui.txtChallengeCD.GetComponent<Text2DOutline>().OutlineColor =
            ColorUtils.HexToColor(config.BottomTextOutlineColor);

        ui.imgTicket_Image.SetSpritePath(config.TicketIconPath);
        ui.ShopButton.image.SetSpritePath(config.TicketShopIconPath);
        ui.TicketShopText_MyText.SetColor(ColorUtils.HexToColor(config.BottomTextColor));
        ui.TicketShopText_MyText.GetComponent<Text2DOutline>().OutlineColor =
            ColorUtils.HexToColor(config.BottomTextOutlineColor);
    }

    /// <summary>
    /// CountDown and GetReward show fixed text IDs. Open shows the time left until RoundEndTime,
    /// formatted in English. Any other state, such as None, leaves the text unchanged.
    /// </summary>
    private void UpdateActivityTime()
    {
        if (State == WorldBossActivityState.CountDown)
        {
            ui.txtActivityTime.SetTextID("ChristmasBoss_2");
            return;
        }

        if (State == WorldBossActivityState.GetReward)
        {
            ui.txtActivityTime.SetTextID("ActRanking_6");
            return;
        }

        if (State == WorldBossActivityState.Open)
        {
            var timeStr = GameEntity.DateTimeServer.
                GetRemainingTimeString(GameEntity.WorldBoss.RoundEndTime, Language.English);
            ui.txtActivityTime.SetTextID("SevenDay_2", timeStr);
        }
    }

    /// <summary>
    /// Pairs the server's current round with the total round count of ServerActivityId, while the
    /// theme uses DataCtrl's CurActivityId.
    /// </summary>
    private void UpdateRound()
    {
        ui.txtRound.SetTextID("ChristmasBoss_3", GameEntity.WorldBoss.ServerRound,
            WorldBossCfgHelper.
                GetActivityTotalRound(GameEntity.WorldBoss.ServerActivityId));
    }

    private void UpdateStoreRedDot()
    {
        ui.RedDot.SetActive(WorldBossCfgHelper.
            HasRedDotInStore(GameEntity.DataCtrl.WorldBoss.CurActivityId));
    }

    private void InitPrizePreview()
    {
        LoadPrizePreview().Coroutine();
    }

    /// <summary>
    /// Waits on the timer, loads the reward list, then starts UpdateReward without awaiting it.
    /// </summary>
    private async ETTask LoadPrizePreview()
    {
        await GameEntity.TimerCtrl.WaitAsync(100f);
        m_RewardItems = WorldBossCfgHelper.GetAllBuyLimitStoreRewards();
        UpdateReward().Coroutine();
    }

    /// <summary>
    /// Creates only the missing icons. With 5 rewards and 3 icons, needCount is 2 and two are
    /// created. With 3 rewards and 5 icons, needCount is -2, none are created, and icons 3 and 4
    /// are deactivated.
    /// </summary>
    private async ETTask UpdateReward()
    {
        var needCount = m_RewardItems.Length - m_UIRewards.Count;
        if (needCount > 0)
        {
            await CreateRewardItem(needCount);
        }

        for (var i = 0; i < m_UIRewards.Count; i++)
        {
            var itemUI = m_UIRewards[i];
            if (i < m_RewardItems.Length)
            {
                itemUI.SetActivatedState(true);
                itemUI.InitView(m_RewardItems[i], 0.89f);
            }
            else
            {
                itemUI.SetActivatedState(false);
            }
        }
    }

    /// <summary>
    /// Icons are created one at a time and appended in order, so icon index i always shows
    /// m_RewardItems[i].
    /// </summary>
    private async ETTask CreateRewardItem(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            var itemUI = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(
                ui.RewardContent_HorizontalLayoutGroup.transform,
                "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");

            m_UIRewards.Add(itemUI);
        }
    }

    private void UpdateMid()
    {
        UpdateRankList();
        UpdateMyRank();
    }

    /// <summary>
    /// Does nothing until rank data exists; otherwise passes the entry count to the scroll view,
    /// which drives the row callbacks.
    /// </summary>
    private void UpdateRankList()
    {
        if (GameEntity.WorldBoss.RankInfoData == null)
        {
            return;
        }

        m_RankSV.ShowList(GameEntity.WorldBoss.RankInfoData.RankList.Count, true);
    }

    /// <summary>
    /// Row numbers are treated as 1-based: number 1 shows RankList[0]. A wrapper is created and
    /// awoken the first time a row object appears, then reused.
    /// </summary>
    private async ETTask UpdateRankItemList(GameObject go, int number)
    {
        if (!m_UIRankItemsDic.ContainsKey(go))
        {
            var itemUI = new UIWorldBossRankListItem();
            await itemUI.Awake(go);
            m_UIRankItemsDic.Add(go, itemUI);
        }

        m_UIRankItemsDic[go].
            InitView(GameEntity.WorldBoss.RankInfoData.RankList[number - 1]);
    }

    private void UpdateMyRank()
    {
        m_MyRankItem.InitSelfView();
    }

    /// <summary>
    /// Adapts the scroll view's synchronous callback to the async row update without awaiting it.
    /// </summary>
    private void CircularSVCallBack_Rank(GameObject go, int number)
    {
        UpdateRankItemList(go, number).Coroutine();
    }

    private void UpdateBottom()
    {
        UpdateChallengeBtn();
        UpdateChallengeCd();
        UpdateShopRedDot();
    }

    /// <summary>
    /// Recomputes the mode, then hides the ticket node, gray node and red dot before showing only
    /// what the mode needs. Ticket shows owned/DailyTicketRecoverCount and a red dot when at least
    /// one ticket is owned. CD and End gray the button and show the tip text matching the click
    /// response.
    /// </summary>
    private void UpdateChallengeBtn()
    {
        UpdateChallengeBtnState();
        ui.TicketNode.SetActive(false);
        ui.GrayNode.SetActive(false);
        ui.imgRedDot.SetActive(false);
        if (m_ChallengeBtnState == ChallengeBtnState.Ticket)
        {
            var needTicket = WorldBossCfgHelper.
                GetActivityTicketPropID(GameEntity.WorldBoss.ServerActivityId);
            // The backpack count is cast to int before formatting.
            var ticketCount = (int)GameEntity.BackpackCtrl.GetPropsCount(needTicket);
            ui.TicketNode.SetActive(true);
            ui.txtTicketCount.
                SetText($"{UnitUtils.ConvertCurrencyFormatDynamic(ticketCount)}/{WorldBossCfgHelper.Const.DailyTicketRecoverCount}");
            ui.imgRedDot.SetActive(GameEntity.BackpackCtrl.CheckCountIsEnough(needTicket, 1));
            UIHelper.ResetBtnColor(ui.BtnChallenge);
        }
        else
        {
            ui.GrayNode.SetActive(true);
            UIHelper.SetBtnToColor(ui.BtnChallenge, ButtonColor.Gray);
            switch (m_ChallengeBtnState)
            {
                case ChallengeBtnState.CD:
                    ui.txtChallengeTip.SetTextID("ChristmasBoss_2");
                    break;
                case ChallengeBtnState.End:
                    ui.txtChallengeTip.SetTextID("ActRanking_6");
                    break;
            }
        }
    }

    /// <summary>
    /// None maps to End, CountDown to CD and GetReward to End. Every other state, including Open,
    /// maps to Ticket.
    /// </summary>
    private void UpdateChallengeBtnState()
    {
        if (State == WorldBossActivityState.None)
        {
            m_ChallengeBtnState = ChallengeBtnState.End;
            return;
        }

        if (State == WorldBossActivityState.CountDown)
        {
            m_ChallengeBtnState = ChallengeBtnState.CD;
            return;
        }

        if (State == WorldBossActivityState.GetReward)
        {
            m_ChallengeBtnState = ChallengeBtnState.End;
            return;
        }

        m_ChallengeBtnState = ChallengeBtnState.Ticket;
    }

    /// <summary>
    /// Hidden during GetReward and CountDown. In every other state, None included, it shows the
    /// seconds left in the local day, formatted as HH_MM_SS.
    /// </summary>
    private void UpdateChallengeCd()
    {
        if (State == WorldBossActivityState.GetReward ||
            State == WorldBossActivityState.CountDown)
        {
            ui.txtChallengeCD.SetActive(false);
            return;
        }

        ui.txtChallengeCD.SetActive(true);
        var refreshCd = GameEntity.DateTimeServer.GetLocalRemainSecondsInToday();
        ui.txtChallengeCD.SetTextID("FlipBox_7", TimeFormatUtils.ToString(refreshCd, TimeUnit.HH_MM_SS));
    }

    private void UpdateShopRedDot()
    {
        ui.ShopRedDot.SetActive(WorldBossCfgHelper.
            HasRedDotInShop(GameEntity.DataCtrl.WorldBoss.CurActivityId));
    }

    /// <summary>
    /// Each CurActivityId from 1 to 5 has its own ranking reward window. Any other id logs an error
    /// and opens nothing. The shop and ticket shop handlers follow the same mapping, so a new
    /// activity needs a case in all three.
    /// </summary>
    private void OnRewardsBtnClick()
    {
        switch (GameEntity.DataCtrl.WorldBoss.CurActivityId)
        {
            case 1:
                GameEntity.UICtrl.OpenWindow<UIChristmasBossRankingRewardWindow>();
                break;
            case 2:
                GameEntity.UICtrl.OpenWindow<UINewYearBossRankingRewardWindow>();
                break;
            case 3:
                GameEntity.UICtrl.OpenWindow<UIBirthdayOneBossRankingRewardWindow>();
                break;
            case 4:
                GameEntity.UICtrl.OpenWindow<UIEasterBossRankingRewardWindow>();
                break;
            case 5:
                GameEntity.UICtrl.OpenWindow<UIMothersDayBossRankingRewardWindow>();
                break;
            default:
                Debug.LogError($"UIWorldBossMainWindow UpdateDisplay unknown activity id " +
                               $"{GameEntity.DataCtrl.WorldBoss.CurActivityId}");
                break;
        }
    }

    private void OnShopBtnClick()
    {
        switch (GameEntity.DataCtrl.WorldBoss.CurActivityId)
        {
            case 1:
                GameEntity.UICtrl.OpenWindow<UIChristmasBossExchangeShopWindow>();
                break;
            case 2:
                GameEntity.UICtrl.OpenWindow<UINewYearBossExchangeShopWindow>();
                break;
            case 3:
                GameEntity.UICtrl.OpenWindow<UIBirthdayOneBossExchangeShopWindow>();
                break;
            case 4:
                GameEntity.UICtrl.OpenWindow<UIEasterBossExchangeShopWindow>();
                break;
            case 5:
                GameEntity.UICtrl.OpenWindow<UIMothersDayBossExchangeShopWindow>();
                break;
            default:
                Debug.LogError($"UIWorldBossMainWindow UpdateDisplay unknown activity id " +
                               $"{GameEntity.DataCtrl.WorldBoss.CurActivityId}");
                break;
        }
    }

    /// <summary>
    /// Activity 1 opens the generic world boss shop; the others open their own ticket shops.
    /// </summary>
    private void OnTicketShopBtnClick()
    {
        switch (GameEntity.DataCtrl.WorldBoss.CurActivityId)
        {
            case 1:
                GameEntity.UICtrl.OpenWindow<UIWorldBossShopWindow>();
                break;
            case 2:
                GameEntity.UICtrl.OpenWindow<UINewYearBossTicketShopWindow>();
                break;
            case 3:
                GameEntity.UICtrl.OpenWindow<UIBirthdayOneBossTicketShopWindow>();
                break;
            case 4:
                GameEntity.UICtrl.OpenWindow<UIEasterBossTicketShopWindow>();
                break;
            case 5:
                GameEntity.UICtrl.OpenWindow<UIMothersDayBossTicketShopWindow>();
                break;
            default:
                Debug.LogError($"UIWorldBossMainWindow UpdateDisplay unknown activity id " +
                               $"{GameEntity.DataCtrl.WorldBoss.CurActivityId}");
                break;
        }
    }

    /// <summary>
    /// Acts on the stored mode. In Ticket mode, Challenge runs only when CostProps reports that one
    /// ticket was spent. CD and End show the same text IDs as the grayed button tip.
    /// </summary>
    private void OnChallengeBtnClick()
    {
        if (m_ChallengeBtnState == ChallengeBtnState.Ticket)
        {
            var needTicketId = WorldBossCfgHelper.
                GetActivityTicketPropID(GameEntity.WorldBoss.ServerActivityId);
            if (GameEntity.BackpackCtrl.CostProps(needTicketId, 1))
            {
                GameEntity.WorldBoss.Challenge();
            }
        }
        else if (m_ChallengeBtnState == ChallengeBtnState.CD)
        {
            GameEntity.TipCtrl.Tip("ChristmasBoss_2", 600, 700);
        }
        else if (m_ChallengeBtnState == ChallengeBtnState.End)
        {
            GameEntity.TipCtrl.Tip("ActRanking_6", 600, 700);
        }
    }

    /// <summary>
    /// Ignores any args other than EventArgsThree&lt;int, bool, double&gt; and reads only param1 as
    /// the prop id. The ticket id refreshes the challenge button, the store coin id refreshes the
    /// store red dot, and other ids do nothing.
    /// </summary>
    [EventBinding("Event_FestivalActivityCoinNumChanged")]
    public void OnTicketNumChanged(BaseEventArgs args)
    {
        if (args is not EventArgsThree<int, bool, double> eventArgs)
        {
            return;
        }

        var propId = eventArgs.param1;
        if (propId == WorldBossCfgHelper.GetActivityTicketPropID(GameEntity.WorldBoss.ServerActivityId))
        {
            UpdateChallengeBtn();
        }
        else if (propId == WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId))
        {
            UpdateStoreRedDot();
        }
    }

    /// <summary>
    /// Each tick refreshes the reset countdown; the activity time text is updated only while the
    /// activity is Open.
    /// </summary>
    [EventBinding("WorldBoss_CountDown")]
    private void OnTimerTick(BaseEventArgs args)
    {
        UpdateChallengeCd();

        if (State == WorldBossActivityState.Open)
        {
            UpdateActivityTime();
        }
    }

    /// <summary>
    /// A change to None closes every open window, not just this one; any other state rebuilds the
    /// whole view.
    /// </summary>
    [EventBinding("WorldBoss_State_Change")]
    private void OnStateChange(BaseEventArgs args)
    {
        if (State == WorldBossActivityState.None)
        {
            GameEntity.UICtrl.CloseAllWindow();
        }
        else
        {
            InitView();
        }
    }

    /// <summary>
    /// Re-shows the rank list and refreshes the own-rank row together.
    /// </summary>
    [EventBinding("WorldBoss_RankList_Refresh")]
    private void OnRankListRefresh(BaseEventArgs args)
    {
        UpdateMid();
    }

    /// <summary>
    /// A pack purchase can change the shop red dot, so only that indicator is refreshed.
    /// </summary>
    [EventBinding("WorldBoss_PackShop_PurchaseSuccess")]
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        UpdateShopRedDot();
    }
}

/// <summary>
/// Caches a rank row's child components in Awake by looking them up by hierarchy path; the paths,
/// including the '#' node names, must match the row prefab exactly.
/// </summary>
public class uiUIWorldBossRankListItem : MonoBehaviour
{
    public Image bg;
    public MyText txtRank;
    public MyText userName;
    public MyText txtPower;
    public Image ScoreIcon;
    public MyText userScore;

    private void Awake()
    {
        bg = transform.Find("#rankingNode/bg").GetComponent<Image>();
        txtRank = transform.Find("#rankingNode/txtRank").GetComponent<MyText>();
        userName = transform.Find("userName").GetComponent<MyText>();
        txtPower = transform.Find("#PowerNode/txtPower").GetComponent<MyText>();
        ScoreIcon = transform.Find("ScoreIcon").GetComponent<Image>();
        userScore = transform.Find("userScore").GetComponent<MyText>();
    }
}
