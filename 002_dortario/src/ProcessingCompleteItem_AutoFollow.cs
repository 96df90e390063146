/*
 * Wraps a ProcessingCompleteItem view in a scene-following entity and plays its completion pop.
 * OnAwake builds the view on this GameObject and takes the CanvasGroup of its first child. OnShow
 * toggles that child's two badges and rebuilds the layout, then runs a scale-in, hold and fade
 * sequence that ends by hiding the entity.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ProcessingCompleteItem_AutoFollow : SceneAutoFollowEntityBase
{
    private ProcessingCompleteItem m_ProcessingCompleteItem;
    private CanvasGroup m_CanvasGroup;
    Sequence m_Sequence;

    protected override void OnAwake()
    {
        base.OnAwake();

        m_ProcessingCompleteItem = new ProcessingCompleteItem();
        m_ProcessingCompleteItem.Awake(gameObject, null);

        m_CanvasGroup = m_ProcessingCompleteItem.transform.GetChild(0).gameObject.GetComponent<CanvasGroup>();
    }

    protected override void OnDestroy()
    {
        m_ProcessingCompleteItem.Destroy();
        base.OnDestroy();
    }

    // 用于给动画使用
    public void OnShow(bool isImmediatelyCompleteProcessing, bool isPerfectProduct)
    {
        // Child 0 marks an instant completion and child 1 a perfect product; both can show at
        // once.
        m_CanvasGroup.transform.GetChild(0).SetActive(isImmediatelyCompleteProcessing);
        m_CanvasGroup.transform.GetChild(1).SetActive(isPerfectProduct);

        // Rebuilding the layout now makes the sizes reflect the badges just toggled before the
        // scale tween starts.
        LayoutRebuilder.ForceRebuildLayoutImmediate(m_ProcessingCompleteItem.gameObject.GetComponent<RectTransform>());

        // A sequence still running from an earlier call is killed so two sequences never drive the
        // same scale and alpha.
        if (m_Sequence != null && m_Sequence.IsActive())
        {
            m_Sequence.Kill();
            m_Sequence = null;
        }

        m_Sequence = DOTween.Sequence();
        // Alpha is reset because the previous run ends faded to 0.
        m_CanvasGroup.alpha = 1f;
        // Timeline: scale from 0 to 1.2 in 0.3 s, settle to 1 in 0.2 s, hold for 0.25 s, fade out
        // over 0.5 s, then Hide, about 1.25 s in total.
        m_Sequence.Append(m_CanvasGroup.transform.DOScale(1.2f, 0.3f).ChangeStartValue(Vector2.zero));
        m_Sequence.Append(m_CanvasGroup.transform.DOScale(1f, 0.2f));
        m_Sequence.AppendInterval(0.25f);
        m_Sequence.Append(m_CanvasGroup.DOFade(0f, 0.5f));
        m_Sequence.AppendCallback(Hide);
        m_Sequence.SetAutoKill(true);
        m_Sequence.Play();
    }
}
