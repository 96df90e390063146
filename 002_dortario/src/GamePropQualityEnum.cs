/// <summary>
/// Qualities run 1 to 8 in rising order, so comparisons by value rank them; None sits at 999
/// outside that range.
/// </summary>
public enum GamePropQualityEnum
{
    //白 绿 蓝 紫 橙 红 金 钻
    LV1 = 1,LV2,LV3,LV4,LV5,LV6,LV7,LV8, 
    None =999
}

public enum PropCheckType  // 道具修改数量异常类型
{
    PropInitError = 1, // 道具初始化数量错误
    PropChangeError = 2, // 道具增减数量错误
}
