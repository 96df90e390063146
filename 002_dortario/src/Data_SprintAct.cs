/*
 * Turns one row of sprint-activity configuration into a record. It holds the name, description and
 * banner texts, the activity and system-open enums, the score currency and how much score each
 * action gives, and the labels of four score-store tabs. The constructor maps columns 0 through 17
 * one-to-one onto the fields in declaration order. Adding or moving a column therefore means
 * shifting every later index here.
 */
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class Data_SprintAct
{
    /// <summary>
    /// 序号
    /// </summary>
	public int Id;	

    /// <summary>
    /// 活动名字
    /// </summary>
	public string Name;	

    /// <summary>
    /// 活动描述
    /// </summary>
	public string Desc;	

    /// <summary>
    /// This field has the same name as its enum type and is parsed from column 3 with
    /// ParseEnum&lt;ActivityIdEnum&gt;.
    /// </summary>
    public ActivityIdEnum ActivityIdEnum;

    /// <summary>
    /// 小Banner界面弹出聊天描述
    /// </summary>
    public string SamllBanner;	

    /// <summary>
    /// 大Banner界面弹出聊天描述
    /// </summary>
	public string BigBanner;	

    /// <summary>
    /// 展示排行榜最低人数要求
    /// </summary>
	public int ShowRankMinNum;	

    /// <summary>
    /// 添加的积分货币ID
    /// </summary>
	public int PropId;	

    /// <summary>
    /// 活动达到高级通行证水平后,消耗物品增加的积分
    /// </summary>
	public int StarUpGetNum;	

    /// <summary>
    /// 活动达到高级通行证水平后,进行钻石消耗时增加的积分
    /// </summary>
	public int CostDimaondGetNum;	

    /// <summary>
    /// 活动达到高级通行证水平后,进行广告观看时增加的积分
    /// </summary>
	public int WatchADGetNum;	

    /// <summary>
    /// 服务顾客奖励
    /// </summary>
	public int[] ServeCustomerGetNum;

    /// <summary>
    /// 活动主界面入口item图标
    /// </summary>
    public string EntranceItemIconPath;

    /// <summary>
    /// 积分商店分类界面名称
    /// </summary>
	public string StoreTab1Name;	

	/// <summary>
	/// The second, third and fourth store tab labels follow StoreTab1Name in columns 14 to 16.
	/// </summary>
	public string StoreTab2Name;	

	public string StoreTab3Name;	

	public string StoreTab4Name;	

    //对应系统开启枚举ID
    public SystemIDEnum systemOpenID;

    public Data_SprintAct(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);

        Name = ConfigConvertExtend.ParseString(dataStrs[1]);

        Desc = ConfigConvertExtend.ParseString(dataStrs[2]);

        this.ActivityIdEnum = ConfigConvertExtend.ParseEnum<ActivityIdEnum>(dataStrs[3]);

        SamllBanner = ConfigConvertExtend.ParseString(dataStrs[4]);

        BigBanner = ConfigConvertExtend.ParseString(dataStrs[5]);

        ShowRankMinNum = ConfigConvertExtend.ParseInt(dataStrs[6]);

        PropId = ConfigConvertExtend.ParseInt(dataStrs[7]);

        StarUpGetNum = ConfigConvertExtend.ParseInt(dataStrs[8]);

        CostDimaondGetNum = ConfigConvertExtend.ParseInt(dataStrs[9]);

        WatchADGetNum = ConfigConvertExtend.ParseInt(dataStrs[10]);

        // Unlike the other score gains, this column is a list and is parsed as an int array.
        ServeCustomerGetNum = ConfigConvertExtend.ParseIntArray(dataStrs[11]);

        EntranceItemIconPath = ConfigConvertExtend.ParseString(dataStrs[12]);

        StoreTab1Name = ConfigConvertExtend.ParseString(dataStrs[13]);

        StoreTab2Name = ConfigConvertExtend.ParseString(dataStrs[14]);

        StoreTab3Name = ConfigConvertExtend.ParseString(dataStrs[15]);

        StoreTab4Name = ConfigConvertExtend.ParseString(dataStrs[16]);

        // This is the last column, index 17, so a row needs at least 18 entries or the indexing
        // throws.
        systemOpenID = ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[17]);
    }
}
