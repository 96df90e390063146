/*
 * Screen-following wrapper for a finger item, whose async Awake is started without waiting. The
 * finger is hidden through the base hide callback, and ShowFinger passes straight through.
 */
using Dortario.Framework;
using UnityEngine;

public class UIFingerItem_AutoFollow : SceneAutoFollowEntityBase
{
    private UIFingerItem item;
    
    protected override void OnAwake()
    {
        base.OnAwake();
        
        item = new UIFingerItem();
        item.Awake(gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        item.Destroy();
        base.OnDestroy();
    }

    protected override void OnInit()
    {
        SetHideCallBack(() =>
        {
            item.HideFinger();
        });
    }

    public void ShowFinger()
    {
        item.ShowFinger();
    }
}
