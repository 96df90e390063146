/*
 * Free store prop, on top of StoreProductCfg. The prop ID and double count come from columns 1 and
 * 2, and the recovery time in minutes from column 3.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreFreeProp : StoreProductCfg
{

    public int PropId;

    public double PropCount;

    /// <summary>
    /// 恢复时间
    /// </summary>
    public int RecoverMinute;


    public Data_StoreFreeProp(string[] dataStrs) : base(dataStrs)
    {
        PropId = ConfigConvertExtend.ParseInt(dataStrs[1]);

        PropCount = ConfigConvertExtend.ParseDouble(dataStrs[2]);

        RecoverMinute = ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
