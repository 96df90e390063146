/*
 * Shows a floating text tip at a 3D world position. InitTip converts that position into the
 * window's UI space, places the message there, and tweens it up 80 units over the given time. The
 * window closes when that tween completes.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding(606)]
public class TxtTip : UIWindow
{
    [UIViewBinding]
    private uiTxtTip ui;
    private RectTransform animTrans;

    protected override async ETTask OnAwake()
    {
        SetAudioID(-1, -1);
        animTrans = ui.msg.GetComponent<RectTransform>();
    }

    protected override void OnDestroy()
    {

    }

    public void InitTip(string msg, Vector3 worldPos, float time)
    {
        ui.msg.SetText(msg);
        // Killing earlier tweens and resetting the scale lets the window be reused without an old
        // tween moving the text or closing the window early.
        animTrans.DOKill();
        animTrans.localScale = Vector3.one;
        Vector3 lobbyCameraWorldPos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(worldPos);
        Vector3 lobbyUIPoint = GameEntity.UICtrl.WorldPosUIToUICameraLocalPoint(lobbyCameraWorldPos, ui.transform as RectTransform);
        animTrans.anchoredPosition = lobbyUIPoint;
        animTrans.DOLocalMoveY(animTrans.anchoredPosition.y + 80, time).SetEase(Ease.OutQuart).OnComplete(() =>
        {
            ToCloseWindow();
        });

        Language language = GameEntity.LanguageCtrl.CurrentLanguage;
        if(language == Language.ChineseSimplified || 
           language == Language.ChineseTraditional || 
           language == Language.Korean)
        {
            ui.msg.fontSize = 48;
        }
        else
        {
            ui.msg.fontSize = 36;
        }
    }
}
