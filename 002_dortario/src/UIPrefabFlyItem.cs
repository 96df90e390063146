/*
 * Animates a UI element flying from a start world position to an end world position. OnShow
 * reparents the given element under this item and runs a DOTween sequence on this item: fade in,
 * move, fade out. A timer set to the sequence's total length then hands this item back to
 * GameEntity.FlyAnim, destroys the element and runs the finish callback.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Dortario.Framework;

public class UIPrefabFlyItem : UIElement
{
    [UIViewBinding]
    private uiUIPrefabFlyItem ui;

    private UIElement prefab;

    private CanvasGroup prefabCG;
    private Sequence seq;

    protected override async ETTask OnAwake()
    {
        prefabCG = transform.GetOrAddComponent<CanvasGroup>();
    }

    protected override void OnDestroy()
    {
        prefab?.Destroy();
    }

    public void OnShow(UIElement prefab, Vector3 startWorldPos, Vector3 endWorldPos, float duration, Action onFinishAction)
    {
        transform.position = startWorldPos;
        // Local z is forced to 0 so the item stays on the canvas plane, whatever depth the start
        // world position had.
        transform.SetLocalPositionZ(0);
        prefab.transform.SetParent(transform);
        prefab.transform.localPosition = Vector3.zero;
        prefab.transform.localRotation = Quaternion.identity;
        // Any running sequence is killed first, so a reused item does not keep playing an old move
        // under the new one.
        seq?.Kill();
        seq = DOTween.Sequence();
        // The fades act on this item's own CanvasGroup, so the reparented element fades along with
        // it.
        seq.Append(prefabCG.DOFade(1, 0.2f));
        seq.AppendInterval(0.1f);
        seq.Append(transform.DOMove(endWorldPos, duration).SetEase(Ease.InQuad));
        seq.AppendInterval(0.1f);
        seq.Append(prefabCG.DOFade(0, 0.2f));
        // 0.6 is the fixed part of the sequence (0.2 fade in + 0.1 + 0.1 + 0.2 fade out). For
        // example, a duration of 1 fires the timer at 1.6, when the fade out ends.
        float time = 0.6f + duration;
        GameEntity.TimerCtrl.Delay(time, () =>
        {
            GameEntity.FlyAnim.ReleasePrefabFlyItem(this);
            prefab?.Destroy();
            onFinishAction?.Invoke();
        });
    }
}
