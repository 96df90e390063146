/*
 * Holds one two-column row mapping a main tab enum value to a SystemIDEnum value.
 */
using Dortario.Framework;
using Dortario.PB;

public class Data_MainTab
{
	public MainTabEnum Tab;
	public SystemIDEnum System;

	public Data_MainTab(string[] dataStrs)
	{
		Tab = ConfigConvertExtend.ParseEnum<MainTabEnum>(dataStrs[0]);
		System = ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[1]);
	}

}
