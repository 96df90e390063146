using Dortario;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// A statue that produces diamonds over time, up to a cap.
/// </summary>
public class Data_Statue
{
    /// <summary>
    /// ID
    /// </summary>
	public int ID;	

    /// <summary>
    /// 雕像名称
    /// </summary>
	public string StatueName;	

    /// <summary>
    /// 角色ICON
    /// </summary>
	public string IconPath;	

    /// <summary>
    /// Spine资源路径
    /// </summary>
	public string SpinePath;	

    /// <summary>
    /// 雕象描述
    /// </summary>
	public string Desc;	

    /// <summary>
    /// 挂机时钻石收益 每分钟
    /// </summary>
	public int DiamondIncome;	

    /// <summary>
    /// 更新钻石时间
    /// </summary>
	public float OutputInterval;	

    /// <summary>
    /// 掉落收益上限(钻石) 钻石积累到上限 则停止获取收益
    /// </summary>
	public int DiamondSaveUpperLimit;	

    /// <summary>
    /// 离线收入比例
    /// </summary>
	public float OfflineRatio;	

	/// <summary>
	/// Needs nine columns in this order.
	/// </summary>
	public Data_Statue(string[] dataStrs)
    {
        ID = ConfigConvertExtend.ParseInt(dataStrs[0]);

        StatueName = ConfigConvertExtend.ParseString(dataStrs[1]);

        IconPath = ConfigConvertExtend.ParseString(dataStrs[2]);

        SpinePath = ConfigConvertExtend.ParseString(dataStrs[3]);

        Desc = ConfigConvertExtend.ParseString(dataStrs[4]);

        // Diamonds earned per minute while idle.
        DiamondIncome = ConfigConvertExtend.ParseInt(dataStrs[5]);

        // Time between diamond updates, read as a float.
        OutputInterval = ConfigConvertExtend.ParseFloat(dataStrs[6]);

        // Once stored diamonds reach this cap, income stops until they are collected.
        DiamondSaveUpperLimit = ConfigConvertExtend.ParseInt(dataStrs[7]);

        // Multiplier on income earned while offline. For example, 0.5 at 10 per minute over 60
        // minutes gives 300.
        OfflineRatio = ConfigConvertExtend.ParseFloat(dataStrs[8]);
    }
}
