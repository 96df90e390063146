/*
 * Plays a timed production sequence: the machine's "produce" animation runs, then the belt
 * animates while the product slides along X to an end point, and both are reset to idle. OnShow
 * must run before Play, because it caches the natural length of each animation that Play uses to
 * split the given duration. Play captures the current terrain id at its start. After each wait it
 * stops and calls Clear if the terrain changed or the game object is gone.
 */
using DG.Tweening;
using ET;
using Spine.Unity;
using UnityEngine;

public class MakeWineMachine : WoodStackBase
{
    [SerializeField] private SkeletonAnimation m_spineMachine;
    [SerializeField] private SkeletonAnimation m_spineBelt;
    [SerializeField] private Transform m_productEndPos;

    private float m_produceDuration;
    private float m_beltDuration;
    /// <summary>
    /// Share of a too-short duration given to the produce stage; e.g. duration 2 gives produce 1.4s
    /// and belt 0.6s.
    /// </summary>
    private float m_produceRatio = 0.7f;

    public override void OnShow()
    {
        base.OnShow();

        m_produceDuration = m_spineMachine.GetDuration("produce");
        m_beltDuration = m_spineBelt.GetDuration("idle");
    }

    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        int curTerrainId = GameEntity.Terrain.CurrentTerrainId;

        // When there is room for both natural lengths, the belt keeps its own length and produce
        // gets the rest. E.g. produce 3s, belt 1s, duration 5 gives a 4s produce wait.
        if (duration >= m_produceDuration + m_beltDuration)
        {
            float produceDur = duration - m_beltDuration;
            m_spineMachine.Play("produce");
            await new WaitForSeconds(produceDur);

            if (currentLevelIsRefresh())
                return;

            m_spineBelt.Play("idle");
            playProductMoveAnim(m_beltDuration);
            await new WaitForSeconds(m_beltDuration);
            if (currentLevelIsRefresh())
                return;
        }
        else
        {
            float pdu = duration * m_produceRatio;
            float bdu = duration - pdu;

            m_spineMachine.PlayInSec("produce", pdu);
            await new WaitForSeconds(pdu);

            if (currentLevelIsRefresh())
                return;
            
            m_spineBelt.PlayInSec("idle", bdu);
            playProductMoveAnim(bdu);
            await new WaitForSeconds(bdu);

            if (currentLevelIsRefresh())
                return;
        }

        // Reached only when no refresh check fired; clears belt track 0 and returns the machine to
        // idle.
        m_spineBelt.AnimationState.SetEmptyAnimation(0, 0);
        m_spineMachine.Play("idle");
        return;

        bool currentLevelIsRefresh()
        {
            bool v = curTerrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null;

            if (v)
            {
                Clear();
            }

            return v;
        }
    }

    private void playProductMoveAnim(float duration)
    {
        m_Product.SetActive(true);
        m_Product.transform.position = m_StartPos;
        // A linear tween over the same duration as the belt stage, so the product reaches the end
        // point as the stage ends.
        m_Product.transform.DOMoveX(m_productEndPos.position.x, duration).SetEase(Ease.Linear);
    }
}
