using System;
using System.Linq;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Zombie defence in activity terrain 104, on the started game. The activity terrain is
/// pointed at 104 for the test (the calendar's season keeps 101) and pointed back after.</summary>
[Collection("EngineLoop")]
public class ZombieDefenceTests
{
    public ZombieDefenceTests(StartedGame game) => Assert.True(game.Started);

    // A tap on the device, as DeviceCtrl hands it on; the upgrade window's node at path.
    static Transform TapDevice(Device device, string path)
    {
        device.OnClick();
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIUpgradeWindow>(), 5));
        StartedGame.Wait(0.1f);
        return GameEntity.UICtrl.GetOpenWindow<UIUpgradeWindow>().transform.Find(path);
    }

    static void Press(Transform button) => button.GetComponent<ButtonPress>().OnPointerClick(new PointerEventData(EventSystem.current));

    [Fact]
    public void ZombiesWalkTheTowerKillsThemForScoreAndTheBossFightIsLostThenWon()
    {
        var data = GameEntity.DataCtrl.ActivityTerrain;
        int season = data.CurTerrainId;
        GameEntity.DataCtrl.SystemStatus.AddSystemToUnlockSet(SystemIDEnum.ActivityTerrain);
        data.CurTerrainId = 104;
        try
        {
            GameEntity.GameSceneCtrl.EnterTerrain(104);
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIActMainWindow>(), 20));
            var td = GameEntity.ZombieTD;
            var tower = GameEntity.Device.Devices.Single(d => d.Id == 4001);
            if (tower.Lvl == 0)
            {
                if (GameStart.Coins() < tower.Cost) GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, tower.Cost);
                TapDevice(tower, "CanvasGroup/UnlockPop/UnlockPopRect/Build").GetComponent<Button>().onClick.Invoke();
                StartedGame.Wait(0.3f);
                Object.FindObjectsOfType<ClickableBox>().Single(b => b.m_Data == tower).OnClick();
                GameEntity.UICtrl.CloseWindow<UIUpgradeWindow>();
            }
            Assert.Equal(1, tower.Lvl);
            Assert.Equal(1, td.CurLevel);
            var level = ZombieTDCfgHelper.GetLevelCfg(1);
            var bossButton = GameEntity.UICtrl.GetOpenWindow<UIActMainWindow>().gameObject.GetComponentsInChildren<ButtonPress>().First(b => b.name == "btnChallenge").gameObject;

            // before enough kills the boss button is refused
            Assert.True(td.KillZombieCount < level.NeedKillZombieCount);
            StartedGame.Tap(bossButton);
            Assert.False(td.IsChallengingBoss);

            // a zombie spawns at the path's start and walks it
            Assert.True(GameStart.RunUntil(() => td.ZombieList.Count > 0, 10));
            var zombie = td.ZombieList[0];
            float x = zombie.transform.position.x;
            StartedGame.Wait(0.5f);
            Assert.True(zombie.transform.position.x > x);

            // the tower hits what walks into its range; each harvest tap reloads it; each kill adds the level's score
            double score = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore;
            int kills = td.KillZombieCount;
            var harvest = Object.FindObjectsOfType<Button>(true).First(b => b.name.Contains("Harvest") && b.gameObject.scene.IsValid());
            Assert.True(GameStart.RunUntil(() =>
            {
                if (harvest.gameObject.activeInHierarchy) StartedGame.Tap(harvest.gameObject);
                return td.KillZombieCount >= level.NeedKillZombieCount;
            }, 60));
            Assert.True(td.KillZombieCount > kills);
            Assert.Equal(score + (td.KillZombieCount - kills) * level.ZombieScore, GameEntity.DataCtrl.ActivityTerrain.MilestoneScore);

            // enough kills start the boss (auto on level 1); at profit 10 the 100-hp boss reaches the end: defeat
            Assert.True(GameStart.RunUntil(() => td.IsChallengingBoss, 5));
            Assert.True(GameStart.RunUntil(() =>
            {
                if (harvest.gameObject.activeInHierarchy) StartedGame.Tap(harvest.gameObject);
                return !td.IsChallengingBoss;
            }, 60));
            Assert.Equal(1, td.CurLevel);
            Assert.False(td.CanAutoChallengeBoss);

            // the tower upgraded to profit 100 can kill the boss; the boss button restarts the fight, it is won and the level goes up
            double diamonds = GameStart.Diamonds();
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, tower.Cost);
            Press(TapDevice(tower, "CanvasGroup/UpgradePop/UpgradePopRect/Upgrade"));
            GameEntity.UICtrl.CloseWindow<UIUpgradeWindow>();
            Assert.Equal(100, tower.Profit);
            StartedGame.Tap(bossButton);
            Assert.True(td.IsChallengingBoss);
            Assert.True(GameStart.RunUntil(() =>
            {
                if (harvest.gameObject.activeInHierarchy) StartedGame.Tap(harvest.gameObject);
                return td.CurLevel == 2;
            }, 60));
            Assert.False(td.IsChallengingBoss);
            Assert.Equal(0, td.KillZombieCount);
            Assert.Equal(diamonds + level.BossRewardCounts[0], GameStart.Diamonds());
        }
        finally
        {
            GameEntity.UICtrl.CloseAllWindow();
            GameEntity.GameSceneCtrl.BackToCurMainTerrain();
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<MainWindow>(), 20));
            data.CurTerrainId = season;
            GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        }
    }
}
