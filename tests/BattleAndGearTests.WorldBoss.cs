using System.Reflection;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;
using UnityEngine;
using Xunit;

public partial class BattleAndGearTests
{
    [Fact]
    public void WorldBossBuffAdDoublesTheNextFightsHpAndAttackForAHigherScore()
    {
        var boss = GameEntity.WorldBoss;
        var data = GameEntity.DataCtrl.WorldBoss;
        OnTab(MainTabEnum.Terrain);
        for (int i = 0; i < 130 && boss.RankInfoData == null; i++) StartedGame.Wait(0.5f);
        int ticket = WorldBossCfgHelper.GetActivityTicketPropID(boss.ServerActivityId);
        double tickets = GameEntity.BackpackCtrl.GetPropsCount(ticket), score = data.Score, best = data.SingleHighestScore;
        Tap(Win<MainWindow>().transform.Find("Panel/LeftTop/ui#UIMainWorldBossItem/BtnEnter"));
        StartedGame.Wait(1);
        try
        {
            GameEntity.BackpackCtrl.SetProp(ticket, 2, true);
            // The same team: the offer closed fights unbuffed; its ad (x2, 6 s) closes it and doubles HP and attack.
            double plain = FightWorldBoss(false), buffed = FightWorldBoss(true);
            Assert.True(buffed > plain);
        }
        finally
        {
            GameEntity.BackpackCtrl.SetProp(ticket, tickets, true);
            data.Score = score;
            data.SingleHighestScore = best;
            GameEntity.EventCtrl.TriggerEvent("WorldBoss_Score_Change");
            CloseAll<UIWorldBossMainWindow>();
            GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        }
    }

    // A challenge whose buff offer is taken through its ad or closed; the score the fight adds.
    static double FightWorldBoss(bool ad)
    {
        double score = GameEntity.DataCtrl.WorldBoss.Score;
        Click(Win<UIWorldBossMainWindow>(), "#Bottom/BtnChallenge");
        StartedGame.Wait(1);
        Click(Win<UIWorldBossBuffWindow>(), ad ? "#Content/VideoButton#" : "#Content/CloseButton");
        for (int i = 0; i < 20 && GameEntity.UICtrl.HasOpen<UIWorldBossBuffWindow>(); i++) StartedGame.Wait(0.5f);
        Assert.False(GameEntity.UICtrl.HasOpen<UIWorldBossBuffWindow>());
        var world = ((System.Collections.IDictionary)typeof(BattleCtrl).GetField("_battleWorldMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameEntity.Battle))[BattleType.WorldBoss];
        var fighter = ((CombatUnit)typeof(WorldBossBattleWorld).GetField("combatUnit_player", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(world)).Info;
        Assert.Equal(ad ? 2 : 1, fighter.Atk / BattleCfgHelper.PlayerBattleInfo.Atk, 3);
        Assert.Equal(ad ? 2 : 1, fighter.Hp / BattleCfgHelper.PlayerBattleInfo.Hp, 3);
        Tap(GameObject.Find("BaseRoot/UICanvas/Main/UIBattleHPBarWindow/UIBattleBtnSpeedx2Item#/btn").transform);
        for (int i = 0; i < 120 && GameEntity.Battle.IsInBattle; i++) StartedGame.Wait(0.5f);
        StartedGame.Wait(0.5f);
        Click(Win<UIBattleVictoryWindow>(), "ui#UIWorldBossVictoryItem/btnSure");
        StartedGame.Wait(1);
        return GameEntity.DataCtrl.WorldBoss.Score - score;
    }
}
