/*
 * One node on the pay-count progress track: a threshold label, a node sprite, and a reward icon
 * with a claimed mask, a red dot and a light. InitView takes a reward config and the pay count to
 * judge against and works out claimed and reachable flags; UpdateView redraws from those flags.
 * Clicking a reachable, unclaimed reward requests the claim. A click on a claimed reward does
 * nothing, and any other click is passed to the reward itself.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

public class UIChannelPayProgressAward : UIElement
{
    [UIViewBinding]
    private uiUIChannelPayProgressAward ui;

    /// <summary>
    /// Icon helper bound in OnAwake to the node's icon child; its clicks go to OnClick.
    /// </summary>
    private UIArenaSeasonRewardIconItem rewardIconItem = new UIArenaSeasonRewardIconItem();

    private Data_ChannelPay_Reward cfg;
    private BaseRewardItem reward;
    private bool isPayTimesEnough;  //充值次数是否足够
    private bool isRewardGet;       //是否已经领取
    private bool isCanGet;          //满足条件, 未领取

    /// <summary>
    /// Reads cfg, so it is valid only after InitView.
    /// </summary>
    public int PayTimes => cfg.WebPayTimes;

    protected override async ETTask OnAwake()
    {
        await rewardIconItem.Awake(ui.UIArenaSeasonRewardIconItem.gameObject, this);
        rewardIconItem.SetOnClickAction(OnClick);
    }

    protected override void OnDestroy()
    {
        rewardIconItem.Destroy();
    }

    public void InitView(Data_ChannelPay_Reward cfg, int curWebPayTimes)
    {
        this.cfg = cfg;
        reward = ChannelPayCfgHelper.GetChannelPayReward(cfg.WebPayTimes);
        isRewardGet = GameEntity.DataCtrl.StoreData.IsChannelPayRewardGet(cfg.WebPayTimes);
        isPayTimesEnough = curWebPayTimes >= cfg.WebPayTimes;

        // Claimable only when not yet claimed and the count reaches the threshold, e.g. threshold
        // 3 with count 3 or more.
        isCanGet = !isRewardGet && isPayTimesEnough;

        ui.lvText.SetText(cfg.WebPayTimes.ToString());//进度值
        UpdateView();
    }

    public void UpdateView()
    {
        rewardIconItem.InitView(reward);
        
        UpdateRewardGet();

        UpdateRedDot();
    }

    //已经领取置灰
    private void UpdateRewardGet()
    {
        ui.item1Mask.gameObject.SetActive(isRewardGet);
        //达到领取次数，节点选中
        ui.nodeImg.SetSpritePath(isPayTimesEnough
            ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Christmas/Icon_XmasTree_ProgPoint01_1.png"
            : "Assets/GameMain/ArmyRes/UISpritesInAtlas/Christmas/Icon_XmasTree_ProgPoint.png");
    }

    //红点, 光圈
    private void UpdateRedDot()
    {
        // Same condition as isCanGet: claimable nodes light both the red dot and the stream light.
        var state = !isRewardGet && isPayTimesEnough;

        ui.streamLight.gameObject.SetActive(state);

        ui.imgRedDot.gameObject.SetActive(state);
    }

    private void OnClick()
    {
        if (isRewardGet)
        {
            return;
        }
        if (isCanGet)
        {
            // The claim is requested by threshold; the windows' reward-claimed handlers then
            // re-initialize the node with that threshold.
            GameEntity.ThirdChannelPay.GetChannelPayReward(cfg.WebPayTimes);
            return;
        }
        reward.OnClick(rewardIconItem.transform);

    }
}
