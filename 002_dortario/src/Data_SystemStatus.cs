/*
 * Builds one system's row from ten positional columns. It holds name and description strings, an
 * AutoEventCheck flag, a config string, four int parameter arrays and a final flag.
 */
using Dortario.Framework;

/// <summary>
/// Unlock status row for a system id from the Dortario.PB enum.
/// </summary>
public class Data_SystemStatus
{
	public Dortario.PB.SystemIDEnum ID;
	public string SystemName;
	public string SystemDes;
	public bool AutoEventCheck;
	public string SystemCfgString;
	/// <summary>
	/// Param0 to Param3 are four separate int array columns (5 to 8), each parsed on its own, so
	/// any of them can differ in length.
	/// </summary>
	public int[] Param0;
	public int[] Param1;
	public int[] Param2;
	public int[] Param3;
	public bool IsOnlyUnlockInActTern;
	

	public Data_SystemStatus(string[] dataStrs)
	{
		// The id column parses into a Dortario.PB enum.
		ID = ConfigConvertExtend.ParseEnum<Dortario.PB.SystemIDEnum>(dataStrs[0]);
		SystemName = ConfigConvertExtend.ParseString(dataStrs[1]);
		SystemDes = ConfigConvertExtend.ParseString(dataStrs[2]);
		AutoEventCheck = ConfigConvertExtend.ParseBool(dataStrs[3]);
		SystemCfgString = ConfigConvertExtend.ParseString(dataStrs[4]);
		Param0 = ConfigConvertExtend.ParseIntArray(dataStrs[5]);
		Param1 = ConfigConvertExtend.ParseIntArray(dataStrs[6]);
		Param2 = ConfigConvertExtend.ParseIntArray(dataStrs[7]);
		Param3 = ConfigConvertExtend.ParseIntArray(dataStrs[8]);
		IsOnlyUnlockInActTern = ConfigConvertExtend.ParseBool(dataStrs[9]);
	}
}
