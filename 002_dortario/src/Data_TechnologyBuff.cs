/*
 * Builds one technology-buff row from a split table line, reading each column by fixed position,
 * so the sheet's column order must match these indices.
 */
using Dortario.Framework;

//科技矩阵——科技加成
public class Data_TechnologyBuff
{
    public TechnologyBuffEnum Id;//唯一ID
    public string iconPath;//科技图标路径
    public string name;//科技名称
    public string desc;//文本表述
    public string shortDesc;//文本缩略表述

    /// <summary>
    /// Expects at least five columns; a shorter row throws IndexOutOfRangeException at the first
    /// missing index.
    /// </summary>
    public Data_TechnologyBuff(string[] dataStrs)
    {
        Id = dataStrs[0].ParseEnum<TechnologyBuffEnum>();
        iconPath = dataStrs[1].ParseString();
        name = dataStrs[2].ParseString();
        desc = dataStrs[3].ParseString();
        shortDesc = dataStrs[4].ParseString();
    }
}
