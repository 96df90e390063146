/*
 * Runs a machine's start animation for the whole production cycle and uses only the last second
 * for the belt: the belt animation plays and the product slides from its start position to the
 * belt end. OnShow and the end of Play put the machine back on its idle clip and empty the belt
 * track.
 */
using Spine.Unity;
using UnityEngine;
using DG.Tweening;
using ET;

public class StartLoopAndBeltStartAtLastOneSec : WoodStackBase
{
    [SerializeField] private SkeletonAnimation m_Machine;
    [SerializeField] private SkeletonAnimation m_Belt;
    [SerializeField] private string m_StartAnimationName;
    [SerializeField] private string m_IdleAnimationName;
    [SerializeField] private Transform m_BeltEndPos;
    /// <summary>
    /// Seconds of belt movement at the end of Play; e.g. duration 4 waits 3s, then moves the
    /// product for 1s.
    /// </summary>
    private const float m_BeltStartAtLastOneSec = 1;
    private Sequence m_ProductMove;

    public override void OnShow()
    {
        //idle animation
        m_Machine.Play(m_IdleAnimationName, 0);
        m_Belt.state.SetEmptyAnimation(0, 0);
        base.OnShow();
    }

    public override void Clear()
    {
        // The move tween is killed before base.Clear so it no longer drives the product's
        // transform.
        if (m_ProductMove != null)
        {
            m_ProductMove.Kill();
            m_ProductMove = null;
        }
        
        base.Clear();
    }

    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        //machine animation
        m_Machine.Play(m_StartAnimationName, 0);

        // With a duration of one second or less there is no wait, so the belt move still takes the
        // full second.
        if (duration> m_BeltStartAtLastOneSec)
        {
            float delayTime = duration - m_BeltStartAtLastOneSec;
            await new WaitForSeconds(delayTime);
            
            if (tempId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
            {
                Clear();
                return;
            }
        }
        
        //belt animation
        m_Belt.Play("band", 0);
        
        m_Product.transform.position = m_StartPos;
        m_Product.gameObject.SetActive(true);
        m_ProductMove = DOTween.Sequence();
        m_ProductMove.Append(m_Product.transform.DOMove(m_BeltEndPos.transform.position, m_BeltStartAtLastOneSec).SetEase(Ease.Linear));

        await new WaitForSeconds(m_BeltStartAtLastOneSec);
        
        if (tempId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }
        
        //machine animation
        m_Machine.Play(m_IdleAnimationName, 0);
        m_Belt.state.SetEmptyAnimation(0, 0);
    }
}
