/*
 * Pooled floating combat text: ShowAnim places the object, stops any running tween and plays a
 * newly built pop, rise and shrink sequence, after which the object goes back to
 * GameEntity.GameObjectPool.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class BattleTextEffect : GameObjectPoolItem
{
    private Text text;
    private Sequence seq;
    private void Awake()
    {
        text = GetComponent<Text>();
    }

    protected override void OnBeginUse()
    {
        base.OnBeginUse();
    }
    public void ShowAnim(Vector3 pos)
    {
        transform.position = pos;
        // Kill without completing skips the old sequence's release callback, so one showing is
        // released only once.
        seq?.Kill();
        InitAnim();
        seq.Play();
    }

    public void SetText(string str)
    {
        text.SetText(str);
    }

    private void InitAnim()
    {
        seq = DOTween.Sequence();
        seq.AppendCallback(() => transform.localScale = Vector3.zero);
        seq.AppendCallback(() => transform.localEulerAngles = Vector3.zero);
        seq.Append(transform.DOLocalRotate(new Vector3(0, 0, 15), 0.2f).SetEase(Ease.InSine));
        seq.Join(transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f).SetEase(Ease.InSine));
        seq.Append(transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.OutSine));
        seq.Join(transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.OutSine));
        seq.Append(transform.DOLocalMoveY(50f, 0.8f).SetRelative());
        seq.Append(transform.DOScale(new Vector3(0f, 0f, 0f), 0.4f).SetEase(Ease.Linear));
        seq.SetAutoKill(true);
        // At timeScale 1 the steps last 0.2 + 0.2 + 0.8 + 0.4 = 1.6 seconds; a value of 2 here
        // shortens that to 0.8.
        seq.timeScale = CombatConst.BattleTextEffectSpeed;
        seq.OnComplete(() =>
        {
            GameEntity.GameObjectPool.Release(this);
        });
    }
}
