/*
 * Configures one audio clip: its id, its path inside the bundle, the cap on simultaneous plays,
 * and the auto-play tags that column 3 holds as an AutoPlayTag array.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 声音
/// </summary>
public class Data_Audio
{
    public int ID;
    /// <summary>
    /// 音频素材资源路径，即bundle包内相对路径
    /// </summary>
    public string Path;
    /// <summary>
    /// 同时播放的最大数量，超过这个数量的需要等待
    /// </summary>
    public int MaxCount;
    /// <summary>
    /// 自动播放标签，用于自动控制播放的标签
    /// </summary>
    public AutoPlayTag[] AutoPlayTag;

    public Data_Audio(string[] dataStrs)
    {
        ID = dataStrs[0].ParseInt();
        Path = dataStrs[1].ParseString();
        MaxCount = dataStrs[2].ParseInt();
        AutoPlayTag = dataStrs[3].ParseEnumArray<AutoPlayTag>();
    }
}
