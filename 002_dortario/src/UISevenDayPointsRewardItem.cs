/*
 * Shows one seven-day points milestone reward and lets the player act on it. InitView stores the
 * config and callback, derives the state from the seven-day data service, lays out either a single
 * reward or a generic gift icon for several items, and then applies the state visuals. UpdateState
 * repeats only the state step, so the layout built by InitView stays. A click claims the reward
 * when it is claimable; otherwise a multi-item reward hands its config to the callback and a
 * single reward forwards the click to its reward item.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UISevenDayPointsRewardItem : UIElement
{
    /// <summary>
    /// Get means the service reports the reward claimed, CanGet means enough points but not
    /// claimed, and Normal means not enough points yet.
    /// </summary>
    enum RewardState
    {
        Normal,
        CanGet,
        Get,
    }

    [UIViewBinding]
    uiUISevenDayPointsRewardItem ui;

    RewardState state;
    Data_SevenDayPointsReward cfg;
    BaseRewardItem rewardItem;
    Action<Data_SevenDayPointsReward> callback;
    bool isMul;
    bool isBigReward;

    protected override async ETTask OnAwake()
    {
        // Both buttons share one handler; InitSingleReward shows only one of them for a single
        // reward.
        ui.iconBtn_ButtonPress.AddListener(OnClick);
        ui.printBgBtn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
        cfg = null;
        rewardItem = null;
        callback = null;
    }

    /// <summary>
    /// A null cfg leaves the item untouched. The state is computed before the length check, so an
    /// empty RewardId, or one whose length differs from RewardNum, keeps the new state but skips
    /// all visuals, including InitState. For example, RewardId [5] with RewardNum [10] takes the
    /// single path, and RewardId [5,6] with RewardNum [1,2] sets isMul.
    /// </summary>
    public void InitView(Data_SevenDayPointsReward cfg, Action<Data_SevenDayPointsReward> callback, bool isBigReward)
    {
        if (cfg == null)
        {
            return;
        }
        this.callback = callback;
        this.cfg = cfg;
        this.isBigReward = isBigReward;
        int[] propId = cfg.RewardId;
        CheckRewardState();
        if (propId.Length == 0 || propId.Length != cfg.RewardNum.Length)
        {
            return;
        }
        if (propId.Length == 1)
        {
            rewardItem = BaseRewardItem.CreateByRewardId(propId[0], cfg.RewardNum[0]);
            if (rewardItem == null)
            {
                return;
            }
            InitSingleReward(propId[0]);
        }
        else if (propId.Length > 1)
        {
            isMul = true;
            InitMulReward();
        }
        InitState();
    }

    /// <summary>
    /// The claimed check comes first, so a claimed reward stays Get even though points still meet
    /// NeedPoints. With NeedPoints 100 and the reward not claimed, 120 points gives CanGet and 80
    /// gives Normal.
    /// </summary>
    void CheckRewardState()
    {
        int points = 0;
        SevenDayDataService service = GameEntity.DataCtrl.SevenDay;
        points = service.GetPoints();
        if (service.RewardIsGet(cfg.Id))
        {
            state = RewardState.Get;
            return;
        }
        if (points >= cfg.NeedPoints)
        {
            state = RewardState.CanGet;
            return;
        }
        state = RewardState.Normal;
    }

    void InitSingleReward(int propId)
    {
        // Blueprint rewards use the printNode layout with their own background and claimed
        // overlay; any other reward shows its icon on the icon button and reuses that icon for
        // getNode.
        if (rewardItem is BlueprintRewardItem)
        {
            ui.printNode.SetActive(true);
            ui.iconBtn_ButtonPress.SetActive(false);
            ui.printIcon.SetSpritePath(rewardItem.IconPath);
            ui.printBgBtn.image.SetSpritePath(rewardItem.IconBgPath);
            ui.printGetNode.SetSpritePath(rewardItem.IconBgPath);
        }
        else
        {
            ui.printNode.SetActive(false);
            ui.iconBtn_ButtonPress.SetActive(true);
            ui.iconBtn_ButtonPress.image.SetSpritePath(rewardItem.IconPath);
            ui.getNode.SetSpritePath(rewardItem.IconPath);
        }
        ui.count.SetText("x" + UnitUtils.ConvertCurrencyFormat(rewardItem.AwardPropCount));
        ui.needPointsTxt.SetText(UnitUtils.ConvertCurrencyFormat(cfg.NeedPoints));
    }

    void InitMulReward()
    {
        // Multi-item rewards show a fixed gift sprite and the count "x1" instead of their
        // contents.
        ui.iconBtn_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/SevenDay/Icon_7Days_Gift.png");
        ui.count.SetText("x1");
        ui.needPointsTxt.SetText(UnitUtils.ConvertCurrencyFormat(cfg.NeedPoints));
    }

    void InitState()
    {
        ui.lockIcon.SetActive(state == RewardState.Normal);
        // The overlay is chosen by the same blueprint test as the layout; in the multi-item case
        // rewardItem is null, so getNode is used.
        if (rewardItem is BlueprintRewardItem)
        {
            ui.printGetNode.SetActive(state == RewardState.Get);
        }
        else
        {
            ui.getNode.SetActive(state == RewardState.Get);
        }
        ui.spineNode.SetActive(state == RewardState.CanGet);
        if (state == RewardState.CanGet)
        {
            ui.spineNode.Play("start", 0, true);
        }
        else if (isBigReward && state != RewardState.Get) 
        {
            ui.spineNode.SetActive(true);
            ui.spineNode.Play("start", 0, true);
        }
    }

    /// <summary>
    /// This needs cfg from an earlier InitView, because CheckRewardState reads cfg.Id and
    /// cfg.NeedPoints.
    /// </summary>
    public void UpdateState()
    {
        CheckRewardState();
        InitState();
    }

    public void OnHide()
    {
        // InitState or UpdateState turns the spine back on according to the state.
        ui.spineNode.SetActive(false);
    }

    void OnClick()
    {
        if (state == RewardState.CanGet)
        {
            // The claim call takes no reward id.
            GameEntity.SevenDay.GetPointsRewardsAndOpenRewardWindow();
            return;
        }
        if (isMul)
        {
            callback?.Invoke(cfg);
            return;
        }
        rewardItem.OnClick(ui.transform);
    }

}
