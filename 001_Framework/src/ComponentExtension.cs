using UnityEngine;

public static class ComponentExtension
{
    /// <summary>
    /// 设置游戏对象的激活状态
    /// </summary>
    /// <param name="com">目标组件</param>
    /// <param name="isActive">是否激活游戏对象</param>
    public static void SetActive(this Component com, bool isActive = true)
    {
        // Acts on the GameObject that owns the component. The default argument activates it.
        com.gameObject?.SetActive(isActive);
    }

}
