using Dortario.Framework;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void ConfigColorTextKeepsAlphaBothWays()
    {
        var c = "FF000080".ParseColor();
        Assert.Equal(1f, c.r);
        Assert.Equal(128 / 255f, c.a, 3);
        Assert.Equal("FF000080", c.CfgToString());
        // Six digits are opaque.
        Assert.Equal(1f, "00FF00".ParseColor().a);
        // A Color32 reads back with its alpha.
        Assert.Equal((byte)128, new Color32(255, 0, 0, 128).CfgToString().ParseColor32().a);
    }
}
