/*
 * Drives the activity pass main window, which has three areas. The top shows background colors, a
 * season countdown, the progress bar within the current level and that level's reward preview. The
 * body is a circular scroll list with one row per pass level. The bottom shows a VIP footer that
 * is hidden once the player is VIP. OnAwake initializes the scroll view with CircularCallBack,
 * registers a one-second timer under a shared key to refresh the countdown, and hooks the buttons.
 * OnBeforeShow builds all three areas and then scrolls to a claimable or current level. Row
 * wrappers are cached per pooled row GameObject, and OnDestroy removes the timer and destroys
 * those wrappers. Pass events refresh the slider, the reward preview and the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIActivityPassActWindow)]
public class UIActivityPassActWindow : UIWindow
{
    #region 数据定义
    [UIViewBinding] private uiUIActivityPassActWindow ui;

    /// <summary>
    /// Fetched and initialized in OnAwake, which must come before UpdateBody calls ShowList or
    /// BodyJump calls MoveToIndex.
    /// </summary>
    private UICircularScrollView mainSV;

    /// <summary>
    /// Maps each pooled row object to its wrapper, so a recycled row reuses its wrapper instead of
    /// creating a new one. Entries are added in CircularCallBack and destroyed in Clear.
    /// </summary>
    private Dictionary<GameObject, UIActivityPassActAwardItem> m_AwardItems = new Dictionary<GameObject, UIActivityPassActAwardItem>();

    /// <summary>
    /// Latest index requested for a row whose wrapper is still awaiting its first setup.
    /// </summary>
    private Dictionary<GameObject, int> m_PendingIndex = new Dictionary<GameObject, int>();

    /// <summary>
    /// This key is how TimerCtrl knows the countdown timer. OnAwake checks for it before adding, so
    /// at most one timer is kept under this key, and Clear removes it.
    /// </summary>
    private string TK_ActivityPassActCountDown = "TK_ActivityPassActCountDown";
    
    private const string Spine_VIPBanner_Main = "legend";
    private const string Spine_VIPBanner_Activity = "epic";
    #endregion

    #region 属性

    /// <summary>
    /// Index of the row bound most recently. UpdatePassItem compares the next index with it to
    /// choose the sibling order.
    /// </summary>
    private int lastIndex = 0;
    
    /// <summary>
    /// These properties read the data controllers on every access, so each refresh sees the current
    /// values.
    /// </summary>
    private bool isVip => GameEntity.DataCtrl.ActivityPassAct.IsVip;

    private int curPassID => GameEntity.ActivityPassAct.CurPassId;

    private int curLevel => GameEntity.DataCtrl.ActivityPassAct.CurrentLevel;

    private int allExp => GameEntity.DataCtrl.ActivityPassAct.AllExp;

    private bool isActivityTerr => GameEntity.DataCtrl.TerrainData.IsInActivityScene;
    #endregion
    #region 生命周期
    protected override async ETTask OnAwake()
    {
        // 初始化滚动列表
        mainSV = ui.AwardScrollView.GetComponent<UICircularScrollView>();
        // The scroll view calls CircularCallBack with a row GameObject and the index that row must
        // show.
        mainSV.Init(CircularCallBack);
        if (!GameEntity.TimerCtrl.ExistTimer(TK_ActivityPassActCountDown))
        {
            // The timer is registered with interval 1f and count -1, and each tick calls
            // UpdateTopTime.
            GameEntity.TimerCtrl.AddTimer(TK_ActivityPassActCountDown, 1f, -1, UpdateTopTime);
        }
        
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.InvokeButton.AddListener(OnInvokeButtonClick);
        ui.AwardScrollView.onValueChanged.AddListener(OnScrollValueChanged);
        
        ui.TipButton.AddListener(() =>
        {
            // The pass id is passed to the instruction window in the open callback.
            GameEntity.UICtrl.OpenWindow<UIActivityPassActInstructionWindow>(win =>
            {
                win.InitView(curPassID);
            });
        });
        
        ui.btnAwardIcon.AddListener(OnClickAwardIcon);
    }
    
    protected override void OnDestroy()
    {
        Clear();
    }


    protected override async ETTask OnBeforeShow(object[] args)
    {
        // InitView runs first because UpdateBody's ShowList sets the list length that BodyJump's
        // MoveToIndex then targets.
        InitView();
        BodyJump();
    }

    #endregion


    #region 视图初始化

    private void InitView()
    {
        UpdateTop();
        UpdateBody();
        UpdateBottom();
    }

    private void Clear()
    {
        if (GameEntity.TimerCtrl.ExistTimer(TK_ActivityPassActCountDown))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_ActivityPassActCountDown);
        }
        // Only the wrappers are destroyed here; clearing the map makes any later callback build
        // fresh wrappers.
        m_AwardItems.Values.ForEach(item => item.Destroy());
        m_AwardItems.Clear();
    }
    
    #endregion



    #region UI更新函数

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
            ui.Background.color = ColorUtils.HexToColor("E5EEF5");
            ui.TopBackground.color = ColorUtils.HexToColor("BD88FF");
        }
        ui.CollectionIcon.SetSpritePath(ActivityPassActCfgHelper.GetActivityPassCollectionIconPath(curPassID));
    }
    
    private void UpdateTopTime()
    {
        // Shows the time left until the activity terrain's season end time, inserted into text id
        // BattlePass_2.
        string timeCountString = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityTerrain.SeasonEndTime);
        ui.CountDownText.SetTextID("BattlePass_2", timeCountString);
    }

    private void UpdateTopSlider()
    {
        // Level 0 is treated as level 1 so the config lookup has a valid row.
        int level = curLevel == 0 ? 1 : curLevel;
        
        
        // Progress is measured within the current level. Example: level 3 needs 300, level 2 needs
        // 200 and allExp is 250, so the bar gets (250-200)/(300-200) = 0.5 and the text reads
        // 50/100. At level 1 the previous threshold is 0.
        float maxValue = ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, level).LevelNeed;
        float preValue = 0;
        if (level > 1)
        {
            preValue = ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, level - 1).LevelNeed;
        }

        ui.ProgressBar.SetValue((allExp - preValue) / (maxValue - preValue));
        ui.ProgressText_MyText.SetText($"{allExp - preValue}/{maxValue - preValue}");
    }
    
    private void UpdateTopReward()
    {
        int level = curLevel == 0 ? 1 : curLevel;

        var data = ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, level);

        // The preview is the reward configured for the current level (0 counted as 1), with its
        // count then scaled by rate.
        var reward = BaseRewardItem.CreateByRewardId(data.RewardID, data.RewardNum);
        //设置图
        ui.btnAwardIcon.image.SetSpritePath(reward.IconPath);
        
        //已领免费奖励：已领会员奖励时为会员倍数，否则为会员倍数-1
        //未领免费奖励：是会员时为会员倍数，否则为1
        var rate = 1;
        bool freeData = GameEntity.DataCtrl.ActivityPassAct.IsNormalGetReward(data.PassLevel);
        bool buyData = GameEntity.DataCtrl.ActivityPassAct.IsVipGetReward(data.PassLevel);
        bool isVipData = GameEntity.DataCtrl.ActivityPassAct.IsVip;

        // With a configured rate of 3, the four cases give 3 (free and VIP both claimed), 2 (only
        // free claimed), 3 (nothing claimed but VIP) and 1 (nothing claimed, not VIP).
        if (freeData)
        {
            if (buyData)
            {
                rate = ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate;
            }
            else
            {
                rate = ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate - 1;
            }
        }
        else
        {
            if (isVipData)
            {
                rate = ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate;
            }
        }

        reward.MultiplyCount(rate);
        
        // 限时道具显示剩余时间
        if (reward is GamePropsRewardItem gamePropsRewardItem
            && gamePropsRewardItem.PropDetail is CurrencyTime_TimeTextPropDetail currencyTimePropDetail)
        {
            // A timed currency prop shows its duration text instead of a count.
            ui.AwardCount_MyText.SetText(currencyTimePropDetail.GetTimeText());
        }
        else
        {
            ui.AwardCount_MyText.SetCurrencyCountText(reward.AwardPropCount);
        }
    }
    
    /// <summary>
    /// The row's wrapper is awaited only on first sight; a row seen before is rebound at once, unless
    /// its wrapper is still being set up, in which case the latest index is kept for it.
    /// </summary>
    private async void CircularCallBack(GameObject go, int index)
    {
        // On first sight of a row the wrapper is created and stored before the await. If the
        // scroll view calls again for the same row during the await, the later call finds the key
        // and takes the pending branch.
        if (!m_AwardItems.ContainsKey(go))
        {
            var item = new UIActivityPassActAwardItem();
            m_AwardItems.Add(go, item);
            // The index is recorded before awaiting so that calls arriving during setup can
            // overwrite it.
            m_PendingIndex[go] = index;

            await item.Awake(go);
            // The row is bound to the latest index requested during setup, not to the one this
            // call started with.
            index = m_PendingIndex[go];
            m_PendingIndex.Remove(go);
        }
        else if (m_PendingIndex.ContainsKey(go))
        {
            // The pending call only stores the index and returns; the call still awaiting Awake
            // binds it.
            m_PendingIndex[go] = index;
            return;
        }
        var passItem = m_AwardItems[go];
        
        UpdatePassItem(passItem, index);

        // lastIndex is updated only after binding, so UpdatePassItem compares against the
        // previously bound row.
        lastIndex = index;
    }

    private void UpdatePassItem(UIActivityPassActAwardItem item, int lv)
    {
        // A row bound for a lower index than the previous one is moved to last sibling; an equal
        // or higher index goes to first sibling.
        if (lv < lastIndex)
        {
            item.transform.SetAsLastSibling();
        }else
        {
            item.transform.SetAsFirstSibling();
        }
        item.InitView(curPassID, lv);
    }
    
    private void UpdateBody()
    {
        // The list length is the pass's maximum level.
        mainSV.ShowList(ActivityPassActCfgHelper.GetPassMaxLevel(curPassID));
    }

    private void BodyJump()
    {
        // If some reward can be claimed, the list scrolls to that level's index lv - 1; otherwise
        // it scrolls to curLevel - 1. In both cases 4 is passed as the second argument.
        if (ActivityPassActCfgHelper.IsAnyRewardCanGet(out int lv))
        {
            mainSV.MoveToIndex(lv - 1, 4);
        }
        else
        {
            mainSV.MoveToIndex(curLevel - 1, 4);
        }
    }
    
    private void UpdateBottom()
    {
        ui.imgProduct.SetSpritePath(ActivityPassActCfgHelper.GetActivityPassCollectionIconPath(curPassID));
        ui.txtRewardScale1.SetText($"x{ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate}");
        ui.txtRewardScale2.SetText($"x{ActivityPassActCfgHelper.Const.ActivityVIPCollectionCountRate}");
        
        // For VIP the footer is hidden and the body's anchored Y is set to 0; the else branch only
        // shows the footer and does not reset the Y.
        if (isVip)
        {
            ui.Footer.SetActive(false);
            ui.Body.rectTransform.SetAnchoredPosY(0);
        }
        else
        {
            ui.Footer.SetActive(true);
            ui.WorthCount.SetText($"{ActivityPassActCfgHelper.Const.ActivityTotalDiamondValue}");
            // Outside the activity scene the main skin and colors are used; inside it, the
            // activity set is used.
            if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
            {
                ui.Footer.SetSkin(Spine_VIPBanner_Main);
                ui.VIPWorth.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("BE5B2C");
                ui.BottomBackground.color = ColorUtils.HexToColor("E7D4AD");
                ui.BackgroundPattern.color = ColorUtils.HexToColor("E2CAA5");
                ui.ScrollUpShadow_UIGradient.SetGradientColor(ColorUtils.HexToColor("E7D4AD", 0), ColorUtils.HexToColor("4B2601"));
                ui.ScrollDownShadow_UIGradient.SetGradientColor(ColorUtils.HexToColor("E7D4AD", 0), ColorUtils.HexToColor("4B2601"));
            }

            else
            {
                ui.Footer.SetSkin(Spine_VIPBanner_Activity);
                ui.VIPWorth.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("882793");
                ui.BottomBackground.color = ColorUtils.HexToColor("CAD2E2");
                ui.BackgroundPattern.color = ColorUtils.HexToColor("D2D9E6");
                ui.ScrollUpShadow_UIGradient.SetGradientColor(ColorUtils.HexToColor("CAD2E2", 0), ColorUtils.HexToColor("1C2E52"));
                ui.ScrollDownShadow_UIGradient.SetGradientColor(ColorUtils.HexToColor("CAD2E2", 0), ColorUtils.HexToColor("1C2E52"));
            }
            
        }
    }
    
    

    #endregion

    #region 事件响应相关
    
    private void OnInvokeButtonClick()
    {
        GameEntity.UICtrl.OpenWindow<UIActivityPassActVIPWindow>();
    }

    // 顶部展示
    private void OnClickAwardIcon()
    {
        ui.AwardScrollView.enabled = false;
        ui.AwardScrollView.enabled = true;
        
        // Index choice: curLevel 1 gives 0, the max level gives max-1, and any other level gives
        // curLevel-2, so curLevel 5 gives 3.
        var lv = curLevel == 1 || curLevel == ActivityPassActCfgHelper.GetPassMaxLevel(curPassID) ? curLevel - 1 : curLevel - 2;
        mainSV.MoveToIndex(lv, 4, 0.5f, () =>
            {
                // After the move completes, the wrapper whose Level equals curLevel plays its icon
                // animation. If no cached wrapper has that level, nothing plays.
                m_AwardItems.Values.FirstOrDefault(item => item.Level == curLevel)?.PlayLevelIconAnim();
            }
        );
    }
    // 滚动时显示阴影
    private void OnScrollValueChanged(Vector2 value)
    {
        // Shadows depend on vertical velocity. Below -20 the upper shadow shows, above 20 the
        // lower one shows, and between those values both are hidden.
        ui.ScrollUpShadow_Image.SetActive(ui.AwardScrollView.velocity.y < -20);
        ui.ScrollDownShadow_Image.SetActive(ui.AwardScrollView.velocity.y > 20);
    }
    
    [EventBinding(GameEventDefines.ActivityPassAct_GetPassReward)]
    private void OnAfterGetReward(BaseEventArgs args)
    {
        // A claim changes both claim flags and the displayed rate, so the reward preview and every
        // visible row are refreshed.
        UpdateTopSlider();
        UpdateTopReward();
        mainSV.UpdateList();
    }
    
    [EventBinding(GameEventDefines.ActivityPassAct_BuyPassVip)]
    private void OnActivityPassBuyPassVIP(BaseEventArgs args)
    {
        // Buying VIP hides the footer, changes the rate in the reward preview and changes row
        // states, so all three are refreshed.
        mainSV.UpdateList();
        UpdateBottom();
        UpdateTopReward();
    }
    
    [EventBinding(GameEventDefines.ActivityPassAct_PassExp_Change)]
    [EventBinding(GameEventDefines.ActivityPassAct_PassLevel_Change)]
    private void OnLevelOrExpChange(BaseEventArgs args)
    {
        UpdateTopSlider();
        UpdateTopReward();
        mainSV.UpdateList();
    }
    
    [EventBinding(GameEventDefines.ActivityPassAct_ActivityStateChange)]
    private void OnActivityStateChange(BaseEventArgs args)
    {
        // A state change rebuilds all three areas but does not call BodyJump, so the scroll
        // position is not moved.
        InitView();
    }

    #endregion
}
