/// <summary>Timer keys shared between classes.</summary>
public static class TimerKeys
{
    public const string TK_AUTONEWBUILDGEAR = BlueprintCtrl.TK_AUTONEWBUILDGEAR;
}
