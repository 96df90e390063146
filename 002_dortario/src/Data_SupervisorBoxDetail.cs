/*
 * Gives display data for a supervisor box of one quality: an icon, a skeleton asset path and the
 * Spine skin name, read from columns 0 to 4.
 */
using Dortario.Framework;

public class Data_SupervisorBoxDetail
{
	public int SupervisorBoxId;
	public SupervisorQuality Quality;
	public string BoxIcon;
	public string SkeletonAssetPath;
	public string SpineSkinName;
	

	public Data_SupervisorBoxDetail(string[] dataStrs)
	{
		SupervisorBoxId = ConfigConvertExtend.ParseInt(dataStrs[0]);
		Quality = ConfigConvertExtend.ParseEnum<SupervisorQuality>(dataStrs[1]);
		BoxIcon = ConfigConvertExtend.ParseString(dataStrs[2]);
		SkeletonAssetPath = ConfigConvertExtend.ParseString(dataStrs[3]);
		SpineSkinName = ConfigConvertExtend.ParseString(dataStrs[4]);
	}
}
