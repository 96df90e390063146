using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 竞技场赛季信息
/// </summary>
public class Data_Arena
{
    /// <summary>
    /// 赛季Id
    /// </summary>
    public int SeasonId;
    /// <summary>
    /// 赛季名称
    /// </summary>
    public string Name;
    /// <summary>
    /// 赛季背景
    /// </summary>
    public string BgPath;
    /// <summary>
    /// 赛季预览背景
    /// </summary>
    public string PreviewBgPath;

    /// <summary>
    /// Name and the two background paths are kept as plain strings and are not resolved when the
    /// row is read.
    /// </summary>
    public Data_Arena(string[] dataStrs)
    {
        SeasonId = dataStrs[0].ParseInt();
        Name = dataStrs[1].ParseString();
        BgPath = dataStrs[2].ParseString();
        PreviewBgPath = dataStrs[3].ParseString();
    }
}
