/*
 * Screen-following guide task bubble that closes when the player presses outside it. Show(true)
 * registers a per-frame CheckToClose under a fixed timer key, and Show(false) or destroying the
 * object removes it.
 */
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 新手引导任务气泡
/// </summary>
public class UIGuideTaskDescItem_AutoFollow : SceneAutoFollowEntityBase
{
    private UIGuideTaskDescItem item;

    /// <summary>
    /// A constant key, so every instance shares one timer slot: only one instance's CheckToClose
    /// can be registered at a time.
    /// </summary>
    private const string TIMER_KEY = "UIGuideTaskDescItem_AutoFollow";
    
    protected override void OnAwake()
    {
        base.OnAwake();

        item = new UIGuideTaskDescItem();
        item.Awake(gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        // Removed before the item is destroyed so CheckToClose cannot run against a destroyed
        // item.
        GameEntity.TimerCtrl.RemoveTimerByKey(TIMER_KEY);
        item.Destroy();
        base.OnDestroy();
    }
    
    public void InitView(int guideTaskGroupID)
    {
        item.InitView(guideTaskGroupID);
    }

    public void Show(bool isShow)
    {
        item.SetActivatedState(isShow);

        if (isShow)
        {
            // Guards against adding a second update for the same key when Show(true) is called
            // repeatedly.
            if (!GameEntity.TimerCtrl.ExistTimer(TIMER_KEY))
            {
                GameEntity.TimerCtrl.AddUpdate(TIMER_KEY, CheckToClose);
            }
        }
        else
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(TIMER_KEY);
        }
    }

    private void CheckToClose()
    {
        // Closes only on a press that is not over this item within the Main UI group; presses on
        // the bubble itself keep it open.
        if (InputUtility.IsPointerDown() && !GameEntity.UICtrl.IsPointerOverUI(UIGroupEnum.Main, item))
        {
            Show(false);
        }
    }
}
