/*
 * Holds one tutorial guide step read from a 26-column row. Columns 0 to 25 fill the fields in
 * declaration order, mixing scalars, enum arrays, int arrays, a string array and a Vector2. The
 * start check and the end check each take two adjacent columns: an enum array of check types, then
 * an int array of parameters. Each of these arrays is parsed on its own, separately from its
 * partner.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Guide
{
	public String Id;
	public Int32 Group;
	public GuideCheckType[] StartConditions;
	public Int32[] StartParams;
	public GuideCheckType[] EndConditions;
	public Int32[] EndParams;
	public Int32[] BeforeActions;
	public Int32[] AfterActions;
	public Single NextStopDelay;
	public String ObjectGuide;
	public Boolean IsFollow;
	public Int32 FocusShape;
	public Boolean IsMaskVisible;
	public Boolean IsClickVisible;
	public Boolean IsShowFinger;
	public Int32 FingerDirection;
	public UnityEngine.Vector2 Offset;
	public String[] Say;
	public Int32 SayDelay;
	public Boolean IsShowMainUI;
	public Int32[] GuideRoleId;
	public Int32[] Face;
	public Boolean CanJumpGuide;
	public Boolean IsShowClickText;
	public Int32 TextAreaType;
	public Int32 GuideSceneType;

	/// <summary>
	/// Every index is fixed, so the row needs at least 26 entries. A short row throws at the first
	/// missing index before the later fields are set.
	/// </summary>
	public Data_Guide(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseString(dataStrs[0]);//指引ID;
		Group = ConfigConvertExtend.ParseInt(dataStrs[1]);
		StartConditions = ConfigConvertExtend.ParseEnumArray<GuideCheckType>(dataStrs[2]);//指引检查类型	开始条件;
		StartParams = ConfigConvertExtend.ParseIntArray(dataStrs[3]);//参数	开始条件;
		EndConditions = ConfigConvertExtend.ParseEnumArray<GuideCheckType>(dataStrs[4]);//指引检查类型	结束条件;
		EndParams = ConfigConvertExtend.ParseIntArray(dataStrs[5]);//参数	结束条件;
		BeforeActions = ConfigConvertExtend.ParseIntArray(dataStrs[6]);//开始动作ID;
		AfterActions = ConfigConvertExtend.ParseIntArray(dataStrs[7]);//完成动作ID;
		NextStopDelay = ConfigConvertExtend.ParseFloat(dataStrs[8]);//两个指引之间的终止暂停时间;
		ObjectGuide = ConfigConvertExtend.ParseString(dataStrs[9]);//要指引的物体名称;
		IsFollow = ConfigConvertExtend.ParseBool(dataStrs[10]);//指引物体对象是否跟随到下一个步骤;
		FocusShape = ConfigConvertExtend.ParseInt(dataStrs[11]);
		IsMaskVisible = ConfigConvertExtend.ParseBool(dataStrs[12]);//是否播放遮罩入场特效;
		IsClickVisible = ConfigConvertExtend.ParseBool(dataStrs[13]);//是否播放特效圈;
		IsShowFinger = ConfigConvertExtend.ParseBool(dataStrs[14]);//是否显示手指提示 特效;
		FingerDirection = ConfigConvertExtend.ParseInt(dataStrs[15]);//手指方向;
		// Parsing into UnityEngine.Vector2 ties this class to the Unity engine assembly. One cell
		// gives both components of the offset.
		Offset = ConfigConvertExtend.ParseVector2(dataStrs[16]);//手指偏移量;
		Say = ConfigConvertExtend.ParseStringArray(dataStrs[17]);//旁白语录;
		SayDelay = ConfigConvertExtend.ParseInt(dataStrs[18]);//旁白语言渐入延迟;
		IsShowMainUI = ConfigConvertExtend.ParseBool(dataStrs[19]);//是否显示主界面UI;
		GuideRoleId = ConfigConvertExtend.ParseIntArray(dataStrs[20]);//显示指引参演角色ID;
		Face = ConfigConvertExtend.ParseIntArray(dataStrs[21]);//显示指引参演角色表情;
		CanJumpGuide = ConfigConvertExtend.ParseBool(dataStrs[22]);
		IsShowClickText = ConfigConvertExtend.ParseBool(dataStrs[23]);//是否显示点击进入游戏文本;
		TextAreaType = ConfigConvertExtend.ParseInt(dataStrs[24]);//配置字对话框大小类型;
		GuideSceneType = ConfigConvertExtend.ParseInt(dataStrs[25]);//引导的场景类型;
	}

}
