/*
 * Extends the shared Data_Task row with the pass experience AddExp.
 */
using Dortario.Framework;

public class Data_ThanksgivingPassTask : Data_Task
{
	public int AddExp;

	/// <summary>
	/// base(dataStrs) parses the shared task columns first; AddExp then comes from column 8.
	/// </summary>
	public Data_ThanksgivingPassTask(string[] dataStrs) : base(dataStrs)
	{
		AddExp = dataStrs[8].ParseInt();
	}
}
