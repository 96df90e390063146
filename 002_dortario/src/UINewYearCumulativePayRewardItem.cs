/*
 * Shows one cumulative top-up reward tier. InitView stores the tier config and works out whether
 * the reward is claimed, claimable or not yet reached. It then fills the description, reward
 * icons, progress text and buttons from that result. The state is cached in a field, so
 * UpdateState must run before UpdateBtn or OnClick read it. UpdateProgressAndBtn repeats that
 * sequence when the paid total changes, without rebuilding the icons. Reward icon children are
 * created lazily, reused across refreshes and destroyed with this element.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

public class UINewYearCumulativePayRewardItem : UIElement
{
    #region 枚举

    /// <summary>
    /// UpdateState picks exactly one of these, in priority order: claimed beats claimable, and
    /// claimable beats not reached.
    /// </summary>
    private enum ItemState
    {
        NotEnough, //档位未达标
        CanGet, //可领取
        RewardGot //已领取
    }

    #endregion

    #region Inspector属性

    [UIViewBinding] private uiUINewYearCumulativePayRewardItem ui;

    #endregion

    #region 成员变量

    /// <summary>
    /// 奖励物品列表
    /// </summary>
    private List<UIArenaSeasonRewardIconItem> rewardIconItems = new List<UIArenaSeasonRewardIconItem>();

    /// <summary>
    /// cfg
    /// </summary>
    private Data_CumulativePay_Reward cfg;

    /// <summary>
    /// 状态
    /// </summary>
    private ItemState state;

    // [WeeklyCard]的货币显示数字format
    private readonly string STRING_FORMAT_NUMBER = "0.##";

    // [WeeklyCard]进度文本红色的颜色
    private readonly string Color_ProgressString_Red = "D73E3E";

    // [WeeklyCard]的本地化货币单位
    private readonly string CurrencyCode = GameEntity.IAPCtrl.GetIsoCurrencyCode(StoreProductEnum.ws_act_savingpot1);

    #endregion

    #region 生命周期函数

    protected override async ETTask OnAwake()
    {
        // Both buttons share one handler, and OnClick chooses its action from the cached state.
        ui.btnGet.AddListener(OnClick);
        ui.btnJump.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
        // 清理奖励物品
        rewardIconItems.ForEach(item => item.Destroy());
        rewardIconItems.Clear();
    }

    #endregion

    #region 动态函数

    // 初始化View(只做初始化，记得手动Show，此方法不自动Show)
    public void InitView(Data_CumulativePay_Reward cfg)
    {
        // A null config leaves the element showing whatever it showed before.
        if (cfg == null) return;

        this.cfg = cfg;

        // State is computed first because UpdateBtn, called from UpdateView, reads it.
        UpdateState();
        UpdateView();
    }

    // 更新View
    private void UpdateView()
    {
        UpdateDesc();
        UpdateRewards();
        UpdateProgress();
        UpdateBtn();
    }

    // 数据改变时更新状态
    private void UpdateState()
    {
        // 检查是否已领取
        if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(cfg.ID))
        {
            // The claimed check comes first, so a claimed tier reports RewardGot even while its
            // pay condition is still met.
            state = ItemState.RewardGot;
            return;
        }

        // 检查是否满足条件
        if (CumulativePayCfgHelper.IsRewardCanGet(cfg.ActivityID, cfg.ID))
        {
            state = ItemState.CanGet;
            return;
        }

        // 未达标
        state = ItemState.NotEnough;
    }

    // 更新描述
    private void UpdateDesc()
    {
        // The threshold is configured in dollars and converted to a local price. Amounts of 1000
        // or more use the compact dynamic format. Smaller ones keep up to two decimals, so 4.99
        // stays "4.99" and 5.0 becomes "5". The currency code is prefixed with no space.
        double payDollars = GameEntity.IAPCtrl.DollarsToLocalPrice(cfg.PayDollars);
        var amoutStr = payDollars >= 1000
            ? UnitUtils.ConvertCurrencyFormatDynamic(payDollars)
            : payDollars.ToString(STRING_FORMAT_NUMBER);
        ui.descTxt.SetTextID("Topup_3", CurrencyCode + amoutStr);
    }

    // 更新资源展示
    private void UpdateRewards()
    {
        // This runs fire-and-forget, so icons created here can appear after the rest of the view
        // is already filled.
        UpdateRewardsAsync().Coroutine();
    }

    private async ETTask UpdateRewardsAsync()
    {
        // 获取奖励
        var rewardItems = BaseRewardItem.CreateByRewardIds(cfg.RewardIDs, cfg.RewardNums);
        // Only the shortfall is created. With 3 rewards and 2 existing icons, 1 icon is added.
        // With 2 rewards and 4 icons, none is added and the extra 2 are hidden.
        int needAddCount = rewardItems.Length - rewardIconItems.Count;
        // 创建物品
        if (needAddCount > 0)
        {
            await Awaiters.NextFrame;

            for (int i = 0; i < needAddCount; i++)
            {
                // Each new icon is parented under the horizontal content group and kept in the
                // list for reuse.
                var rewardIconItem = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(
                    ui.content.transform,
                    "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                rewardIconItems.Add(rewardIconItem);
            }
        }

        // 刷新物品内容
        for (int i = 0; i < rewardIconItems.Count; i++)
        {
            var rewardIconItem = rewardIconItems[i];
            if (i < rewardItems.Length)
            {
                rewardIconItem.SetActivatedState(true);
                rewardIconItem.InitView(rewardItems[i]);
            }
            else //隐藏
            {
                // Surplus icons are deactivated, not destroyed, so a later tier with more rewards
                // can reuse them.
                rewardIconItem.SetActivatedState(false);
            }
        }
    }

    // 更新进度刷新按钮
    public void UpdateProgressAndBtn()
    {
        // Recomputes state before progress and buttons. The description and reward icons are left
        // as they were.
        UpdateState();
        UpdateProgress();
        UpdateBtn();
    }

    // 更新按钮
    private void UpdateBtn()
    {
        switch (state)
        {
            case ItemState.RewardGot: // 已领取
                ui.getNode.SetActive(true);
                ui.btnGet.SetActive(false);
                ui.btnJump.SetActive(false);
                break;
            case ItemState.CanGet: // 可领取
                ui.getNode.SetActive(false);
                ui.btnGet.SetActive(true);
                ui.btnJump.SetActive(false);
                break;
            default: // 未达标
                ui.getNode.SetActive(false);
                ui.btnGet.SetActive(false);
                ui.btnJump.SetActive(true);
                break;
        }
    }


    // 更新进度
    private void UpdateProgress()
    {
        // The requirement is converted from dollars to a local price. The accumulated total is
        // read as stored. Both go through the same 1000-threshold formatting.
        double payDollars = GameEntity.IAPCtrl.DollarsToLocalPrice(cfg.PayDollars);
        double cumulativePayDollars = GameEntity.DataCtrl.CumulativePay.CumulativePay;

        var requireAmoutStr = payDollars >= 1000
            ? UnitUtils.ConvertCurrencyFormatDynamic(payDollars)
            : payDollars.ToString(STRING_FORMAT_NUMBER);
        var crtAmountStr = cumulativePayDollars >= 1000
            ? UnitUtils.ConvertCurrencyFormatDynamic(cumulativePayDollars)
            : cumulativePayDollars.ToString(STRING_FORMAT_NUMBER);

        // The current amount is wrapped in a red rich-text colour tag only while it is below the
        // requirement. For example, 30 against 50 renders as a red 30 followed by "/50", while 60
        // against 50 renders as plain "60/50".
        var finalStr = cumulativePayDollars >= payDollars
            ? crtAmountStr
            : $"<color=#{Color_ProgressString_Red}>{crtAmountStr}</color>"; // 红色

        ui.txtProgress.SetText(finalStr + "/" + requireAmoutStr);
    }

    #endregion

    #region 响应函数

    // 点击领取或跳转
    private void OnClick()
    {
        // Only CanGet and NotEnough act, and a claimed tier ignores clicks. The row is not
        // refreshed here; the window re-initialises all rows when the claim-status event arrives.
        switch (state)
        {
            case ItemState.CanGet:
                GameEntity.CumulativePay.GetReward(cfg.ID);
                // 严谨起见，可以等服务端主动Update数据后，事件触发后自动刷View
                break;
            case ItemState.NotEnough:
                // Below the threshold, a click sends the player to the store's special offer page
                // on the weekly card tab.
                GameEntity.Store.JumpToShop(StorePageEnum.SpecialOffer, StoreSubPageEnum.WeeklyCard);
                break;
            case ItemState.RewardGot:
                break;
        }
    }

    #endregion
}
