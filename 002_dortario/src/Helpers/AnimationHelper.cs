using DG.Tweening;
using UnityEngine;

/// <summary>
/// Small UI animations shared by several windows.
/// </summary>
public static class AnimationHelper
{
    /// <summary>
    /// Starts (play) or stops the default attention pulse of a button: its scale goes 1 → 1.1 and
    /// back, without end. Stopping kills the pulse and puts the scale back to 1.
    /// </summary>
    public static void PlayBtnAnimScaleDefault(Component btn, bool play)
    {
        if (btn == null) return;
        var trans = btn.transform;
        trans.DOKill();
        trans.localScale = Vector3.one;
        if (play)
        {
            trans.DOScale(1.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
        }
    }
}
