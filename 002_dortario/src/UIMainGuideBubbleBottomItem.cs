/*
 * A guide bubble button that Show makes visible with a given icon sprite. A click asks the camera
 * to move to the guide's story position and then hides the bubble. Each activation change also
 * plays the shared button scale animation in or out, and UpdateRedDot lights the dot when the
 * current task group phase is complete.
 */
using System.Numerics;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIMainGuideBubbleBottomItem : UIElement
{
    [UIViewBinding]
    private uiUIMainGuideBubbleBottomItem ui;
    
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
            AnimationHelper.PlayBtnAnimScaleDefault(ui.Btn, true);
        }
        else
        {
            AnimationHelper.PlayBtnAnimScaleDefault(ui.Btn, false);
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
