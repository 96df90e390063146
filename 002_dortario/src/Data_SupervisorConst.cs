/*
 * Collects supervisor-wide constants into one object, parsed from a single row of 45 positional
 * columns (0 to 44). The first twelve columns are string arrays of colours and image paths. After
 * them come prop ids, draw costs, pity and cumulative counts, rate arrays, start-time arrays with
 * their durations, and pack and pass settings. Each field is read by its column's fixed index.
 * Inserting or reordering a column in the table therefore shifts every later field, and each index
 * after it must be edited.
 */
using Dortario.Framework;

public class Data_SupervisorConst
{
	/// <summary>
	/// Colour columns stay as raw strings, and no colour parsing happens in this class.
	/// </summary>
	public string[] GradientColor1;
	public string[] GradientColor2;
	public string[] AttributeTitleColor;
	public string[] AttributeTitleTextColor;
	public string[] AttributeValueTypeColor;
	public string[] AttributeRareStateTitleColor;
	public string[] AttributeRareStateLineColor;
	public string[] JobImages;
	public string[] QualityBgs;
	public string[] HeadQualityBgs;
	public string[] StarIcons;
	public string[] PropQualityBgs;
	public int CommonDrawCostPropId;
	public int SuperDrawCostPropId;
	public int LevelUpCommonProp;
	public int LevelUpSuperProp;
	/// <summary>
	/// One-draw and ten-draw costs are separate columns, so the ten-draw price is not derived from
	/// the single price. For example, with 100 for one draw and 900 for ten, ten draws cost 900,
	/// not 1000.
	/// </summary>
	public int CommonOneDrawCostNum;
	public int CommonTenDrawCostNum;
	public int SuperOneDrawCostNum;
	public int SuperTenDrawCostNum;
	public int SuperLegendaryPityCount;
	public int SuperCumulativeCount;
	public float[] SuperDrawRate;
	public float[] RateUps;
	public int[] PrizePoolStartTime;
	public int PrizePoolDuration;
	public int[] CardConvertPropIds;
	public int[] CardConvertPropNums;
	public int AdInternal;
	public int AdNoCoolDownCount;
	public int[] PassStartTime;
	public int PassDuration;
	public int PiecePackDuration;
	public int PiecePropPackLoopDuration;
	public int[] PiecePropPackMaxBuyingCount;
	public int DrawPackLoopDuration;
	public int PassExpCostDiamond;
	public string PassExpIcon;
	public float LevelUpCommonPropCostDiamond;
	public double GenerateUpgradePropInternal;
	public int GenerateUpgradePropLimit;
	public int[] GrowthPackStartTimeArray;
	public int GrowthPackDuration;
	public int GrowthPackInterval;
	public int UnlockSeniorGrowthPackLevelId;
	

	public Data_SupervisorConst(string[] dataStrs)
	{
		GradientColor1 = ConfigConvertExtend.ParseStringArray(dataStrs[0]);
		GradientColor2 = ConfigConvertExtend.ParseStringArray(dataStrs[1]);
		AttributeTitleColor = ConfigConvertExtend.ParseStringArray(dataStrs[2]);
		AttributeTitleTextColor = ConfigConvertExtend.ParseStringArray(dataStrs[3]);
		AttributeValueTypeColor = ConfigConvertExtend.ParseStringArray(dataStrs[4]);
		AttributeRareStateTitleColor = ConfigConvertExtend.ParseStringArray(dataStrs[5]);
		AttributeRareStateLineColor = ConfigConvertExtend.ParseStringArray(dataStrs[6]);
		JobImages = ConfigConvertExtend.ParseStringArray(dataStrs[7]);
		QualityBgs = ConfigConvertExtend.ParseStringArray(dataStrs[8]);
		HeadQualityBgs = ConfigConvertExtend.ParseStringArray(dataStrs[9]);
		StarIcons = ConfigConvertExtend.ParseStringArray(dataStrs[10]);
		PropQualityBgs = ConfigConvertExtend.ParseStringArray(dataStrs[11]);
		CommonDrawCostPropId = ConfigConvertExtend.ParseInt(dataStrs[12]);
		SuperDrawCostPropId = ConfigConvertExtend.ParseInt(dataStrs[13]);
		LevelUpCommonProp = ConfigConvertExtend.ParseInt(dataStrs[14]);
		LevelUpSuperProp = ConfigConvertExtend.ParseInt(dataStrs[15]);
		CommonOneDrawCostNum = ConfigConvertExtend.ParseInt(dataStrs[16]);
		CommonTenDrawCostNum = ConfigConvertExtend.ParseInt(dataStrs[17]);
		SuperOneDrawCostNum = ConfigConvertExtend.ParseInt(dataStrs[18]);
		SuperTenDrawCostNum = ConfigConvertExtend.ParseInt(dataStrs[19]);
		SuperLegendaryPityCount = ConfigConvertExtend.ParseInt(dataStrs[20]);
		SuperCumulativeCount = ConfigConvertExtend.ParseInt(dataStrs[21]);
		// SuperDrawRate and RateUps are float arrays whose lengths come only from their columns,
		// and the constructor adds no size check.
		SuperDrawRate = ConfigConvertExtend.ParseFloatArray(dataStrs[22]);
		RateUps = ConfigConvertExtend.ParseFloatArray(dataStrs[23]);
		// Each start-time column is an int array, and the next column holds a single int duration
		// for it. The same layout repeats for PassStartTime and GrowthPackStartTimeArray.
		PrizePoolStartTime = ConfigConvertExtend.ParseIntArray(dataStrs[24]);
		PrizePoolDuration = ConfigConvertExtend.ParseInt(dataStrs[25]);
		// CardConvertPropIds and CardConvertPropNums come from adjacent columns and are parsed
		// separately, so nothing here keeps their lengths equal.
		CardConvertPropIds = ConfigConvertExtend.ParseIntArray(dataStrs[26]);
		CardConvertPropNums = ConfigConvertExtend.ParseIntArray(dataStrs[27]);
		AdInternal = ConfigConvertExtend.ParseInt(dataStrs[28]);
		AdNoCoolDownCount = ConfigConvertExtend.ParseInt(dataStrs[29]);
		PassStartTime = ConfigConvertExtend.ParseIntArray(dataStrs[30]);
		PassDuration = ConfigConvertExtend.ParseInt(dataStrs[31]);
		PiecePackDuration = ConfigConvertExtend.ParseInt(dataStrs[32]);
		PiecePropPackLoopDuration = ConfigConvertExtend.ParseInt(dataStrs[33]);
		PiecePropPackMaxBuyingCount = ConfigConvertExtend.ParseIntArray(dataStrs[34]);
		DrawPackLoopDuration = ConfigConvertExtend.ParseInt(dataStrs[35]);
		PassExpCostDiamond = ConfigConvertExtend.ParseInt(dataStrs[36]);
		PassExpIcon = ConfigConvertExtend.ParseString(dataStrs[37]);
		// This diamond cost is read as a float, while PassExpCostDiamond above is an int.
		LevelUpCommonPropCostDiamond = ConfigConvertExtend.ParseFloat(dataStrs[38]);
		// This is the only double in the row; GenerateUpgradePropLimit, in the next column, is an
		// int.
		GenerateUpgradePropInternal = ConfigConvertExtend.ParseDouble(dataStrs[39]);
		GenerateUpgradePropLimit = ConfigConvertExtend.ParseInt(dataStrs[40]);
		GrowthPackStartTimeArray = ConfigConvertExtend.ParseIntArray(dataStrs[41]);
		GrowthPackDuration = ConfigConvertExtend.ParseInt(dataStrs[42]);
		GrowthPackInterval = ConfigConvertExtend.ParseInt(dataStrs[43]);
		UnlockSeniorGrowthPackLevelId = ConfigConvertExtend.ParseInt(dataStrs[44]);
	}
}
