using Xunit;

public partial class StoreAndSupervisorTests
{
    [Fact]
    public void SupervisorsLaterLevelAsksTheSeniorPropShortOfItThePiecePackIsUnpaidWithBothOneLevelUpSpendsBoth()
    {
        var data = GameEntity.DataCtrl.Supervisor;
        var bag = GameEntity.BackpackCtrl;
        double common = bag.GetPropsCount(15), senior = bag.GetPropsCount(16), pieces = bag.GetPropsCount(1903);
        bool packOn = data.IsPiecePropPackEntryAvailable();
        int packPiece = data.GetPiecePropPackPieceId();
        try
        {
            // Supervisor 3 (at no device) to level 2 and star 2, where the level-up asks for the senior prop too.
            if (!data.HasSupervisor(3)) bag.AddProps(1903, 1);
            bag.AddProps(15, 5);
            bag.AddProps(1903, 5);
            GameEntity.Supervisor.LevelUpSupervisor(3);
            GameEntity.Supervisor.StarUpSupervisor(3);
            Assert.Equal(2, data.GetNowLevelById(3));
            Assert.Equal(2, data.GetNowStarById(3));

            // Short of it, with no piece pack on offer: this supervisor's piece pack, which is cash and answers unpaid.
            data.ResetPiecePropPackEntry();
            bag.SetProp(15, 25);
            bag.SetProp(16, 0);
            var win = Open<UISupervisorLevelUpWindow>(w => w.RefreshWindow(3));
            Click(win, "#BG/LevelUpBtn");
            Assert.Equal(2, data.GetNowLevelById(3));
            var pack = GameEntity.UICtrl.GetOpenWindow<UISupervisorPiecePackWindow>();
            Assert.True(pack.IsOpening);
            Assert.Equal(1903, data.GetPiecePropPackPieceId());
            Click(pack, "#Main/BuyBtn");
            StartedGame.Wait(1.5f);
            Assert.Equal(25, bag.GetPropsCount(15));
            Assert.Equal(0, bag.GetPropsCount(16));
            GameEntity.UICtrl.CloseWindow(pack);

            // With both: one level-up spends 10 common and 1 senior, once.
            bag.SetProp(16, 3);
            Click(win, "#BG/LevelUpBtn");
            Assert.Equal(3, data.GetNowLevelById(3));
            Assert.Equal(15, bag.GetPropsCount(15));
            Assert.Equal(2, bag.GetPropsCount(16));
            GameEntity.UICtrl.CloseWindow(win);
        }
        finally
        {
            bag.SetProp(15, common);
            bag.SetProp(16, senior);
            bag.SetProp(1903, pieces);
            if (!packOn) data.ResetPiecePropPackEntry();
            data.SetPiecePropPackPiecePropId(packPiece);
        }
    }
}
