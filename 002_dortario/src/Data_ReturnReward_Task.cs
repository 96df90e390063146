/*
 * Extends the Data_Task row with four more columns; base(dataStrs) runs first on the same array,
 * and then this class reads indices 8 to 11.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class Data_ReturnReward_Task : Data_Task
{
    public int RewardPoints;
    /// <summary>
    /// 是否可跳转（true UI正常处理，false 无跳转响应）
    /// </summary>
    public bool CanJump;
    /// <summary>
    /// 是否开启领取
    /// </summary>
    public bool IsOpenReceiveTask;
    /// <summary>
    /// 所属天数
    /// </summary>
    public int BelongDay;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_ReturnReward_Task(string[] dataStrs) : base(dataStrs)
    {
        this.RewardPoints = ConfigConvertExtend.ParseInt(dataStrs[8]);
        // Both flags go through ParseBool, so they follow that method's rules for the cell text.
        this.CanJump = ConfigConvertExtend.ParseBool(dataStrs[9]);
        this.IsOpenReceiveTask = ConfigConvertExtend.ParseBool(dataStrs[10]);
        this.BelongDay = ConfigConvertExtend.ParseInt(dataStrs[11]);
    }
}
