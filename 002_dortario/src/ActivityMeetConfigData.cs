/// <summary>
/// Carries settings as public fields with no logic: two float range arrays, four integer values and
/// two float scales.
/// </summary>
public class ActivityMeetConfigData
{
    public float[] minRandomRange;
    public float[] maxRandomRange;
    public int registrationDuration;
    public int activityDuration;
    public int registrationCD;
    public float tuitionScale;
    public float incomeScale;
    public int limitBuildValue;
}
