/*
 * Screen-following wrapper that, on each OnInit, fills a guide task item from the guide's current
 * task group ID.
 */
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 新手引导任务视图
/// </summary>
public class UIGuideTaskItem_AutoFollow : SceneAutoFollowEntityBase
{
    private UIGuideTaskItem item;

    protected override void OnAwake()
    {
        base.OnAwake();

        item = new UIGuideTaskItem();
        item.Awake(gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        item.Destroy();
        base.OnDestroy();
    }

    protected override void OnInit()
    {
        item.InitView(GameEntity.DataCtrl.Guide.CurTaskGroupID);
    }
}
