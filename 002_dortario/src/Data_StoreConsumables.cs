/*
 * Consumable store item with a single prop ID, its double count and an icon path. These are read
 * from columns 1 to 3 after the StoreProductCfg constructor.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreConsumables : StoreProductCfg
{

    public int PropId;

    public double PropCount;

    public string IconPath;


    public Data_StoreConsumables(string[] dataStrs) : base(dataStrs)
    {
        PropId = ConfigConvertExtend.ParseInt(dataStrs[1]);

        PropCount = ConfigConvertExtend.ParseDouble(dataStrs[2]);

        IconPath = ConfigConvertExtend.ParseString(dataStrs[3]);

    }
}
