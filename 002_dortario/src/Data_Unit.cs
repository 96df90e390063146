/*
 * Maps a count of digit groups to the unit suffix string read from the second column.
 */
using Dortario.Framework;

public class Data_Unit
{
	public int DigitGroupCount;
	public string Unit;

	public Data_Unit(string[] dataStrs)
	{
		DigitGroupCount = dataStrs[0].ParseInt();
		Unit = dataStrs[1].ParseString();
	}
}
