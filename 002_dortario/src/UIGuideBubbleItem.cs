/*
 * Displays a guide bubble with a settable icon and an optional scale animation on its button. A
 * click reports a story-object click to the guide controller and then hides the bubble.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIGuideBubbleItem : UIElement
{
    [UIViewBinding] private uiUIGuideBubbleItem ui;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(string iconPath)
    {
        ui.img.SetSpritePath(iconPath);
    }

    public void BtnAnim(bool play)
    {
        AnimationHelper.PlayBtnAnimScaleDefault(ui.Btn,play);
    }

    private void OnClick()
    {
        // The guide check runs before the bubble is hidden.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.StoryObjClicked);
        GameEntity.GuideCtrl.HideGuideBubble();
    }
}
