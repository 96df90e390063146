/*
 * Ties a CheckType to a parameter count and a LockTip string, read from columns 0 to 2.
 */
using Dortario.Framework;

public class Data_SystemDefine
{
	public CheckType CheckType;
	public int ParamCount;
	public string LockTip;
	

	public Data_SystemDefine(string[] dataStrs)
	{
		CheckType = ConfigConvertExtend.ParseEnum<CheckType>(dataStrs[0]);
		ParamCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
		LockTip = ConfigConvertExtend.ParseString(dataStrs[2]);
	}
}
