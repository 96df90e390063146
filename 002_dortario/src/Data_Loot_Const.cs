/*
 * Holds one looting constants row: an ID, an ad speed-up in whole seconds, and a
 * diamonds-per-second rate stored as Single.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 常数
/// </summary>
public class Data_Loot_Const
{
	public Int32 Id;
	public Int32 ADSpeedUpSeconds;
	public Single DiamondCostPerSecondWhenUpgrade;

	public Data_Loot_Const(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
		ADSpeedUpSeconds = ConfigConvertExtend.ParseInt(dataStrs[1]);//看广告下注加速;
		DiamondCostPerSecondWhenUpgrade = ConfigConvertExtend.ParseFloat(dataStrs[2]);//单位：钻石/秒，用于支付立即完成升级的费用;
	}

}
