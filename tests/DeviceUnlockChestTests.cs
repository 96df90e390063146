using System.Linq;
using Dortario.Framework;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The device unlock chest (system 61): an unbuilt device shows its chest, and its first build opens the chest
/// and grants it once, on terrain 1 (a blueprint chest) and in the activity terrain 101 (an operation box).</summary>
[Collection("EngineLoop")]
public class DeviceUnlockChestTests
{
    public DeviceUnlockChestTests(StartedGame game) => Assert.True(game.Started);

    // The first build as the player makes it: the chest over the device, the build button, the chest's window, one open.
    static void TheFirstBuildOpensTheChestAndGrantsItOnce(Device device, int rewardProp)
    {
        var bag = GameEntity.BackpackCtrl;
        int chest = DeviceCfgHelper.GetDeviceCfg(device.Id).RewardId;
        Assert.Equal(0, device.Lvl);
        Assert.True(device.ChestSpriteRenderer.gameObject.activeSelf);
        double before = bag.GetPropsCount(rewardProp), chests = bag.GetPropsCount(chest);
        bag.AddProps(PropsIdEnum.Coin, device.Cost);
        StartedGame.Tap(TerrainJobsTests.TapDevice(device, "CanvasGroup/UnlockPop/UnlockPopRect/Build"));

        // The chest leaves the device for its window and waits in the bag; the tap opens it: the chest spent, its rewards granted.
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIOpenChestWindow>(), 3));
        Assert.False(device.ChestSpriteRenderer.gameObject.activeSelf);
        Assert.Equal(chests + 1, bag.GetPropsCount(chest));
        var win = GameEntity.UICtrl.GetOpenWindow<UIOpenChestWindow>().transform;
        Assert.True(GameStart.RunUntil(() => win.Find("Node").gameObject.activeSelf, 3));
        StartedGame.Tap(win.Find("Node/BtnOpen").gameObject);
        Assert.True(GameStart.RunUntil(() => win.Find("Node/BtnClose").gameObject.activeSelf, 2));
        Assert.Equal(chests, bag.GetPropsCount(chest));
        double granted = bag.GetPropsCount(rewardProp);
        Assert.True(granted > before);

        // A second tap on the open chest, then the close (its rewards fly to the bar): nothing more.
        StartedGame.Tap(win.Find("Node/BtnOpen").gameObject);
        StartedGame.Tap(win.Find("Node/BtnClose").gameObject);
        Assert.True(GameStart.RunUntil(() => !GameEntity.UICtrl.HasOpen<UIOpenChestWindow>(), 2));
        StartedGame.Wait(1.5f);
        Assert.Equal(granted, bag.GetPropsCount(rewardProp));

        // The box the build dropped puts the device up, with no chest over it.
        Object.FindObjectsOfType<ClickableBox>().Single(b => b.m_Data == device).OnClick();
        Assert.Equal(1, device.Lvl);
        Assert.False(device.ChestSpriteRenderer.gameObject.activeSelf);
    }

    [Fact]
    public void AnUnbuiltDevicesChestOpensWithItsFirstBuildAndGrantsOnceOnTerrain1AndInTheActivityTerrain()
    {
        if (GameEntity.Story.IsPlayingStory) GameEntity.Story.EndStory(1);
        // Terrain 1's sword bench and the fair's first device unbuilt, as a new save has them; each terrain reads its
        // saved levels when it is entered (the fair's only once it has been played).
        var terrains = GameEntity.DataCtrl.TerrainData;
        int bench = terrains.GetDeviceLvlById(1, 1), fair = terrains.IsTerrainUnlock(101) ? terrains.GetDeviceLvlById(101, 1001) : 0;
        terrains.UpgradeDeviceLvl(1, 1, -bench);
        if (fair > 0) terrains.UpgradeDeviceLvl(101, 1001, -fair);
        try
        {
            // The fair's device: its chest is an operation box, whose rewards hold the fair's upgrade prop.
            StartedGame.InTheActivityTerrain(() =>
            {
                // The box also pays a minute of coin income (prop 101): it grants the coins that minute earns, and on the
                // close the coins fly to the coin bar as that many icons (ten at most), not as one icon for the minute.
                var box = GamePropCfgHelper.GetOperationBoxCfgByPropId(DeviceCfgHelper.GetDeviceCfg(1001).RewardId);
                var (coinProps, coinNums) = (box.CoinPropIds, box.CoinNums);
                box.CoinPropIds = new[] { 101 };
                box.CoinNums = new[] { 1 };
                int coinIcons = 0, coinIconsDue = -1;
                void Fly(BaseEventArgs a)
                {
                    if (a is not EventArgsTwo<int, bool> { param1: (int)PropsIdEnum.Coin, param2: true }) return;
                    var coinBar = GameEntity.FlyAnim.GetAnimTarget((int)PropsIdEnum.Coin);
                    coinIconsDue = (int)System.Math.Min(10, System.Math.Ceiling(BasePropDetail.Create(101, 1).AwardPropCount));
                    foreach (var p in Object.FindObjectsOfType<AssetKits.ParticleImage.ParticleImage>().Where(p => p.isPlaying && p.attractorTarget == coinBar))
                        p.onParticleFinish.AddListener(() => coinIcons++);
                }
                GameEntity.EventCtrl.AddListener("ImgFly_PropFly", Fly);
                try
                {
                    TheFirstBuildOpensTheChestAndGrantsItOnce(GameEntity.Device.GetDeviceById(1001), ActivityTerrainCfgHelper.GetUpgradePropId(101));
                    StartedGame.Wait(0.5f);
                    Assert.NotEqual(1, coinIconsDue);
                    Assert.Equal(coinIconsDue, coinIcons);
                }
                finally
                {
                    GameEntity.EventCtrl.RemoveListener("ImgFly_PropFly", Fly);
                    (box.CoinPropIds, box.CoinNums) = (coinProps, coinNums);
                }
                terrains.UpgradeDeviceLvl(101, 1001, fair - 1);
            });
            // Back on terrain 1: the bench's chest is a blueprint chest, whose rewards hold gear material.
            TheFirstBuildOpensTheChestAndGrantsItOnce(GameEntity.Device.GetDeviceById(1), (int)PropsIdEnum.GearMaterial1);
        }
        finally
        {
            // The bench's level back as it was, read as the terrain is entered.
            terrains.UpgradeDeviceLvl(1, 1, bench - terrains.GetDeviceLvlById(1, 1));
            StartedGame.BackToTheMainTerrain();
        }
    }
}
