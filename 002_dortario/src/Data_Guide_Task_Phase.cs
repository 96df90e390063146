/*
 * Holds one guide task group's phase setup from an eleven-column row. Per-phase data is kept as
 * separate arrays: titles, progress values, reward IDs, reward amounts and bubble icon paths.
 * These are followed by a single unlocked feature's icon, name, description and bound system, and
 * a list of included guide groups.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Guide_Task_Phase
{
    public Int32 TaskGroupID;
    public String[] DescTittle;
    public Int32[] PhaseProgressValues;
    public Int32[] PhaseRewardIDs;
    public Double[] PhaseRewardNums;
    public String[] PhaseBubbleIconPaths;
    public String UnlockFeatureIconPath;
    public String UnlockFeatureName;
    public String UnlockFeatureDesc;
    public SystemIDEnum BindedSystem;
    public Int32[] IncludedGuideGroups;

    /// <summary>
    /// Each array comes from its own column and is parsed independently, with no length comparison.
    /// Reward IDs are integers while reward amounts are doubles.
    /// </summary>
    public Data_Guide_Task_Phase(string[] dataStrs)
    {
        TaskGroupID = ConfigConvertExtend.ParseInt(dataStrs[0]); //任务组ID;
        DescTittle = ConfigConvertExtend.ParseStringArray(dataStrs[1]); //阶段1的标题描述;
        PhaseProgressValues = ConfigConvertExtend.ParseIntArray(dataStrs[2]); //格式:整数;
        PhaseRewardIDs = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        PhaseRewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[4]); //格式:小数;
        PhaseBubbleIconPaths = ConfigConvertExtend.ParseStringArray(dataStrs[5]);
        UnlockFeatureIconPath = ConfigConvertExtend.ParseString(dataStrs[6]); //格式: DataStruct_Guide_Task_Phase;
        UnlockFeatureName = ConfigConvertExtend.ParseString(dataStrs[7]);
        UnlockFeatureDesc = ConfigConvertExtend.ParseString(dataStrs[8]); //格式: DataStruct_Guide_Task_Phase;
        BindedSystem = ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[9]); //关联解锁的功能系统;
        IncludedGuideGroups = ConfigConvertExtend.ParseIntArray(dataStrs[10]);
    }
}
