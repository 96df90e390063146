/*
 * Shows the grand prize's icon, goal and amount, toggles its red dot, spine and claimed
 * background, and forwards clicks to one registered callback. Focus pulses the button unless the
 * claimed background is active.
 */
using System;
using DG.Tweening;
using Dortario.Framework;
using ET;
using UnityEngine;

public class UIEasterSpinGrandPrize : UIElement
{
    [UIViewBinding] private uiUIEasterSpinGrandPrize ui;

    // 按钮被点击
    private Action onClick;
    

    protected override async ETTask OnAwake()
    {
        ui.CommonBackground.AddListener(OnBtnClick);
    }
    

    protected override void OnDestroy()
    {
    }

    public void InitView(string iconPath, string point, int count)
    {
        ui.GrandPrizePoint_MyText.SetText(point);
        ImageExtention.SetSpritePath(ui.GrandPrizeIcon, iconPath, false);
        ui.GrandPrizeNumber_MyText.SetText($"x{count}");
    }

    public void ApplyChange(bool isRedDot, bool spineAble, bool isClaimed)
    {
        ui.RedDot.SetActive(isRedDot);
        ui.GrandPrizeSpine.SetActive(spineAble);
        ui.CheckedBackground.SetActive(isClaimed);
    }

    /// <summary>
    /// Replaces any earlier callback; only one listener is kept.
    /// </summary>
    public void RegisterClickListener(Action callback)
    {
        onClick = callback;
    }
    
    private void OnBtnClick()
    {
        onClick?.Invoke();
    }

    public void Focus()
    {
        if (ui.CheckedBackground.gameObject.activeSelf)
        {
            return;
        }
        RectTransform tm = ui.CommonBackground.GetComponent<RectTransform>();
        tm.DOKill();
        tm.localScale = Vector3.one;
        // Scales to 2 and back over two 0.3 s yoyo loops, after killing any running tween and
        // resetting scale so repeated focuses start from 1.
        tm.DOScale(2, 0.3f).SetLoops(2, LoopType.Yoyo);
    }
    
}
