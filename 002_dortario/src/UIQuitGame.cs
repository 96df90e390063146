/*
 * A quit dialog: okBtn calls Application.Quit and quitBtn only closes the window.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
[UIWindowConfigBinding(504)]
public class UIQuitGame : UIWindow
{
    #region 组件

    [UIViewBinding] private uiUIQuitGame ui;
    #endregion

    #region 变量
    #endregion
    #region 原始方法
    protected override async ETTask OnAwake()
    {
        ui.okBtn.AddListener(OnclickQuit);
        ui.quitBtn.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
    }
    #endregion

    #region UI点击事件
    
    private void OnclickQuit()
    {
        // Unity ignores Application.Quit in the editor; it only takes effect in a built player.
        Application.Quit();
    }
    #endregion

    #region 事件方法
    #endregion
}
