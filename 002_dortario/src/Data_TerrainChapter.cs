/*
 * Groups terrains by chapter: each row holds the chapter number, the ids of the terrains it
 * contains, and chapter-wide background and map paths.
 */
using Dortario.Framework;

//基于章节的地形表
public class Data_TerrainChapter
{
    public int Chapter;//章节id
    public int[] TerrainIds;//章节包含的地形ID
    public string BattleFieldBgPath;//地块背景图路径
    public string MapPath;//地图路径

    public Data_TerrainChapter(string[] dataStrs)
    {
        Chapter = dataStrs[0].ParseInt();
        TerrainIds = dataStrs[1].ParseIntArray();
        BattleFieldBgPath = dataStrs[2].ParseString();
        MapPath = dataStrs[3].ParseString();
    }
}
