/*
 * Maps a story id to a terrain id and a prefab path, parsed from columns 0 to 2 of one row.
 */
using Dortario.Framework;

public class Data_Story
{
	public int StoryId;
	public int TerrainId;
	public string PathPrefab;

	public Data_Story(string[] dataStrs)
	{
		StoryId = ConfigConvertExtend.ParseInt(dataStrs[0]);
		TerrainId = ConfigConvertExtend.ParseInt(dataStrs[1]);
		PathPrefab = ConfigConvertExtend.ParseString(dataStrs[2]);
	}
}
