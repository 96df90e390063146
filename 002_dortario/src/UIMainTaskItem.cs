/*
 * Hosts the main screen's task area as two child elements: the progress strip and the current-task
 * button. OnAwake awakes them in that order. It then shows or hides the whole area by whether the
 * main-task system is unlocked. InitView and OnDestroy forward to both children.
 */
using BehaviorDesigner.Runtime.Tasks;
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIMainTaskItem : UIElement
{
    [UIViewBinding] private uiUIMainTaskItem ui;
    
    private UIMainTaskProgressItem uiUIMainTaskProgressItem = new UIMainTaskProgressItem();
    private UIMainTaskBtnItem uiUIMainTaskBtnItem = new UIMainTaskBtnItem();

    protected override async ETTask OnAwake()
    {
        // Both children must finish awaking before InitView is called on them.
        await uiUIMainTaskProgressItem.Awake(ui.uiUIMainTaskProgressItem);
        await uiUIMainTaskBtnItem.Awake(ui.uiUIMainTaskBtnItem);
        RefreshUnlockState();
    }
    
    public void InitView()
    {
        uiUIMainTaskProgressItem.InitView();
        uiUIMainTaskBtnItem.InitView();
    }

    protected override void OnDestroy()
    {
        uiUIMainTaskProgressItem.Destroy();
        uiUIMainTaskBtnItem.Destroy();
    }

    #region 功能入口开放
    
    private void RefreshUnlockState()
    {
        this.SetActivatedState(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.MainTask));
    }
    
    [SystemStatusEventBinding(SystemIDEnum.MainTask)]
    private void OnTaskUnlock(BaseEventArgs args) => RefreshUnlockState();
    
    #endregion
    

    /// <summary>
    /// activeInHierarchy is false while this parent is hidden or when the button hid itself after
    /// all terrain tasks were done.
    /// </summary>
    public bool IsTaskBtnShow()
    {
        return uiUIMainTaskBtnItem.gameObject.activeInHierarchy;
    }
}
