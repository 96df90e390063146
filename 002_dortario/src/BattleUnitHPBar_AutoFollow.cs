/*
 * Shows a combat unit's HP bar on a screen-following entity. Drawing is handed to a
 * CombatUnitHPBar that is created on awake and destroyed with the entity, and the bar is hidden
 * through CanvasGroup alpha.
 */
using UnityEngine;
using Dortario.Framework;

public class BattleUnitHPBar_AutoFollow : AutoFollowEntity
{
    private CombatUnitHPBar item;
    
    private CanvasGroup canvasGroup;

    protected override void OnAwake()
    {
        item = new CombatUnitHPBar();
        item.Awake(this.gameObject).Coroutine();
        canvasGroup = gameObject.GetOrAddComponent<CanvasGroup>();
    }

    protected override void OnDestroy()
    {
        item.Destroy();
    }

    public void SetProgress(float progress, bool showAnim = true)
    {
        item.SetProgress(progress, showAnim);
    }

    public void Show(bool isShow)
    {
        // Alpha 0 hides the bar while its GameObject stays active.
        canvasGroup.alpha = isShow ? 1 : 0;
    }
}
