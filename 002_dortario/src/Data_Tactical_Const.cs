/*
 * Holds tactical-wide constants from one eight-column row. It includes a slot count and two tick
 * draw counts. It also holds a guarantee rule made of a draw count, an EquipQuality and a minute
 * limit, plus a daily ad watch limit.
 */
using Dortario.Framework;

public class Data_Tactical_Const
{
	public int Id;
	public int SlotNum;
	public int TickNeedDraw10;
	public int TickNeedDraw20;
	public int GuaranteeNeedDrawCount;
	public Dortario.PB.EquipQuality GuaranteeQuality;
	public int GuaranteeLimitMinutes;
	public int DailyWatchAdLimit;
	

	public Data_Tactical_Const(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
		SlotNum = ConfigConvertExtend.ParseInt(dataStrs[1]);
		TickNeedDraw10 = ConfigConvertExtend.ParseInt(dataStrs[2]);
		TickNeedDraw20 = ConfigConvertExtend.ParseInt(dataStrs[3]);
		GuaranteeNeedDrawCount = ConfigConvertExtend.ParseInt(dataStrs[4]);
		GuaranteeQuality = ConfigConvertExtend.ParseEnum<Dortario.PB.EquipQuality>(dataStrs[5]);
		GuaranteeLimitMinutes = ConfigConvertExtend.ParseInt(dataStrs[6]);
		DailyWatchAdLimit = ConfigConvertExtend.ParseInt(dataStrs[7]);
	}
}
