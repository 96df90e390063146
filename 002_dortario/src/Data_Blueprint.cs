/*
 * Blueprint config row parsed from a string array in fixed column order: ID, blueprint type, then
 * equipment quality.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Blueprint
{
    public int ID;
    public BlueprintType PrintType;
    public EquipQuality Quality;

    public Data_Blueprint(String[] dataStrs)
    {
        int index = 0;
        ID = dataStrs[index++].ParseInt();
        PrintType = dataStrs[index++].ParseEnum<BlueprintType>();
        Quality = dataStrs[index++].ParseEnum<EquipQuality>();
    }
}
