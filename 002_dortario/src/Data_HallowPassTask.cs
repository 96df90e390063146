/*
 * Extends the shared task row with an experience amount from column 8, read after the base
 * constructor runs.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_HallowPassTask : Data_Task
{
	public Int32 AddExp;

	public Data_HallowPassTask(string[] dataStrs) : base(dataStrs)
	{
		AddExp = ConfigConvertExtend.ParseInt(dataStrs[8]);
	}

}
