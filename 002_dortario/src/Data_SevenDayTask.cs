/*
 * Extends the Data_Task row with three more columns, read from indices 8 to 10 after
 * base(dataStrs) has run.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class Data_SevenDayTask : Data_Task
{
    public int RewardPoints;
    /// <summary>
    /// 是否可跳转（true UI正常处理，false 无跳转响应）
    /// </summary>
    public bool CanJump;
    /// <summary>
    /// Read from index 10 here, while the return reward task reads its BelongDay from index 11.
    /// </summary>
    public int BelongDay;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_SevenDayTask(string[] dataStrs) : base(dataStrs)
    {
        this.RewardPoints = ConfigConvertExtend.ParseInt(dataStrs[8]);
        this.CanJump = ConfigConvertExtend.ParseBool(dataStrs[9]);
        this.BelongDay = ConfigConvertExtend.ParseInt(dataStrs[10]);
    }
}
