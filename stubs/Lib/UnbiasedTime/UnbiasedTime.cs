// Stand-in for UnbiasedTime (plug-in): the time the game trusts, here the machine's clock.
using System;

public class UnbiasedTime
{
    public static UnbiasedTime Ins { get; } = new UnbiasedTime();

    public DateTime Now() => DateTime.Now;

    /// <summary>The machine's clock is the reference itself, so there is no offset to refresh.</summary>
    public void UpdateTimeOffset() { }
}
