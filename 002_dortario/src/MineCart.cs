/*
 * Mine cart animation: Play drives the cart to a target with DOTween, waits, reveals the product
 * above it and drives back. OnShow and Clear reset position, product visibility and any running
 * tween.
 */
using DG.Tweening;
using ET;
using UnityEngine;
public class MineCart : DongHuaableBase
{
    private Vector2 m_MinePos;
    private Tweener m_MineCartAnimation;
    private void showProduct()
    {
        m_Product.SetActive(true);
        m_Product.transform.localPosition = m_MinePos;
    }

    protected override void Awake()
    {
        base.Awake();
        m_StartPos = this.transform.localPosition;
        m_MinePos = Vector2.up * 0.8f;
    }

    public override void OnShow()
    {
        this.transform.localPosition =  m_StartPos;
        m_Product.transform.localPosition = m_MinePos;
        m_Product.SetActive(false);
        Clear();
    }

    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        float moveTime = 1.0F;
        // moveTime is the smaller of one second and 40% of duration. The wait below equals
        // duration minus moveTime, so out, pause and return together last duration; for example,
        // duration 2 gives moveTime 0.8, wait 1.2, total 2.
        if(duration * 0.4f < moveTime)
        {
            moveTime = duration * 0.4f;
        }
        m_MineCartAnimation = this.transform.DOLocalMove(m_TargetPos.transform.localPosition, moveTime).
            SetEase(Ease.InCirc).SetAutoKill(true);
        var temp = GameEntity.Terrain.CurrentTerrainId;
        await new WaitForSeconds(moveTime + (duration - moveTime * 2));
        // Stop without the return trip if the terrain changed or the object is gone during the
        // wait.
        if(temp != GameEntity.Terrain.CurrentTerrainId || this.m_GameObject == null)
        {
            Clear();
            return;
        }
        showProduct();
        m_MineCartAnimation = this.transform.DOLocalMove(m_StartPos, moveTime)
            .SetEase(Ease.OutCirc).SetAutoKill(true);
    }

    public override void Clear()
    {
        if(m_MineCartAnimation != null)
        {
            m_MineCartAnimation.Kill();
            m_MineCartAnimation = null;
        }
        base.Clear();
    }
}
