/*
 * Lists two int arrays for one stage id, the common pool and the super pool, each parsed from its
 * own column.
 */
using Dortario.Framework;

public class Data_SupervisorDrawlPool
{
	public int StageId;
	public int[] CommonPool;
	public int[] SuperPool;
	

	public Data_SupervisorDrawlPool(string[] dataStrs)
	{
		StageId = ConfigConvertExtend.ParseInt(dataStrs[0]);
		CommonPool = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
		SuperPool = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
	}
}
