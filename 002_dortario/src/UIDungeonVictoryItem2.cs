/*
 * Result panel for a Dungeon2 victory. InitView fills the level name, level count and no-reward
 * label, then playAnim creates one hidden reward element per reward and reveals them one by one.
 * The confirm button flies reward icons to their targets and then leaves the battle; the
 * next-level button starts the following level. The element list is shared by playAnim, clearItems
 * and onClickSure, and is emptied on destroy and on every activation change.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.Game.Battle;
using UnityEngine;

public class UIDungeonVictoryItem2 : UIElement
{
    [UIViewBinding] private uiUIDungeonVictoryItem2 ui;
    private bool m_isAdTicket;

    protected override async ETTask OnAwake()
    {
        ui.btnSure.AddListener(onClickSure);
        ui.btnNextLevel.AddListener(onClickNextLevel);
    }

    protected override void OnDestroy()
    {
        clearItems();
    }

    /// <summary>
    /// Any show or hide destroys the reward elements from the last result, so an InitView after
    /// activation starts from an empty list.
    /// </summary>
    public override void SetActivatedState(bool activatedState)
    {
        base.SetActivatedState(activatedState);
        clearItems();
    }

    public void InitView(BaseRewardItem[] rewardItems, bool isSweep = false)
    {
        // Next-level is hidden for sweeps and whenever IsOverDungeon2MaxLv reports true for the
        // current challenge level.
        ui.btnNextLevel.SetActive(!isSweep && !DungeonCfgHelper.IsOverDungeon2MaxLv(GameEntity.Dungeon.Dungeon2CombatInfo.curChallengeLv));
        var id = DungeonCfgHelper.GetDungeonIDByBattleType(BattleType.Dungeon2);
        ui.txtLevelName.SetText(DungeonCfgHelper.GetDungeonName(id));
        ui.LevelDescription_MyText.SetText("Level: " + GameEntity.DataCtrl.Dungeon.GetLevelCount(id));
        ui.NoReward_MyText.SetActive(rewardItems.Length == 0);

        playAnim(rewardItems).Coroutine();
    }

    private async ETTask playAnim(BaseRewardItem[] rewardItems)
    {
        // All elements are created and initialized hidden first, and the second loop then reads
        // them by index from 0, which assumes the list was empty on entry.
        for (int i = 0; i < rewardItems.Length; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.tranRewardList.transform,
                "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem.prefab");
            item.SetActivatedState(false);
            item.InitView(rewardItems[i]);
            m_rewardItemList.Add(item);
        }

        for (int i = 0; i < rewardItems.Length; i++)
        {
            // Each element appears 0.08 s after the previous one, so 5 rewards finish appearing
            // after about 0.4 s.
            await new WaitForSeconds(0.08f);
            var item = m_rewardItemList[i];
            item.SetActivatedState(true);
            item.PlayAnim();
        }
    }

    private List<UIRewardItem> m_rewardItemList = new List<UIRewardItem>();

    private void clearItems()
    {
        m_rewardItemList.ForEach(item => item.Destroy());
        m_rewardItemList.Clear();
    }

    private void onClickSure()
    {
        GameEntity.UICtrl.CloseWindow<UIBattleVictoryWindow>();
        foreach (var item in m_rewardItemList)
        {
            if (item.GetRewardShowType() == UIRewardItem.ShowType.Print)
            {
                GameEntity.FlyAnim.PlayImgFlyWithTargetEnum("Assets/GameMain/ArmyRes/UISpritesInAtlas/Blueprint/Icon_Paper1.png",
                    Vector3.zero, AnimTargetEnum.Blueprint);
                continue;
            }

            if (item.TryGetRewardPropId(out int propId, out double num))
            {
                GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)propId, item.transform.position, num, null, true);
            }
        }

        GameEntity.Battle.ExitBattleWorld(BattleType.Dungeon2);
    }

    private void onClickNextLevel()
    {
        GameEntity.UICtrl.CloseWindow<UIBattleVictoryWindow>();
        GameEntity.Battle.StartBattle(BattleType.Dungeon2, GameEntity.Dungeon.Dungeon2CombatInfo.curChallengeLv + 1)
            .Coroutine();
    }
}
