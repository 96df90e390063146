using System.Linq;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The terrain's statue and Christmas tree, the first guide after the story, and the rating prompt, as the player's taps reach the game's code.</summary>
[Collection("EngineLoop")]
public class TerrainDecorAndGuideTests : System.IDisposable
{
    public TerrainDecorAndGuideTests(StartedGame game) => Assert.True(game.Started);

    public void Dispose()
    {
        GameEntity.UICtrl.CloseAllWindow();
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        StartedGame.Wait(0.5f);
    }

    static void Press(Transform button) => button.GetComponent<ButtonPress>().OnPointerClick(new PointerEventData(EventSystem.current));
    // The bubble that follows its object now (a pooled one from an earlier terrain waits inactive).
    static Transform Tip(string path)
    {
        var tip = GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Tip);
        var name = path.Split('/')[0];
        var root = Enumerable.Range(0, tip.childCount).Select(tip.GetChild).FirstOrDefault(t => t.name == name && t.gameObject.activeSelf);
        return root == null || path == name ? root : root.Find(path.Substring(name.Length + 1));
    }

    [Fact]
    public void B11_TheOwnedStatueAccruesDiamondsAndItsBubbleTapClaimsThem()
    {
        // The statue stands at the terrain's statue point (as while Hallowmas runs); its prize, the pumpkin lamp, unlocks it.
        if (Tip("StatueIncomeBubble(Clone)") == null) GameEntity.Terrain.CreateStatueInTerrain().Coroutine();
        Assert.True(GameStart.RunUntil(() => Tip("StatueIncomeBubble(Clone)") != null, 3));
        if (!GameEntity.Statue.IsUnlockStatue()) GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Statue_PumpkinLamp, 1);
        var bubble = Tip("StatueIncomeBubble(Clone)/tranBubble");
        var statue = GameEntity.DataCtrl.Statue;
        if (statue.CanGetDiamondCount > 0) Press(bubble.Find("btnBubble"));
        StartedGame.Wait(1.5f);
        Assert.Equal(0, statue.CanGetDiamondCount);
        // Nothing to claim: the bubble hides, so there is no empty tap.
        Assert.False(bubble.gameObject.activeSelf);

        // Data_Statue: 5 diamonds every 0.1 minutes.
        Assert.True(GameStart.RunUntil(() => statue.CanGetDiamondCount == 5, 7));
        Assert.True(bubble.gameObject.activeSelf);
        Assert.Equal("x5", bubble.Find("btnBubble/txtCount").GetComponent<UnityEngine.UI.Text>().text);
        double diamonds = GameStart.Diamonds();
        Press(bubble.Find("btnBubble"));
        // The diamonds fly to the counter and land there.
        Assert.True(GameStart.RunUntil(() => GameStart.Diamonds() == diamonds + 5, 3));
        Assert.Equal(0, statue.CanGetDiamondCount);
        Assert.False(bubble.gameObject.activeSelf);
    }

    [Fact]
    public void B12_TheTreeBubbleGrantsItsRewardOnceADay()
    {
        // The decoration (the Christmas lottery's prize) puts the tree at the terrain's decoration point.
        if (!GameEntity.Decoration.IsUnlockChristmasTree()) GameEntity.BackpackCtrl.AddProps(PropsIdEnum.ChristmasTreeDecoration, 1);
        else if (Tip("ChristmasTreeBubble(Clone)") == null) GameEntity.Terrain.CreateDecorationInTerrain().Coroutine();
        Assert.True(GameStart.RunUntil(() => Tip("ChristmasTreeBubble(Clone)") != null, 3));
        var bubble = Tip("ChristmasTreeBubble(Clone)/tranBubble");
        for (int day = 0; day < 2; day++)
        {
            // A new day (as the game's day check raises it) offers the reward again.
            if (GameEntity.DataCtrl.Decoration.IsGetChristmasTreeReward || day == 1)
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_Time_Day_Change);
            Assert.True(bubble.gameObject.activeSelf);
            double diamonds = GameStart.Diamonds(), coins = GameStart.Coins();
            Press(bubble.Find("btnBubble"));
            // Data_Christmas_Const: 5 diamonds or 100 coins by weight, shown in the reward window.
            Assert.True(GameStart.RunUntil(() => GameStart.Diamonds() == diamonds + 5 || GameStart.Coins() == coins + 100, 3));
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UICommonRewardWindow>(), 2));
            GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
            // Claimed today: the bubble is gone until the next day.
            Assert.True(GameEntity.DataCtrl.Decoration.IsGetChristmasTreeReward);
            Assert.False(bubble.gameObject.activeSelf);
        }
    }

    // The story of terrain 1 plays in its window; its skip button (after 2 s) ends it.
    static void PlayAndSkipTheStory()
    {
        if (!GameEntity.UICtrl.HasOpen<UIStoryWindow>()) GameEntity.Story.PlayStory(1);
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UIStoryWindow>()?.transform.Find("BtnJump").gameObject.activeSelf == true, 4));
        Press(GameEntity.UICtrl.GetOpenWindow<UIStoryWindow>().transform.Find("BtnJump"));
        Assert.True(GameStart.RunUntil(() => !GameEntity.UICtrl.HasOpen<UIStoryWindow>(), 2));
    }

    [Fact]
    public void C2_AfterTheStoryTheFirstGuideMasksAndPointsAtTheDeviceStepsOnWithTheTapAndCanBeSkipped()
    {
        var guide = GameEntity.GuideCtrl;
        if (guide.CurrentGuideID == "1_2") GameEntity.UICtrl.CloseWindow<UIUpgradeWindow>();
        Assert.True(GameStart.RunUntil(() => guide.CurrentGuideID != "1_2", 2));
        if (!guide.IsGuiding && GameEntity.DataCtrl.Guide.IsGroupComplete(1))
        {
            // An earlier test met the guide already: the player's guide data back to a new player's, as the start reads it.
            GameEntity.DataCtrl.Guide.RemoveGuideGroupData(1);
            guide.InitCtrl();
        }
        if (!guide.IsGuiding) PlayAndSkipTheStory();
        Assert.True(GameStart.RunUntil(() => guide.CurrentGuideID == "1_1" && GameEntity.UICtrl.HasOpen<UIGuideWindow>(), 3));
        StartedGame.Wait(1);
        var win = GameEntity.UICtrl.GetOpenWindow<UIGuideWindow>().transform;
        // Step 1: the mask darkens the screen, its hole and the finger point at device 1.
        Assert.True(win.Find("dark/finger").gameObject.activeSelf);
        Assert.True(win.Find("dark/hollow").gameObject.activeSelf);
        Assert.True(win.Find("dark").GetComponent<UnityEngine.UI.Image>().color.a > 0);

        // The tap on the device opens its window: step 2 points at the build button.
        GameEntity.Device.GetDeviceById(1).OnClick();
        Assert.True(GameStart.RunUntil(() => guide.CurrentGuideID == "1_2", 3));
        Assert.True(guide.IsGuiding);

        // Five seconds without progress bring the skip button; it ends the step, the last of the group.
        Assert.True(GameStart.RunUntil(() => win.Find("jumpBtn").gameObject.activeSelf, 7));
        Press(win.Find("jumpBtn"));
        Assert.True(GameStart.RunUntil(() => !guide.IsGuiding && !GameEntity.UICtrl.HasOpen<UIGuideWindow>(), 2));
        Assert.True(GameEntity.DataCtrl.Guide.IsGroupComplete(1));

        // A guide runs once: the story ending again starts nothing.
        GameEntity.UICtrl.CloseWindow<UIUpgradeWindow>();
        PlayAndSkipTheStory();
        StartedGame.Wait(0.5f);
        Assert.False(guide.IsGuiding);
    }

    [Fact]
    public void C4_TheRatingPromptOpensAfterABuildWithinItsCountAndCooldownAndFiveStarsGoToTheStore()
    {
        var player = GameEntity.DataCtrl.PlayerData;
        if (GameEntity.GuideCtrl.IsGuiding) GameEntity.GuideCtrl.JumpCurrentGuide(true);
        GameEntity.UICtrl.CloseAllWindow();
        // Data_Normal: at most 5 prompts, 3 s apart.
        StartedGame.Wait(3.2f);
        bool Shown() => GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIGoodReviewWindow>(), 1);
        int times = player.FiveStarUIShowTimes;
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnDeviceBuild);
        Assert.Equal(!player.IsGetFiveStar() && times < 5, Shown());
        if (player.IsGetFiveStar() || times + 1 >= 5) return;
        Assert.Equal(times + 1, player.FiveStarUIShowTimes);

        // Within the cool-down another build shows nothing.
        GameEntity.UICtrl.CloseWindow<UIGoodReviewWindow>();
        StartedGame.Wait(0.3f);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnDeviceBuild);
        Assert.False(Shown());
        Assert.Equal(times + 1, player.FiveStarUIShowTimes);

        // After it, the prompt again; five stars record the rating and call the store's review.
        StartedGame.Wait(3.2f);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnDeviceBuild);
        Assert.True(Shown());
        AndroidPlayer.Events.Clear();
        Press(GameEntity.UICtrl.GetOpenWindow<UIGoodReviewWindow>().transform.Find("#Bg/starNode/star5"));
        StartedGame.Wait(0.5f);
        Assert.True(player.IsGetFiveStar());
        Assert.Contains(AndroidPlayer.Events, e => e.StartsWith("showComment"));
        Assert.False(GameEntity.UICtrl.HasOpen<UIGoodReviewWindow>());
    }
}
