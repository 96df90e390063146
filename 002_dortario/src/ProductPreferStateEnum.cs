using ET;
using UnityEngine.UI;

/// <summary>
/// Cycles Start → CD → back to NotStart.
/// </summary>
public enum ProductPreferStateEnum // 优选器状态
{
    NotStart=0, // 未启动
    Start=1, // 已启动
    CD=2, // CD中
}
