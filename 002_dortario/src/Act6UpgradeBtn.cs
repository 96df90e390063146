/*
 * Drives an upgrade button that shows a level number, a sprite chosen by path, a bouncing arrow
 * and a separate elevator-upgrade button. The arrow and the elevator button start hidden, and
 * callers show them through the SetShow methods. A click on the elevator button is forwarded to
 * the click handler of the device with id 10035.
 */
using ET;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class Act6UpgradeBtn : UIElement
{

    [UIViewBinding]
    private uiAct6UpgradeBtn ui;

    protected override async ETTask OnAwake()
    {
        // The tween is started before the arrow is hidden, so the arrow is already moving whenever
        // SetShowArrow(true) shows it.
        startArrowAnim();
        ui.imgArrow.SetActive(false);
        ui.btnUpgradeElevator.SetActive(false);
        ui.btnUpgradeElevator.AddListener(onClickUpgradeElevator);
    }

    protected override void OnDestroy()
    {
    }

    public void SetLevel(int level)
    {
        ui.txtLevel.SetText(level.ToString());
    }

    public void SetImgBtn(string imgBtnPath)
    {
        ui.imgBtn.SetSpritePath(imgBtnPath);
    }

    public void SetShowArrow(bool isShow)
    {
        ui.imgArrow.SetActive(isShow);
    }

    public void SetShowElevatorBtn(bool isShow)
    {
        ui.btnUpgradeElevator.SetActive(isShow);
    }

    private void startArrowAnim()
    {
        // Moves the arrow's anchored Y to 70 over 1 second at constant speed, then back, repeating
        // endlessly (-1 loops, Yoyo).
        ui.imgArrow.rectTransform.DOAnchorPosY(70, 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }

    private void onClickUpgradeElevator()
    {
        GameEntity.Device.GetDeviceById(10035).OnClick();
    }

}
