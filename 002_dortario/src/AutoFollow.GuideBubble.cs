/*
 * Screen-following wrapper for a guide bubble item. OnInit starts its button animation, the base
 * hide callback stops it, and InitView passes the icon path through.
 */
using Dortario.Framework;
using UnityEngine;

public class UIGuideBubbleItem_AutoFollow : SceneAutoFollowEntityBase
{
    private UIGuideBubbleItem item;
    
    protected override void OnAwake()
    {
        base.OnAwake();

        item = new UIGuideBubbleItem();
        item.Awake(gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        item.Destroy();
        base.OnDestroy();
    }

    protected override void OnInit()
    {
        item.BtnAnim(true);
        SetHideCallBack(() =>
        {
            item.BtnAnim(false);
        });
    }

    public void InitView(string iconPath)
    {
        item.InitView(iconPath);
    }
}
