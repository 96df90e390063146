/*
 * Screen-following wrapper for a battle attention item, which it creates and awakens on this
 * GameObject, with a CanvasGroup fade in and out over 0.2 seconds.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;

public class UIBattleCharacterAttentionItem_AutoFollow : AutoFollowEntity
{
    private UIBattleCharacterAttentionItem item;

    private CanvasGroup cg;
    
    /// <summary>
    /// 渐变
    /// </summary>
    private const float Duration_Fade = 0.2f;
    
    protected override void OnAwake()
    {
        item = new UIBattleCharacterAttentionItem();
        item.Awake(gameObject);

        cg = transform.GetOrAddComponent<CanvasGroup>();

        base.OnAwake();
    }

    protected override void OnDestroy()
    {
        item.Destroy();
        base.OnDestroy();
    }

    public void ShowAnim()
    {
        // Killing the running tween first keeps a ShowAnim and a HideAnim called close together
        // from fading against each other.
        cg.DOKill();
        cg.DOFade(1f, Duration_Fade);
    }

    public void HideAnim()
    {
        cg.DOKill();
        cg.DOFade(0f, Duration_Fade);
    }
}
