/*
 * Loops every 200 ms, as long as ctrl is non-null and not disposed, and closes each Main-group
 * window whose NeedAutoRelease returns true. Each wait uses the TimerComponent on ctrl's root, so
 * that component must exist.
 */
using System;
using ET;

namespace Dortario.Framework
{
    #region 接口
    #endregion

    #region 实施
    public partial class UpdateCtrl
    {
        //界面刷新计时200毫秒
        public async ETTask UpdateAllWindowLoop(C_UpdateCtrl ctrl)
        {
            while (ctrl != null && !ctrl.IsDisposed)
            {
                // Only Main-group windows are checked, so windows in other groups are never closed
                // by this loop.
                GameFrameworkLinkedList<UIWindow> list = BaseEntity.UICtrl.GetUIWindowsByGroup(UIGroupEnum.Main);
                if (list == null)
                {
                    await ctrl.Root().GetComponent<TimerComponent>().WaitAsync(200);
                    continue;
                }
                var iter = list.First;
                while (iter != null)
                {
                    // 检测相应进行
                    if (iter.Value.NeedAutoRelease())
                    {
                        UnityEngine.Debug.Log("AutoCloseWindow " + iter.Value.WindowName);
                        BaseEntity.UICtrl.CloseWindow(iter.Value);
                    }
                    iter = iter.Next;
                }
                await ETTask.CompletedTask;
                await ctrl.Root().GetComponent<TimerComponent>().WaitAsync(200);
            }
            await ETTask.CompletedTask;
        }
    }
    #endregion
}
