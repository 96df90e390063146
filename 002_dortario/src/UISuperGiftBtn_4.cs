/*
 * Fourth gift slot, pooled only while the combine bundle is closed; its awake only runs the base
 * Init.
 */
using ET;
using UnityEngine;
using Dortario.Framework;
using Dortario.Game;

#region 视图对象

#region 触发器

#endregion


#endregion

public class UISuperGiftBtn_4 : UISuperGiftBtnBase
{
    [UIViewBinding] private uiUISuperGiftBtn_4 ui;

    protected override async ETTask OnAwake()
    {
        Init();
    }

    protected override void OnDestroy()
    {
    }
}
