/*
 * Holds one check type row: the enum from column 0 and the parameter count from column 1.
 */
using Dortario.Framework;

public class Data_ActBundle_CheckType
{
    public ActBundleCheckType CheckType;
    public int ParamCount;

    public Data_ActBundle_CheckType(string[] dataStrs)
    {
        this.CheckType = ConfigConvertExtend.ParseEnum<ActBundleCheckType>(dataStrs[0]);
        this.ParamCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
    }
}
