/*
 * Animates one prop icon flying from a start point to an end point in world space. OnAwake wraps
 * child 0 in an ActivityChestItemChild and caches its CanvasGroup, so PlayAnim must only run after
 * Awake finishes. PlayAnim resets the icon, then runs a fade-in, move and fade-out sequence. A
 * separate timer hands this element to GameEntity.FlyAnim.ReleasePieceItem and then runs the
 * caller's callback.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;


public class UIPieceFlyItem : UIElement
{
    [UIViewBinding] private uiUIPieceFlyItem ui;
    private ActivityChestItemChild item;

  
    
    private CanvasGroup itemCG;

    private Sequence seq;
    
    protected override async ETTask OnAwake()
    {
        this.item = new ActivityChestItemChild();
        await this.item.Awake(this.transform.GetChild(0).gameObject);
        this.itemCG = this.item.transform.GetComponent<CanvasGroup>();
    }

    protected override void OnDestroy()
    {
        this.item.Destroy();
    }


    public void PlayAnim(BasePropDetail data, Vector3 startWorldPos, Vector3 endWorldPos, float duration = 0.5f, Action onFinishAction = null)
    {
        // Both ends take the parent's z, so the move stays in the parent's plane whatever depth
        // the caller's positions had.
        startWorldPos.z = transform.parent.position.z;
        endWorldPos.z = transform.parent.position.z;
        
        item.InitView2(data);

        // Offsets the start by up to ±0.5 on x and y, so several pieces launched from one point
        // spread out.
        this.item.transform.position = startWorldPos + new Vector3(RandomUtils.GetRandom(-0.5f, 0.5f), RandomUtils.GetRandom(-0.5f, 0.5f), 0);
        this.item.transform.localRotation = Quaternion.identity;
        this.item.transform.localScale = Vector3.one;

        this.itemCG.alpha = 0;


        // Kills any sequence still running from an earlier call before building the new one.
        seq?.Kill();
        seq = DOTween.Sequence();
        seq.Append(itemCG.DOFade(1, 0.2f));
        seq.AppendInterval(0.1f);
        seq.Append(item.transform.DOMove(endWorldPos, duration).SetEase(Ease.InQuad));
        seq.AppendInterval(0.1f);
        seq.Append(itemCG.DOFade(0, 0.2f));

        // 0.6 is the fixed part of the sequence: 0.2 fade-in + 0.1 + 0.1 + 0.2 fade-out. With the
        // default duration of 0.5, the release fires at 1.1 s, when the fade-out ends.
        float releaseTime = 0.6f + duration;
        GameEntity.TimerCtrl.Delay(releaseTime, () =>
        {
            GameEntity.FlyAnim.ReleasePieceItem(this);
            onFinishAction?.Invoke();
        });


    }
}
