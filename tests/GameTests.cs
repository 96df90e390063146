using Dortario.Framework;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void SaveEncodingScramblesEveryByteAndReadsBack()
    {
        var msg = new Timestamp { Seconds = 1700000000, Nanos = 5 };
        var plain = msg.ToByteArray();

        var saved = ProtobufSerializer.ToByteArray(msg, true);
        Assert.Equal(plain.Length, saved.Length);
        for (int i = 0; i < plain.Length; i++) Assert.Equal(plain[i] ^ 78, saved[i]);

        Assert.Equal(msg, ProtobufSerializer.ToMessage<Timestamp>(saved, true));
    }

    [Fact]
    public void ConfigColorTextKeepsAlphaBothWays()
    {
        var c = "FF000080".ParseColor();
        Assert.Equal(1f, c.r);
        Assert.Equal(128 / 255f, c.a, 3);
        Assert.Equal("FF000080", c.CfgToString());
        // Six digits are opaque.
        Assert.Equal(1f, "00FF00".ParseColor().a);
    }
}
