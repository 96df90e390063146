/*
 * Adds a prop id and count, read from indices 1 and 2, after the StoreProductCfg constructor has
 * run on the same row.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class Data_SavingPot : StoreProductCfg
{
    public int PropId;
    public int PropCount;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_SavingPot(string[] dataStrs) : base(dataStrs)
    {
        this.PropId = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.PropCount = ConfigConvertExtend.ParseInt(dataStrs[2]);
    }
}
