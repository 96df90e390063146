/*
 * Shows the new-player pack offer. InitView loads the ws_newplayerpack config first, because
 * updateRewardItemList reads it. It then fills the countdown, reward tiles, local price and value
 * ratio, and starts the looping spine animation. The timer event refreshes the countdown, and the
 * buy button passes the purchase to the store.
 */
using System;
using System.Collections.Generic;

using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UINewPlayerPackWindow)]
public class UINewPlayerPackWindow : UIWindow
{
    [UIViewBinding] private uiUINewPlayerPackWindow ui;
    /// <summary>
    /// Reward tiles are kept across InitView calls and reused; they are destroyed only in
    /// OnDestroy.
    /// </summary>
    private List<UIActivityTerrainEntryRewardItem> m_rewardItemList = new List<UIActivityTerrainEntryRewardItem>();
    private Data_StoreCombination_NewPlayer m_newPlayerPackCfg;
    
    // 当界面对象被构建时执行
    // 只执行一次
    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnBuy.AddListener(onClickBuy);
    }

    public void InitView()
    {
        m_newPlayerPackCfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_NewPlayer>(StoreProductEnum.ws_newplayerpack);
        this.updateCountDown();
        this.updateRewardItemList().Coroutine();
        ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_newplayerpack));
        ui.txtValueRatio_MyText.SetText($"{m_newPlayerPackCfg.ValueRatio}%");
        this.playSpine();
    }

    // 清理
    protected override void OnDestroy()
    {
        m_rewardItemList.ForEach(item => item.Destroy());
        m_rewardItemList.Clear();
    }

    private async ETTask updateRewardItemList()
    {
        BaseRewardItem[] rewards = BaseRewardItem.CreateByRewardIds(m_newPlayerPackCfg.RewardsId, m_newPlayerPackCfg.RewardsCount);
        // Creates tiles only when there are more rewards than tiles, and hides the extras: 3
        // rewards with 5 tiles show tiles 0 to 2 and hide 3 and 4.
        for (int i = 0; i < rewards.Length; i++)
        {
            if (i >= m_rewardItemList.Count)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIActivityTerrainEntryRewardItem>(ui.tranRewardList_Image.transform, "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActivityTerrainEntryRewardItem.prefab");
                m_rewardItemList.Add(item);
            }
            var itemView = m_rewardItemList[i];
            itemView.SetActivatedState(true);
            itemView.InitView(rewards[i]);
        }
        if (rewards.Length < m_rewardItemList.Count)
        {
            for (int j = rewards.Length; j < m_rewardItemList.Count; j++)
            {
                m_rewardItemList[j].SetActivatedState(false);
            }
        }
    }

    private void updateCountDown()
    {
        // Seconds from now to the pack end time, e.g. 90 when the end is 90 seconds away,
        // formatted into the BattlePass_2 text.
        var timestampSec = (GameEntity.Store.NewPlayerPackEndTime - GameEntity.DateTime.Now).TotalSeconds;
        var timeStr = TimeFormatUtils.ToString(timestampSec);
        ui.txtCountDown.SetTextID("BattlePass_2", timeStr);

    }

    private void playSpine()
    {
        this.playSpineIdle().Coroutine();
    }

    private async ETTask playSpineIdle()
    {
        ui.spine.Play("idle");
        // Random.Range with integer arguments excludes the maximum, so the wait is 3, 4 or 5
        // seconds.
        await new WaitForSeconds(UnityEngine.Random.Range(3, 6));
        var animationName = UnityEngine.Random.value > 0.5f ? "action_01" : "action_02";
        // Each action's completion restarts this method, so idle and a random action alternate
        // each time the callback fires; each action has about even odds.
        ui.spine.Play(animationName).OnComplete(t => { this.playSpineIdle().Coroutine(); });
    }
    
    private void onClickBuy()
    {
        GameEntity.Store.Buy(StoreProductEnum.ws_newplayerpack);
    }

    [EventBinding(GameEventDefines.Event_Store_NewPlayerPackTimerUpdate)]
    private void onNewPlayerPackTimerUpdate(BaseEventArgs args)
    {
        this.updateCountDown();
    }
}
