/*
 * Top variant of the guide bubble: Show activates it with an icon, and a click pans the camera to
 * the guide's story position and hides it. UpdateRedDot reflects whether the current task group
 * phase is complete. Unlike the bottom bubble, each activation first sets its vertical position
 * according to whether the main window's task button is shown.
 */
using System.Numerics;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

public class UIMainGuideBubbleTopItem : UIElement
{
    [UIViewBinding]
    private uiUIMainGuideBubbleTopItem ui;
    /// <summary>
    /// Anchored Y used when the main window's task button is visible (-227) or hidden (-87).
    /// </summary>
    private const float TASK_BTN_SHOW_Y = -227;
    private const float TASK_BTN_HIDE_Y = -87;
    
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
    }
    protected override void OnDestroy()
    {
        
    }
    
    public void Show(string iconPath)
    {
        SetActivatedState(true);
        ui.img.SetSpritePath(iconPath);
    }
    
    public override void SetActivatedState(bool activatedState)
    {
        base.SetActivatedState(activatedState);
        if (activatedState)
        {
            UpdatePos();
            AnimationHelper.PlayBtnAnimScaleDefault(ui.Btn, true);
        }
        else
        {
            AnimationHelper.PlayBtnAnimScaleDefault(ui.Btn, false);
        }
    }
    
    private void UpdatePos()
    {
        // Activation relies on MainWindow being open, because the returned window is used directly
        // to pick the Y position.
        MainWindow mainWindow = GameEntity.UICtrl.GetOpenWindow<MainWindow>();
        if (mainWindow.IsTaskBtnShow())
        {
            (transform as RectTransform).SetAnchoredPosY(TASK_BTN_SHOW_Y);
        }
        else
        {
            (transform as RectTransform).SetAnchoredPosY(TASK_BTN_HIDE_Y);
        }
    }

    private void OnClick()
    {
        GameEntity.CameraCtrl.SetTargetPos(GameEntity.GuideCtrl.StoryPosRoot.position, 0.2f);
        SetActivatedState(false);
    }

    public  void UpdateRedDot()
    {
        ui.redDot.SetActive(GuideCfgHelper.IsCurTaskGroupPhaseComplete());
    }
}
