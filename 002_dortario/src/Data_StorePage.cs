/*
 * Describes one store tab page from an eight-column row. It holds its page enum, the sub-page
 * enums it groups, the terrain IDs where it is hidden, the system that opens it, its name, normal
 * and selected button icons, and a sort weight.
 */
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class Data_StorePage
{
    /// <summary>
    /// 标签页
    /// </summary>
	public StorePageEnum Id;	

    /// <summary>
    /// 包含子页
    /// </summary>
	public StoreSubPageEnum[] ContainsSubPages;	

    /// <summary>
    /// 需要去掉的地形 ID
    /// </summary>
	public int[] HideInTerrialIds;	

    
    public SystemIDEnum systemOpenID;

    public string Name;

    /// <summary>
    ///按钮图标路径
    /// </summary>
    public string BtnIconPath;

    /// <summary>
    ///按钮选中时图标路径
    /// </summary>
    public string btnSelectIconPath;

    /// <summary>
    /// 排序权重
    /// </summary>
    public int SortWeights;


    public Data_StorePage(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseEnum<StorePageEnum>(dataStrs[0]);

        // Column 1 is parsed as a whole array of StoreSubPageEnum values through ParseEnumArray.
        // These are the same enum values that key Data_StoreSubPage entries through their Id.
        ContainsSubPages = ConfigConvertExtend.ParseEnumArray<StoreSubPageEnum>(dataStrs[1]);

        HideInTerrialIds = ConfigConvertExtend.ParseIntArray(dataStrs[2]);

        systemOpenID = ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[3]);

        Name = ConfigConvertExtend.ParseString(dataStrs[4]);

        BtnIconPath = ConfigConvertExtend.ParseString(dataStrs[5]);

        btnSelectIconPath = ConfigConvertExtend.ParseString(dataStrs[6]);

        SortWeights= ConfigConvertExtend.ParseInt(dataStrs[7]);

    }
}
