/*
 * Closes a window when the pointer goes down outside it. After Init, a keyed update timer runs
 * CheckToCloseWindow while the component is enabled, and OnDisable removes that timer.
 */
using Dortario.Framework;
using UnityEngine;

public class WindowAutoCloser : MonoBehaviour
{
    /// <summary>
    /// 窗口检查开关启动状态
    /// </summary>
    private bool m_IsInit;

    /// <summary>
    /// 计时器记录Key
    /// </summary>
    private string m_TimerKey;

    /// <summary>
    /// 窗口所在的组合
    /// </summary>
    private UIGroupEnum m_UIGroup;

    /// <summary>
    /// 窗口控制器实体
    /// </summary>
    private UIWindow m_UIWindow;

    public void Init(UIGroupEnum uiGroup, UIWindow uiWindow)
    {
        // The same group and window type produce the same key, and OnEnable adds no timer when
        // that key already exists.
        this.m_TimerKey = string.Format("{0}_{1}", uiGroup, uiWindow.GetType().Name);
        this.m_UIGroup = uiGroup;
        this.m_UIWindow = uiWindow;
        this.m_IsInit = true;

        // Unity may have called OnEnable before Init, and it returned early then, so it is called
        // here to register the timer.
        this.OnEnable();
    }

    private void OnEnable()
    {
        if (!this.m_IsInit)
        {
            return;
        }

        if (!GameEntity.TimerCtrl.ExistTimer(this.m_TimerKey))
        {
            GameEntity.TimerCtrl.AddUpdate(this.m_TimerKey, CheckToCloseWindow, true);
        }
    }

    private void OnDisable()
    {
        if (!this.m_IsInit)
        {
            return;
        }
        GameEntity.TimerCtrl.RemoveTimerByKey(this.m_TimerKey);
    }

    private void CheckToCloseWindow()
    {
        if (InputUtility.IsPointerDown() && !GameEntity.UICtrl.IsPointerOverUI(this.m_UIGroup, this.m_UIWindow))
        {
            this.m_UIWindow.ToCloseWindow();
        }
    }
}
