/*
 * Battle victory window with three result panels: one for each of two dungeon types and one for
 * the world boss. Each InitViewBy method first activates only the matching panel, then fills it
 * with the rewards and result data. The panels are element objects awoken against bound child
 * views when the window awakes, and destroyed with the window. On show, the window plays a start
 * animation and then loops an idle one.
 */
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;
using Spine;

[UIWindowConfigBinding((int)UIWindowEnum.BattleVictory)]
public class UIBattleVictoryWindow : UIWindow
{
    [UIViewBinding]
    private uiUIBattleVictoryWindow ui;
    private UIDungeonVictoryItem1 uiUIDungeonVictoryItem1 = new UIDungeonVictoryItem1();
    private UIDungeonVictoryItem2 uiUIDungeonVictoryItem2 = new UIDungeonVictoryItem2();
    private UIWorldBossVictoryItem uiUIWorldBossVictoryItem = new UIWorldBossVictoryItem();

    protected override async ETTask OnAwake()
    {
        uiUIDungeonVictoryItem1.Awake(ui.uiUIDungeonVictoryItem1).Coroutine();
        uiUIDungeonVictoryItem2.Awake(ui.uiUIDungeonVictoryItem2).Coroutine();
        uiUIWorldBossVictoryItem.Awake(ui.uiUIWorldBossVictoryItem).Coroutine();
    }

    protected override void OnDestroy()
    {
        uiUIDungeonVictoryItem1.Destroy();
        uiUIDungeonVictoryItem2.Destroy();
        uiUIWorldBossVictoryItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // When the one-shot start animation completes, the idle animation begins looping.
        ui.spine.Play("start_01").OnComplete(t => ui.spine.Play("idle_01", isLoop: true));
    }

    public void InitViewByDungeon1(BaseRewardItem[] rewardItems, bool isNewRecord, bool isSweep = false)
    {
        showVictoryItemByBattleType(BattleType.Dungeon1);

        uiUIDungeonVictoryItem1.InitView(rewardItems, isNewRecord, isSweep);
    }

    /// <summary>
    /// Unlike the other two paths, this one receives raw reward ids and counts and builds reward
    /// items from them before passing them on.
    /// </summary>
    public void InitViewByDungeon2(int[] rewardIds, double[] rewardCounts, bool isSweep = false)
    {
        showVictoryItemByBattleType(BattleType.Dungeon2);

        uiUIDungeonVictoryItem2.InitView(BaseRewardItem.CreateByRewardIds(rewardIds, rewardCounts), isSweep);
    }

    public void InitViewByWorldBoss(BaseRewardItem[] rewardItems, bool isNewRecord, double score, int rank, int turn)
    {
        showVictoryItemByBattleType(BattleType.WorldBoss);

        uiUIWorldBossVictoryItem.InitView(rewardItems, isNewRecord, score, rank, turn);
    }

    /// <summary>
    /// For Dungeon1, Dungeon2 or WorldBoss, exactly one panel is turned on; any other battle type
    /// hides all three.
    /// </summary>
    private void showVictoryItemByBattleType(BattleType battleType)
    {
        uiUIDungeonVictoryItem1.SetActivatedState(battleType == BattleType.Dungeon1);
        uiUIDungeonVictoryItem2.SetActivatedState(battleType == BattleType.Dungeon2);
        uiUIWorldBossVictoryItem.SetActivatedState(battleType == BattleType.WorldBoss);
    }
}
