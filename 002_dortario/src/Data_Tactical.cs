/*
 * Defines one tactical by id: a name, an icon path, an EquipQuality from the Dortario.PB enum, and
 * three ints for draw threshold, initial weight and weight increment.
 */
using Dortario.Framework;

public class Data_Tactical
{
	public int TacticalId;
	public string Name;
	public string IconPath;
	public Dortario.PB.EquipQuality Quality;
	public int DrawThreshold;
	public int InitialWeight;
	public int WeightIncrement;
	

	public Data_Tactical(string[] dataStrs)
	{
		TacticalId = ConfigConvertExtend.ParseInt(dataStrs[0]);
		Name = ConfigConvertExtend.ParseString(dataStrs[1]);
		IconPath = ConfigConvertExtend.ParseString(dataStrs[2]);
		Quality = ConfigConvertExtend.ParseEnum<Dortario.PB.EquipQuality>(dataStrs[3]);
		DrawThreshold = ConfigConvertExtend.ParseInt(dataStrs[4]);
		// InitialWeight and WeightIncrement are separate columns; this class only stores them and
		// computes no weight.
		InitialWeight = ConfigConvertExtend.ParseInt(dataStrs[5]);
		WeightIncrement = ConfigConvertExtend.ParseInt(dataStrs[6]);
	}
}
