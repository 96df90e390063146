/*
 * Adds a chest's prop ID, double prop count and icon path, from columns 1 to 3, to the
 * StoreProductCfg fields set by the base constructor.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreChest : StoreProductCfg
{

    public int PropId;

    public double PropCount;

    public string IconPath;


    public Data_StoreChest(string[] dataStrs) : base(dataStrs)
    {
        PropId = ConfigConvertExtend.ParseInt(dataStrs[1]);

        PropCount = ConfigConvertExtend.ParseDouble(dataStrs[2]);

        IconPath = ConfigConvertExtend.ParseString(dataStrs[3]);

    }
}
