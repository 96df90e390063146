/*
 * Store sub-page entry read from a four-column row. It holds its StoreSubPageEnum key, the terrain
 * IDs where it is hidden, the system-open enum and a display name.
 */
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class Data_StoreSubPage
{
    public StoreSubPageEnum Id;

    public int[] HideInTerrialIds;

    public SystemIDEnum systemOpenID;

    public string Name;

    public Data_StoreSubPage(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseEnum<StoreSubPageEnum>(dataStrs[0]);

        HideInTerrialIds = ConfigConvertExtend.ParseIntArray(dataStrs[1]);

        systemOpenID = ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[2]);

        Name = ConfigConvertExtend.ParseString(dataStrs[3]);

    }
}
