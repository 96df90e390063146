/*
 * Shows and pays out offline or skip-coin income, with InitView choosing the mode. Offline shows
 * coin and supervisor level-up prop income, claim buttons for 1x, 2x by video and 3x by diamonds,
 * an offline-time bar and the offline coach slots. SkipCoin shows the amounts passed in and has
 * one get button. coinCount and levelUpPropCount hold what the claim paths pay out, and RefreshUI
 * sets them for the current mode. Each claim closes the window afterwards, except a 3x claim whose
 * diamond cost fails.
 */
using System.Collections.Generic;
using Dortario.Framework;

using Google.Protobuf;
using ET;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.OfflineRevenue)]
public class UIOffLineRevenueWindow : UIWindow
{
    #region ui

    [UIViewBinding] private uiUIOffLineRevenueWindow ui;

    #endregion

    /// <summary>
    /// Wrapper over the UIPrivilegeBannerItem node, built in OnAwake; CheckShow keeps that node
    /// hidden in both modes.
    /// </summary>
    private UIPrivilegeBannerItem bannerItem;
    /// <summary>
    /// Amounts paid by every claim path; OnAwake seeds the coin amount and RefreshUI overwrites it
    /// for the mode being shown.
    /// </summary>
    private double coinCount;
    private double levelUpPropCount;
    private OfflineWindowType type;
    /// <summary>
    /// Wrappers for the coach slot children, created once by RefreshCoachNode and reused on later
    /// shows.
    /// </summary>
    private List<UIStoreSpeciaCoachItem> itemList = new List<UIStoreSpeciaCoachItem>();

    protected override async ETTask OnAwake()
    {
        bannerItem = new UIPrivilegeBannerItem();
        await bannerItem.Awake(ui.UIPrivilegeBannerItem.gameObject);
        ui.CloseBtn.onClick.AddListener(OnClose);
        ui.DoubleReceiveBtn.SetVideoType(ETVideoType.offline);
        ui.DoubleReceiveBtn.AddListener(OnDoubleReceiveBtnClick);
        ui.TripleReceiveBtn.AddListener(OnTripleReceiveBtnClick);
        ui.BtnGet.AddListener(OnClickGet);
        ui.btnBuy.AddListener(OnClickBtnBuy);
        coinCount = GameEntity.OfflineIncome.OfflineCoinIncome;
        levelUpPropCount = GameEntity.OfflineIncome.OfflineSupervisorLevelUpPropIncome;

        if (GameEntity.Supervisor.IsSupervisorAvailable)
        {
            ui.LevelUpPropCount_MyText.gameObject.SetActive(true);
        }
        else
        {
            ui.LevelUpPropCount_MyText.gameObject.SetActive(false);
        }

    }

    protected override void OnDestroy()
    {
        bannerItem.Destroy();
        itemList.ForEach(x => x.Destroy());
        itemList.Clear();
        itemList = null;
    }

    /// <summary>
    /// The two income arguments are read only in SkipCoin mode; Offline mode takes its amounts from
    /// GameEntity.OfflineIncome.
    /// </summary>
    public void InitView(OfflineWindowType type, double coinIncome = 0,double supervisorLevelUpPropIncome = 0)
    {
        this.type = type;
        ui.bg.rectTransform.sizeDelta =
            type == OfflineWindowType.Offline ? new Vector2(880, 560) : new Vector2(880, 560);
        RefreshUI(coinIncome, supervisorLevelUpPropIncome);
    }

    private void RefreshUI(double coinIncome = 0, double supervisorLevelUpPropIncome = 0)
    {
        // Visibility is set before any text, so the nodes of the other mode are hidden before this
        // mode's values are written.
        CheckShow();
        // A type outside these two cases gets only CheckShow and keeps whatever amounts were
        // already held.
        switch (type)
        {
            case OfflineWindowType.Offline:
                RefreshOfflineView();
                // A window kept from an earlier show pays the income it now shows.
                coinCount = GameEntity.OfflineIncome.OfflineCoinIncome;
                levelUpPropCount = GameEntity.OfflineIncome.OfflineSupervisorLevelUpPropIncome;
                break;
            case OfflineWindowType.SkipCoin:
                RefreshSkipCoin(coinIncome,supervisorLevelUpPropIncome);
                coinCount = coinIncome;
                levelUpPropCount = supervisorLevelUpPropIncome;
                break;
        }
    }


    private void CheckShow()
    {
        // The offline-time node and the privilege banner stay hidden in both modes; only the claim
        // buttons and the extra node depend on the type.
        ui.OffLineTimeNode.SetActive(false);
        ui.DoubleReceiveBtn.SetActive(type == OfflineWindowType.Offline);
        ui.TripleReceiveBtn.SetActive(type == OfflineWindowType.Offline);
        ui.BtnGet.SetActive(type == OfflineWindowType.SkipCoin);
        ui.UIPrivilegeBannerItem.SetActive(false);
        ui.offlineExtraNode.SetActive(type == OfflineWindowType.Offline);
    }

    private void RefreshSkipCoin(double coinIncome,double levelUpPropCount)
    {
        ui.CoinCount_MyText.SetCurrencyCountText(coinIncome);
        
        // The level-up prop count is shown only while the supervisor feature is available;
        // otherwise its text is hidden and no value is written.
        if (GameEntity.Supervisor.IsSupervisorAvailable)
        {
            ui.LevelUpPropCount_MyText.SetCurrencyCountText(levelUpPropCount);
            ui.LevelUpPropCount_MyText.gameObject.SetActive(true);
        }
        else
        {
            ui.LevelUpPropCount_MyText.gameObject.SetActive(false);
        }
    }
    
    private void RefreshOfflineView()
    {
        RefreshRevenue(); // 刷新收益
        RefreshOfflineExtraNode();
    }
    
    private void RefreshRevenue()
    {
        var rewareTextTemplate = GameEntity.LanguageCtrl.GetById("Common_2");
        // One localized template with a multiplier suffix labels both the 2x and 3x buttons.
        ui.WatchAdAreaTxt.SetText(rewareTextTemplate + "x2");
        ui.TripleReceiveBtnTxt.SetText(rewareTextTemplate + "x3");
        // Uses the same cost method that OnTripleReceiveBtnClick later charges, so the label and
        // the charge come from one source.
        ui.DiamondCount.SetText(GameEntity.OfflineIncome.GetCurrTripleRevenueCostDiamondCount().ToString());
        var coin = GameEntity.OfflineIncome.GetOfflineIncome();
        ui.CoinCount_MyText.SetCurrencyCountText(coin);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.CoinCount_MyText.rectTransform); //同帧强制刷新已经没问题啦
        if (GameEntity.Supervisor.IsSupervisorAvailable)
        {
            ui.LevelUpPropCount_MyText.SetCurrencyCountText(GameEntity.OfflineIncome.OfflineSupervisorLevelUpPropIncome);
            ui.LevelUpPropCount_MyText.gameObject.SetActive(true);
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.LevelUpPropCount_MyText.rectTransform); //同帧强制刷新已经没问题啦
        }
        else
        {
            ui.LevelUpPropCount_MyText.gameObject.SetActive(false);
        }
    }

    private void RefreshOfflineExtraNode()
    {
        RefreshTopNode();
        // Runs without being awaited, so the bar and texts show before the coach slots finish
        // binding.
        RefreshCoachNode().Coroutine();
    }

    private void RefreshTopNode()
    {
        var data = GameEntity.OfflineIncome;
        
        // 2001/5000 -- 收益时间
        var curTime = data.GetOfflineTimeMinutes();
        var maxTime = data.GetOfflineMaxMinutes();
        // 2001 分钟
        var timeFormat0 = TimeFormatUtils.ToString(curTime,       TimeUnit.Minute);
        ui.curOfflineTimeTxt.SetText(timeFormat0);
        // 2001/5000 -- 进度条组
        var maxBarWidth = SetBarWidth();  // 初始化最大收益bar的宽度
        
        // The fill ratio is capped at 1, so time past the maximum fills the bar and switches the
        // fill to its full color rather than overrunning.
        var ratio = Mathf.Clamp01(curTime / maxTime);
        ui.curBarFill.SetColor(ColorUtils.HexToColor(ratio >= 1.0f ? "FF5050":"73C64A"));  // 刚好的时候会溢出显示
        // 2001分钟：
        ui.curBarBg.SetValue(ratio);
        // The marker is placed along the width returned by SetBarWidth, so it follows a bar that
        // is shortened while coaches are still missing.
        ui.curOfflinePos.rectTransform.SetAnchoredPosX(maxBarWidth*ratio  +2);
        
        // 离线时间时间段，至少有10分钟，未找到教练专精时间为0
        var extraTime = GameEntity.Coach.GetNotBuyCoachAddOfflineTime();
        // The extra-time text is shown only when unbought coaches would add time.
        ui.canAddOfflineTimeTxt.SetActive(extraTime>0);
        if (extraTime>0)
             ui.canAddOfflineTimeTxt.SetText(TimeFormatUtils.ToString(extraTime,       TimeUnit.Minute));
        
        // 2001/5000 -- 描述说明行：你错过了2001分钟的挂机，最大挂机时间上限为5000分钟
        var timeFormat2 = TimeFormatUtils.ToString(GameEntity.OfflineIncome.GetRealTerrainOfflineTimeSec());
        // The description takes the real offline time, the current cap, and the cap plus the time
        // unbought coaches would add.
        ui.offlineDescTxt.SetTextID("UIOffLineRevenueWindow_4",timeFormat2??"",TimeFormatUtils.ToString(maxTime,       TimeUnit.Minute),TimeFormatUtils.ToString(maxTime+extraTime,       TimeUnit.Minute));
    }
    
    private float SetBarWidth()
    {
        var maxBarWidth = 750.0f;
        // With every offline coach owned, the bar takes the full 750 width and the remainder bar
        // is hidden.
        if (GameEntity.Coach.IsGetAllCoachByCoachType(CoachTypeEnum.Offline))
        {
            ui.curBarBg.image.rectTransform.sizeDelta = new(maxBarWidth, 50);
            ui.canAddBar.SetActive(false);
            return maxBarWidth;
        }
        ui.canAddBar.SetActive(true);
        var max = CoachCfgHelper.GetOfflineTimeByOfflineCoach();
        var barRatio=GameEntity.Coach.GetAddOfflineMinutese() / (float)max; // 额外增加时间完整度;
        // Example: 30 added minutes of a possible 120 gives 0.25, so the width is 550 × 0.25 + 200
        // = 337.5, and the remainder bar gets 750 − 337.5 − 5 = 407.5.
        var width = (maxBarWidth - 200) * barRatio + 200; // 每阶段，首次获得最少给200px
        ui.curBarBg.image.rectTransform.sizeDelta = new (width, 50);
        ui.canAddBar.rectTransform.sizeDelta = new (maxBarWidth - width - 5, 50);
        return width;
    }

    private async ETTask RefreshCoachNode()
    {
        var coachList = CoachCfgHelper.GetCoachIdsByCoachType(CoachTypeEnum.Offline);
        // If the configured coach count differs from the number of slot children, no wrapper is
        // built or updated and Bought is not touched.
        if (coachList.Count != ui.coachItemNode.childCount)
        {
            return; // 为了防止展示出错，大小对不上，直接返回
        }
        // On the first run itemList is empty and one wrapper is made per child; later runs find
        // the counts equal and create none.
        var needCreatCount = ui.coachItemNode.childCount - itemList.Count;
        if (needCreatCount > 0)
        {
            for (int i = 0; i < needCreatCount; i++)
            {
                var item = new UIStoreSpeciaCoachItem();
                await item.Awake(ui.coachItemNode.GetChild(i).gameObject);
                itemList.Add(item);
            }
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            // Coach i of the config list is shown in child i, so the config order sets the slot
            // order.
            itemList[i].InitOfflineWindowItemView(coachList[i]);
        }
        ui.Bought.SetActive(GameEntity.Coach.IsGetAllCoachByCoachType(CoachTypeEnum.Offline));
    }

    private void OnClose()
    {
        // Closing, and the back key, claim the 1x reward launched from the window's own position.
        ReceiveOffLineRevenue(1, ui.transform.position);
    }

    public override void OnBackKeyClick()
    {
        // The back key closes as the close button does, so the 1x reward is claimed there too.
        OnClose();
    }

    private void OnDoubleReceiveBtnClick()
    {
        ReceiveOffLineRevenue(2, ui.DoubleReceiveBtn.transform.position);
    }

    private void OnTripleReceiveBtnClick()
    {
        var diamond = GameEntity.OfflineIncome.GetCurrTripleRevenueCostDiamondCount();
        // Pays only if the diamonds were spent; otherwise nothing is claimed and the window stays
        // open.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, diamond))
        {
            ReceiveOffLineRevenue(3, ui.TripleReceiveBtn.transform.position);
            GameEntity.EventTrackCtrl.Event_gem_cost(ETCostDiamondType.gem_cost1, diamond);
        }
    }

    private void ReceiveOffLineRevenue(int multiple, Vector3 animStartPos)
    {
        // 处理离线时间
        GameEntity.OfflineIncome.ReceiveOfflineIncome(coinCount,levelUpPropCount, multiple, animStartPos);
        if (type == OfflineWindowType.SkipCoin)
        {
            // In SkipCoin mode the unmultiplied coin amount also counts toward the terrain
            // milestone.
            GameEntity.ActivityTerrain.AddMilestoneScore(coinCount);
        }

        ToCloseWindow();
    }

    private void OnJoinBtnClick()
    {
        ReceiveOffLineRevenue(2, Vector3.zero);
    }

    private void OnClickGet()
    {
        // The get button closes the window and plays the coin and prop fly animations from the
        // pointer; it does not go through ReceiveOffLineRevenue.
        ToCloseWindow();
        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Coin, InputUtility.PointerUIWorldPos, coinCount);
        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.SupervisorLevelUpPropLow, InputUtility.PointerUIWorldPos, levelUpPropCount);
    }

    private void OnClickBtnBuy()
    {
        // Buying leaves the window open and marks IsJumpStore on the offline income data.
        GameEntity.Store.JumpToShop(StoreProductEnum.ws_manager_all);
        GameEntity.OfflineIncome.IsJumpStore = true;
    }
}
