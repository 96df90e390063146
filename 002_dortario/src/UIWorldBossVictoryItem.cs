/*
 * World boss result panel: InitView stores the rewards and fills the turn, record flag, point
 * icon, score and rank, then starts playAnim. playAnim keeps its element list across calls,
 * creates only the shortfall, hides every element and reveals one per reward at 0.08 s steps. The
 * confirm button closes the victory window and leaves the world boss battle.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.Game.Battle;
using UnityEngine;

public class UIWorldBossVictoryItem : UIElement
{
    [UIViewBinding] private uiUIWorldBossVictoryItem ui;
    private BaseRewardItem[] m_RewardItems;

    protected override async ETTask OnAwake()
    {
        ui.btnSure.AddListener(OnClickSure);
    }

    protected override void OnDestroy()
    {
        m_UIRewardItems.ForEach(item => item.Destroy());
        m_UIRewardItems.Clear();
    }

    public void InitView(BaseRewardItem[] rewardItems, bool isNewRecord, double score, int rank, int turn)
    {
        m_RewardItems = rewardItems;
        ui.txtTurn_MyText.SetText(turn.ToString());
        ui.NewRecord_MyText.SetActive(isNewRecord);
        ui.Icon.SetSpritePath(WorldBossCfgHelper.GetPointIconPath(GameEntity.DataCtrl.WorldBoss.CurActivityId));
        ui.txtScore_MyText.SetCurrencyCountText(score);
        // A rank of zero or below shows a fixed text ID instead of a number.
        if (rank > 0)
            ui.txtRank.SetText(rank.ToString());
        else
           ui.txtRank.SetTextID("UIArenaRankWindow_1");

        playAnim().Coroutine();
    }

    private async ETTask playAnim()
    {
        //等待其他界面关闭
        await Awaiters.Seconds(0.1f);
        
        // With 5 rewards and 3 existing elements, 2 are created; with 2 rewards and 5 elements the
        // count is -3 and nothing is created.
        var needCount = m_RewardItems.Length - m_UIRewardItems.Count;
        if (needCount > 0)
        {
            await CreateRewardItem(needCount);
        }

        // Every element is hidden, but only the first rewards-length ones get new data, so surplus
        // elements from an earlier call stay hidden.
        for (int i = 0; i < m_UIRewardItems.Count; i++)
        {
            var item = m_UIRewardItems[i];
            item .SetActivatedState(false);
            if (i < m_RewardItems.Length)
            {
                item.InitView(m_RewardItems[i]);
            }
        }
        
        for (int i = 0; i < m_RewardItems.Length; i++)
        {
            await new WaitForSeconds(0.08f);
            var item = m_UIRewardItems[i];
            item.SetActivatedState(true);
            item.PlayAnim();
        }
    }

    private async ETTask CreateRewardItem(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.tranRewardList.transform,
                "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem.prefab");
            m_UIRewardItems.Add(item);
        }
    }

    private List<UIRewardItem> m_UIRewardItems = new List<UIRewardItem>();

    private void OnClickSure()
    {
        GameEntity.UICtrl.CloseWindow<UIBattleVictoryWindow>();
        GameEntity.Battle.ExitBattleWorld(BattleType.WorldBoss);
    }
}
