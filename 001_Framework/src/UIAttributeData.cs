using Dortario.Framework;
using System.Collections.Generic;

/// <summary>
/// 对应 UIAttributeData数据gcf
/// </summary>
public class UIAttributeData
{
    /// <summary>
    ///  窗口标志ID
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// 窗口名称
    /// </summary>
    public string windowName { get; set; }
    /// <summary>
    /// UI窗口分组
    /// </summary>
    public int group { get; set; }
    /// <summary>
    /// 是否多开窗口
    /// </summary>
    public bool isMultiple { get; set; }
    /// <summary>
    /// 最大窗口数量
    /// </summary>
    public int maxWindowCount { get; set; }
    /// <summary>
    /// 是否全屏窗口
    /// </summary>
    public bool isFullScreenWindow { get; set; }
    /// <summary>
    /// UI打开/关闭动画
    /// </summary>
    public int uiShowCloseAnimType { get; set; }
    /// <summary>
    /// 预制件资源路径，hfw 已经实现了通过路径查询， 
    /// 添加时若不填写则为 name标志
    /// </summary>
    public string resPath { get; set; }
    /// <summary>
    /// 是否监听返回响应
    /// true 为监听
    /// false 为不监听
    /// 若监听则 在更窗口类的 void OnBackKeyClick()
    /// </summary>
    public bool enableBackKey { get; set; }
    /// <summary>
    /// 添加遮罩（白色） 点击关闭 当前窗口
    /// </summary>
    public bool closeByClick { get; set; }

    /// <summary>
    /// 界面自动销毁时间，以秒为单位，从最后打开关闭时间开始计时
    /// -1 不销毁
    /// 不足5秒按5秒计
    /// </summary>
    public int autoReleaseSecs { get; set; }
}

/// <summary>
/// 对应Excel 数据表
/// 增加 是否有的多语言
/// </summary>
public class UIAttributeConfig : DORTARIOGameConfigData
{ 
    /// <summary>
    /// One row per window, which the attribute looks up by Id.
    /// </summary>
    public List<UIAttributeData> attributeDatas { get; set; }
}
