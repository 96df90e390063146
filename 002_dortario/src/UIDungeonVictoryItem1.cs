/*
 * Victory panel for Dungeon1. It shows a chest count, new-record and no-reward labels, and reveals
 * the reward items one at a time. Reward items are pooled in m_rewardItemList; DoPlayAnim creates
 * only the shortfall and then activates the items with a stagger. Changing the panel's active
 * state destroys the pool. The buttons close the window and then either exit the battle world or
 * start Dungeon1 again.
 */
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class UIDungeonVictoryItem1 : UIElement
{
    [UIViewBinding]
    private uiUIDungeonVictoryItem1 ui;
    private List<UIRewardItem> m_rewardItemList = new List<UIRewardItem>();
    private BaseRewardItem[] m_rewardItems;

    protected override async ETTask OnAwake()
    {
        ui.btnSure.AddListener(onClickSure);
        ui.btnChallengeAgain.AddListener(onClickChallengeAgain);
    }

    protected override void OnDestroy()
    {
        clearItems();
    }
    /// <summary>
    /// Every activation change, on or off, destroys the pooled reward items, so an InitView that
    /// follows showVictoryItemByBattleType starts with an empty pool.
    /// </summary>
    public override void SetActivatedState(bool activatedState)
    {
        base.SetActivatedState(activatedState);
        clearItems();
    }

    public void InitView(BaseRewardItem[] rewardItems, bool isNewRecord, bool isSweep = false)
    {
        m_rewardItems = rewardItems;
        ui.btnChallengeAgain.SetActive(!isSweep);
        
        Dungeon1CombatInfo combatInfo = GameEntity.Dungeon.Dungeon1CombatInfo;
        // After a death, hpBarID is shown as is; otherwise it is reduced by one, so hpBarID 5
        // without a death shows 4.
        int actualHpBarID = combatInfo.isDie ? combatInfo.hpBarID : combatInfo.hpBarID - 1;
        // A sweep shows the dungeon level instead of the combat result.
        var chestNum = isSweep ? GameEntity.DataCtrl.Dungeon.GetDungeon1Lv().ToString() : actualHpBarID.ToString();
        ui.txtChestNum.SetText(chestNum);

        ui.NewRecord_MyText.SetActive(isNewRecord);
        ui.NoReward_MyText.SetActive(m_rewardItems.Length == 0);
        DoPlayAnim().Coroutine();
    }

    private async ETTask DoPlayAnim()
    {
        // With 5 rewards and 3 pooled items, this creates 2 more; if the pool is already large
        // enough, nothing is created.
        int needCount = m_rewardItems.Length - m_rewardItemList.Count;
        if (needCount > 0)
        {
            await CreateRewardItem(needCount);
        }

        // Every pooled item is hidden first, and only the first m_rewardItems.Length items are
        // bound to reward data.
        for (int i = 0; i < m_rewardItemList.Count; i++)
        {
            var item = m_rewardItemList[i];
            item.SetActivatedState(false);
            if (i < m_rewardItems.Length)
            {
                item.InitView(m_rewardItems[i]);
            }
        }

        for (int i = 0; i < m_rewardItems.Length; i++)
        {
            // Each reveal waits 0.08 seconds first, so 5 rewards take about 0.4 seconds to appear.
            await new WaitForSeconds(0.08f);
            var item = m_rewardItemList[i];
            item.SetActivatedState(true);
            item.PlayAnim();
        }
    }

    private async ETTask CreateRewardItem(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            UIRewardItem uiItem = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.tranRewardList.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem.prefab");
            m_rewardItemList.Add(uiItem);
        }
    }

    private void clearItems()
    {
        m_rewardItemList.ForEach(item => { item.Destroy(); });
        m_rewardItemList.Clear();
    }


    private void onClickSure()
    {
        GameEntity.UICtrl.CloseWindow<UIBattleVictoryWindow>();
        GameEntity.Battle.ExitBattleWorld(BattleType.Dungeon1);
    }

    private void onClickChallengeAgain()
    {
        GameEntity.UICtrl.CloseWindow<UIBattleVictoryWindow>();
        GameEntity.Battle.StartBattle(BattleType.Dungeon1).Coroutine();
    }
}
