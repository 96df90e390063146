/*
 * One row of robot growth rates keyed by X, with a double rate for each of three types.
 */
using Dortario.Framework;

public class Data_WeeklyRank_Robot_GrowRate
{
    public int X;
    public double GrowRate_Type1;
    public double GrowRate_Type2;
    public double GrowRate_Type3;

    public Data_WeeklyRank_Robot_GrowRate(string[] dataStrs)
    {
        X = dataStrs[0].ParseInt();
        GrowRate_Type1 = dataStrs[1].ParseDouble();
        GrowRate_Type2 = dataStrs[2].ParseDouble();
        GrowRate_Type3 = dataStrs[3].ParseDouble();
    }
}
