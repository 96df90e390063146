using Dortario.Framework;

/// <summary>
/// UI window settings row, one per window id.
/// </summary>
public class UI_Attribute
{
    /// <summary>
    /// 全局Id（唯一值）
    /// </summary>
    public int id;

    /// <summary>
    /// 窗口名（通讯录搜索）
    /// </summary>
    public string windowName;

    /// <summary>
    /// UI预制体路径
    /// </summary>
    public string resPath;

    /// <summary>
    /// 组别
    /// </summary>
    public int group;

    /// <summary>
    /// 是否单实例，表示多次打开只保留1个实例
    /// </summary>
    public bool isMultiple;

    /// <summary>
    /// 最大可保留窗口数
    /// </summary>
    public int maxWindowCount;

    /// <summary>
    /// 是否做窗口全屏判断
    /// </summary>
    public bool isFullScreenWindow;

    /// <summary>
    /// 窗口打开/关闭动画类型
    /// </summary>
    public int uiShowCloseAnimType;

    /// <summary>
    /// 是否响应返回键
    /// </summary>
    public bool enableBackKey;

    /// <summary>
    /// 自动销毁时间
    /// </summary>
    public int autoReleaseSecs;

    /// <summary>
    /// 是否点击窗口之外关闭窗口
    /// </summary>
    public bool closeByClick;

    /// <summary>
    /// Expects at least 11 columns in this fixed order; a missing trailing column throws rather
    /// than defaulting.
    /// </summary>
    public UI_Attribute(string[] dataStrs)
    {
        id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        windowName = ConfigConvertExtend.ParseString(dataStrs[1]);
        resPath = ConfigConvertExtend.ParseString(dataStrs[2]);
        group = ConfigConvertExtend.ParseInt(dataStrs[3]);
        isMultiple = ConfigConvertExtend.ParseBool(dataStrs[4]);
        maxWindowCount = ConfigConvertExtend.ParseInt(dataStrs[5]);
        isFullScreenWindow = ConfigConvertExtend.ParseBool(dataStrs[6]);
        uiShowCloseAnimType = ConfigConvertExtend.ParseInt(dataStrs[7]);
        enableBackKey = ConfigConvertExtend.ParseBool(dataStrs[8]);
        autoReleaseSecs = ConfigConvertExtend.ParseInt(dataStrs[9]);
        closeByClick = ConfigConvertExtend.ParseBool(dataStrs[10]);
    }
}
