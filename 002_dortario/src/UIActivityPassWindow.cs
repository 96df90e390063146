/*
 * Drives the main activity pass window, which has three areas. The top strip holds the colours,
 * collection icon, countdown, level progress and current-level reward; a circular scroll list
 * shows one row per pass level; and a footer offers the VIP upgrade until it is bought. Pass state
 * is read live from the data controller through the expression-bodied properties, so each refresh
 * reflects current values. OnAwake wires the scroll view, a repeating countdown timer and the
 * buttons, and OnBeforeShow fills all areas and then scrolls to a claimable or current level.
 * Bound events redraw only what their change touches, and OnDestroy removes the timer and destroys
 * the row wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using CircularScrollView;
using Sirenix.Utilities;

[UIWindowConfigBinding((int)UIWindowEnum.UIActivityPassNewWindow)]
public class UIActivityPassWindow : UIWindow
{
	[UIViewBinding]
	private uiUIActivityPassWindow ui;

    /// <summary>
    /// Recycles row GameObjects and calls CircularCallBack with a GameObject and the index it
    /// should now show.
    /// </summary>
    private UICircularScrollView mainSV;

    private string TK_ActivityPassCountDown = "TK_ActivityPassCountDown";

    /// <summary>
    /// One wrapper per pooled row object, created on first use and reused when that object is shown
    /// again with a different index.
    /// </summary>
    private Dictionary<GameObject, UIActivityPassAwardItem> m_AwardItems = new ();

    private const string Spine_VIPBanner_Main = "legend";

    private const string Spine_VIPBanner_Activity = "epic";
    /// <summary>
    /// Holds the index from the previous CircularCallBack; UpdatePassItem compares against it
    /// before it is overwritten.
    /// </summary>
    private int lastIndex;

    private bool isVip => GameEntity.DataCtrl.ActivityPass.IsVip;
    private int curPassID => GameEntity.DataCtrl.ActivityPass.CurPassId;
    private int curLevel => GameEntity.DataCtrl.ActivityPass.CurrentLevel;
    private int allExp => GameEntity.DataCtrl.ActivityPass.AllExp;
    private bool isActivityTerr => GameEntity.DataCtrl.TerrainData.IsInActivityScene;

    protected override async ETTask OnAwake()
    {
        mainSV = ui.AwardScrollView.GetComponent<UICircularScrollView>();
        mainSV.Init(CircularCallBack);

        // The timer key is fixed, so this check keeps a second timer from being added, and Clear
        // removes the timer by the same key.
        if (!GameEntity.TimerCtrl.ExistTimer(TK_ActivityPassCountDown))
        {
            GameEntity.TimerCtrl.AddTimer(TK_ActivityPassCountDown, 1f, -1, UpdateTopTime);
        }
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.InvokeButton.AddListener(OnInvokeButtonClick);
        ui.AwardScrollView.onValueChanged.AddListener(OnScrollValueChanged);
        ui.TipButton.AddListener(OnClickInstWin);
        ui.btnAwardIcon.AddListener(OnClickAwardIcon);
    }

	protected override void OnDestroy()
    {
        Clear();
    }

	protected override async ETTask OnBeforeShow(object[] args)
    {
        InitView();
        BodyJump();
    }

    void OnClickInstWin()
    {
        // The instruction window receives the current pass id through the callback passed to
        // OpenWindow.
        GameEntity.UICtrl.OpenWindow<UIActivityPassInstructionWindow>(win => {
            win.InitView(curPassID);
        });
    }

    #region Init

    private void InitView()
    {
        UpdateTop();
        UpdateBody();
        UpdateBottom();
    }

    private void Clear()
    {
        if (GameEntity.TimerCtrl.ExistTimer(TK_ActivityPassCountDown))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_ActivityPassCountDown);
        }
        // Each wrapper is destroyed before the map is cleared, so no wrapper outlives the window.
        m_AwardItems.Values.ForEach(item =>
        {
            item.Destroy();
        });
        m_AwardItems.Clear();
    }

    #endregion

    #region Top

    private void UpdateTop()
    {
        UpdateTopBg();
        UpdateTopTime();
        UpdateTopSlider();
        UpdateTopReward();
    }

    private void UpdateTopBg()
    {
        if (!isActivityTerr)
        {
            ui.Background.color = ColorUtils.HexToColor("F4EBD1");
            ui.TopBackground.color = ColorUtils.HexToColor("FFBA4C");
        }
        else
        {
            ui.Background.color = ColorUtils.HexToColor("#E5EEF5");
            ui.TopBackground.color = ColorUtils.HexToColor("BD88FF");
        }

        ui.CollectionIcon.SetSpritePath(ActivityPassCfgHelper.GetActivityPassCollectionIconPath(curPassID));
    }

    private void UpdateTopTime()
    {
        // Outside the Open state the countdown text is left as it was last written.
        if (GameEntity.ActivityPass.State == ActivityPassState.Open)
        {
            var goal = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityPass.ActivityEndTime);
            ui.CountDownText.SetTextID("BattlePass_2", goal);
        }
    }

    private void UpdateTopSlider()
    {
        // Level 0 is shown as level 1, whose lower bound stays 0. Otherwise the bar spans from the
        // previous level's LevelNeed to this level's: with curLevel 3, LevelNeed 200 at level 2
        // and 300 at level 3, and allExp 250, the bar is (250-200)/(300-200)=0.5 and the text
        // reads 50/100.
        var curlv = curLevel == 0 ? 1 : curLevel;
        float levelNeed = ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, curlv).LevelNeed;
        float curLevelNeed = 0;
        if (curlv > 1)
        {
            var config = ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, curlv - 1);
            curLevelNeed = config.LevelNeed;
        }

        ui.ProgressBar.SetValue((1f * allExp - curLevelNeed) / (levelNeed - curLevelNeed));
        ui.ProgressText_MyText.SetText($"{1f * allExp - curLevelNeed}/{levelNeed - curLevelNeed}");
    }

    private void UpdateTopReward()
    {
        // Uses the reward of the current level (level 0 is treated as 1), shown in the top icon
        // with its count scaled below.
        var curlv = curLevel == 0 ? 1 : curLevel;
        var config = ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, curlv);
        BaseRewardItem rewardData = BaseRewardItem.CreateByRewardId(config.RewardID, config.RewardNum);

        ui.btnAwardIcon.image.SetSpritePath(rewardData.IconPath);

        // With VIPAwardCountRate 3, the multiplier is 3 when both the free and the VIP reward are
        // claimed, and 2 when only the free one is claimed. It is 3 when nothing is claimed but
        // VIP is owned, and stays 1 otherwise.
        int vipCountMultiply = 1;

        // 已领取免费奖励
        if (GameEntity.DataCtrl.ActivityPass.IsNormalGetReward(config.PassLevel))
        {
            if (GameEntity.DataCtrl.ActivityPass.IsVipGetReward(config.PassLevel))
            {
                vipCountMultiply = ActivityPassCfgHelper.Const.VIPAwardCountRate;
            }
            else
            {
                vipCountMultiply = ActivityPassCfgHelper.Const.VIPAwardCountRate - 1;
            }
        }
        else if (GameEntity.DataCtrl.ActivityPass.IsVip) // 已购币值卡,且免费奖励未领取
        {
            vipCountMultiply = ActivityPassCfgHelper.Const.VIPAwardCountRate;
        }
        rewardData.MultiplyCount(vipCountMultiply);

        //奖励显示
        GamePropsRewardItem propItem = rewardData as GamePropsRewardItem;
        // Props whose detail is a CurrencyTime_TimeTextPropDetail show their time text instead of
        // a number, returning before the count is written.
        if (propItem != null)
        {
            CurrencyTime_TimeTextPropDetail detail = propItem.PropDetail as CurrencyTime_TimeTextPropDetail;
            if (detail != null)
            {
                ui.AwardCount_MyText.SetText(detail.GetTimeText());
                return;
            }
        }

        ui.AwardCount_MyText.SetCurrencyCountText(rewardData.AwardPropCount);
    }

    void CircularCallBack(GameObject go, int index)
    {
        // A local async function run fire-and-forget through Coroutine, so the scroll view's
        // synchronous callback can await a new wrapper's Awake; reused wrappers skip the await.
        async ETTask _()
        {
            if (!m_AwardItems.ContainsKey(go))
            {
                m_AwardItems.Add(go, new UIActivityPassAwardItem());
                await m_AwardItems[go].Awake(go, null);
            }
            UIActivityPassAwardItem item = m_AwardItems[go];
            UpdatePassItem(item, index);
            // Updated only after UpdatePassItem, so that call still sees the previous index.
            lastIndex = index;
        }
        _().Coroutine();
    }

    private void UpdatePassItem(UIActivityPassAwardItem item, int lv)
    {
        // Moving to a lower index than last time puts the row at the end of the sibling order,
        // otherwise at the front; in Unity UI later siblings draw over earlier ones.
        if (lv < lastIndex)
        {
            item.transform.SetAsLastSibling();
        }
        else
        {
            item.transform.SetAsFirstSibling();
        }
        item.InitView(GameEntity.DataCtrl.ActivityPass.CurPassId, lv);
    }

    #endregion

    #region Body

    private void UpdateBody()
    {
        // Sets one list entry per level up to the pass maximum, and the index handed back to
        // CircularCallBack is forwarded to InitView as the level.
        mainSV.ShowList(ActivityPassCfgHelper.GetPassMaxLevel(curPassID));
    }

    private void BodyJump()
    {
        // Jumps to the level that IsAnyRewardCanGet reports, else to the current level, converting
        // the level to index level-1 in both cases.
        if (ActivityPassCfgHelper.IsAnyRewardCanGet(out int level))
        {
            mainSV.MoveToIndex(level - 1, 4);
            return;
        }
        mainSV.MoveToIndex(curLevel - 1, 4);
    }

    #endregion

    #region Bottom

    private void UpdateBottom()
    {
        ui.imgProduct.SetSpritePath(ActivityPassCfgHelper.GetActivityPassCollectionIconPath(curPassID));
        ui.txtRewardScale1.SetText($"x{ActivityPassCfgHelper.Const.VIPAwardCountRate}");
        ui.txtRewardScale2.SetText($"x{ActivityPassCfgHelper.Const.VIPCollectionCountRate}");
        // Once VIP is owned, the footer is hidden and the body moves to anchored Y 0; otherwise
        // the footer is shown and styled by scene.
        if (isVip)
        {
            ui.Footer.SetActive(false);
            ui.Body.rectTransform.SetAnchoredPosY(0);
        }
        else
        {
            ui.Footer.SetActive(true);

            ui.WorthCount.SetText(ActivityPassCfgHelper.Const.TotalDiamondValue.ToString());
            if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
            {
                ui.Footer.SetSkin(Spine_VIPBanner_Main);

                ui.VIPWorth.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("BE5B2C");
                ui.BottomBackground.color = ColorUtils.HexToColor("E7D4AD");
                ui.BackgroundPattern.color = ColorUtils.HexToColor("E2CAA5");
                ui.ScrollUpShadow_UIGradient.SetGradientColor(
                    ColorUtils.HexToColor("E7D4AD", 0),
                    ColorUtils.HexToColor("4B2601"));
                ui.ScrollDownShadow_UIGradient.SetGradientColor(
                    ColorUtils.HexToColor("E7D4AD", 0),
                    ColorUtils.HexToColor("4B2601"));
            }
            else
            {
                ui.Footer.SetSkin(Spine_VIPBanner_Activity);

                ui.VIPWorth.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("882793");
                ui.BottomBackground.color = ColorUtils.HexToColor("CAD2E2");
                ui.BackgroundPattern.color = ColorUtils.HexToColor("D2D9E6");

                ui.ScrollUpShadow_UIGradient.SetGradientColor(
                    ColorUtils.HexToColor("CAD2E2", 0),
                    ColorUtils.HexToColor("1C2E52"));
                ui.ScrollDownShadow_UIGradient.SetGradientColor(
                    ColorUtils.HexToColor("CAD2E2", 0),
                    ColorUtils.HexToColor("1C2E52"));
            }
        }
    }

    private void OnInvokeButtonClick()
    {
        GameEntity.UICtrl.OpenWindow<UIActivityPassVIPWindow>();
    }

    #endregion

    private void OnClickAwardIcon()
    {
        // Disabling and re-enabling the scroll component cuts off any drag or inertia in progress
        // before the animated move.
        ui.AwardScrollView.enabled = false;
        ui.AwardScrollView.enabled = true;
        // At the first or last level the target row is the level itself (index curLevel-1);
        // elsewhere it is one row earlier, e.g. curLevel 5 on a 30-level pass gives index 3, the
        // level 4 row.
        var index = curLevel == 1 || curLevel == ActivityPassCfgHelper.GetPassMaxLevel(curPassID) ? curLevel - 1
            : curLevel - 2;
        mainSV.MoveToIndex(index, 4, 0.5f, () =>
        {
            // After the move, the bound wrapper showing the current level plays its icon
            // animation; if no bound row has that level, nothing happens.
            m_AwardItems.Values.FirstOrDefault(item=>item.Level == curLevel)?.PlayLevelIconAnim();
        });
    }

    #region UIEvents

    private void OnScrollValueChanged(Vector2 a)
    {
        // The shadows follow vertical velocity: below -20 shows the up shadow, above 20 shows the
        // down one, and in between both are hidden.
        ui.ScrollUpShadow_Image.SetActive(ui.AwardScrollView.velocity.y < -20f);
        ui.ScrollDownShadow_Image.SetActive(ui.AwardScrollView.velocity.y > 20f);
    }

    [EventBinding("ActivityPass_GetPassReward")]
    private void OnAfterGetReward(BaseEventArgs args)
    {
        // Claiming changes the progress, the top reward and the row states, but not the footer.
        UpdateTopSlider();
        UpdateTopReward();
        mainSV.UpdateList();
    }

    [EventBinding("ActivityPass_BuyPassVip")]
    private void OnActivityPassBuyPassVIP(BaseEventArgs args)
    {
        // Buying VIP changes the row rewards, hides the footer and can change the top reward's
        // multiplier.
        mainSV.UpdateList();
        UpdateBottom();
        UpdateTopReward();
    }

    [EventBinding("ActivityPass_PassExp_Change")]
    [EventBinding("ActivityPass_PassLevel_Change")]
    private void OnLevelOrExpChange(BaseEventArgs args)
    {
        UpdateTopSlider();
        UpdateTopReward();
        mainSV.UpdateList();
    }

    [EventBinding("ActivityPass_ActivityStateChange")]
    private void OnActivityStateChange(BaseEventArgs args)
    {
        // A state change redraws all three areas but does not move the list.
        InitView();
    }

    #endregion
}
