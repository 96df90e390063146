/*
 * Resets and animates a text tip so that one window instance can be reused for each message.
 */
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine.UI;

/// <summary> 文本tip-其他定制tip可参考此实现 </summary>
partial class UITipWindow : UIWindow
{
    protected override void OnDestroy()
    {
    }
    public void InitTip(string msg, float yStart, float yTo, float time, Color? textColor = null)
    {
        msgText.fontSize = 48;
        msgText.color = textColor == null ? Color_Text_Normal : (Color)textColor;
        msgText.SetText(msg);
        // Kills any tween still running from an earlier tip so that two moves never overlap.
        transform.DOKill();
        transform.localScale = Vector3.one;
        transform.localPosition = new Vector3(0, yStart, 0);
        // The window slides from yStart to yTo over time seconds, then closes itself.
        transform.DOLocalMoveY(yTo, time).OnComplete(() => ToCloseWindow());
    }
}
