/*
 * Parses one seven-column row that links an activity id to a system enum, a debug label and four
 * int-array parameter columns.
 */
using Dortario.Framework;
using Dortario.PB;

//ActTern_SystemStatus实体
public class Data_ActTern_SystemStatus
{
    //ActTernID
    public int ActTerrainID;
    
    //系统枚举ID
    public SystemIDEnum SystemID;
    
    //系统名称（用于查错）
    public string SystemCfgString;
    
    //系统启用配置 0 冰封峡谷 1 哭灵山 2 神圣神殿 2~3 备用
    public int[] Param0;
    public int[] Param1;
    public int[] Param2;
    public int[] Param3;

    //构造
    public Data_ActTern_SystemStatus(string[] dataStrs) 
    {
        int index = 0;
        ActTerrainID = dataStrs[index++].ParseInt();
        // SystemID is converted to an enum, while the next column keeps the system's name as plain
        // text beside it.
        SystemID = dataStrs[index++].ParseEnum<SystemIDEnum>();
        SystemCfgString = dataStrs[index++].ParseString();
        Param0 = dataStrs[index++].ParseIntArray();
        // Param1 to Param3 are each read from their own cell, in turn, after Param0.
        Param1 = dataStrs[index++].ParseIntArray();
        Param2 = dataStrs[index++].ParseIntArray();
        Param3 = dataStrs[index++].ParseIntArray();
    }
}
