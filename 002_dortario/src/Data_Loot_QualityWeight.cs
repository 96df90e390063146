using System;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// Extends the shared quality-weight row with a Rank from column 13, read after the base
/// constructor runs.
/// </summary>
public class Data_Loot_QualityWeight : Data_QualityWeight
{
	public Int32 Rank;

	public Data_Loot_QualityWeight(string[] dataStrs) : base(dataStrs)
	{
		Rank = ConfigConvertExtend.ParseInt(dataStrs[13]);
	}

}
