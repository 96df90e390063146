/*
 * Adds a Rank column, read at index 8 after the Data_Task constructor runs on the same row.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Shop_Rank_Task : Data_Task
{
    public int Rank;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Shop_Rank_Task(string[] dataStrs) : base(dataStrs)
    {
        this.Rank = ConfigConvertExtend.ParseInt(dataStrs[8]);
    }
}
