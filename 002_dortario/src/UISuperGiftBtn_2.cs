/*
 * Second gift-button slot of the main window's pool; its awake only calls the base Init.
 */
using ET;
using UnityEngine;
using Dortario.Framework;
using Dortario.Game;

#region 视图对象

#region 触发器

#endregion


#endregion

public class UISuperGiftBtn_2 : UISuperGiftBtnBase
{
    [UIViewBinding] private uiUISuperGiftBtn_2 ui;

    protected override async ETTask OnAwake()
    {
        Init();
    }

    protected override void OnDestroy()
    {
    }
}
