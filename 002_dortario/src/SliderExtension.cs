using UnityEngine;
using UnityEngine.UI;

public static class SliderExtension
{
    /// <summary>
    /// 设置进度条当前值，会自动限制在0到1之间
    /// </summary>
    /// <param name="slider">滚动条组件</param>
    /// <param name="percent">进度条，0到1之间的数值</param>
    public static void SetValue(this Slider slider, float percent)
    {
        // 超出范围的值会被截断，例如1.5变为1，-0.2变为0。
        slider.value = Mathf.Clamp(percent, 0, 1);
    }
}
