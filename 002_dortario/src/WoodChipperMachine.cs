/*
 * Plays a wood chipper's Spine animation across one production cycle in three timed stages. First
 * comes the start_02 clip, then start_01 with its vfx tracks, then a short jump of the product
 * from its start position to m_EndPos. The base, vfx, vfx-move and loop animations sit on separate
 * tracks so they play together. The three waits add up to duration, and after each one Play stops
 * through Clear if the terrain changed or the game object is gone.
 */
using Spine.Unity;
using UnityEngine;
using DG.Tweening;
using ET;

public class WoodChipperMachine : WoodStackBase
{
    [SerializeField] private SkeletonAnimation m_Machine;
    private float m_BackDuration;
    private float m_StartDuration;
    private const float m_JumpThreatHold = 0.2f;
    private const float m_JumpDuration = 0.2f;
    [SerializeField] private Transform m_EndPos;
    private Sequence m_ProductJump;
    private const int m_BaseTrack = 0;
    private const int m_VfxTrack = 1;
    private const int m_VfxMoveTrack = 2;
    private const int m_LoopTrack = 3;

    public override void OnShow()
    {
        base.OnShow();
        m_Machine.Play("idle_01", m_BaseTrack);
        m_Machine.Play("loop", m_LoopTrack);

        m_BackDuration = m_Machine.GetDuration("start_02");
        m_StartDuration = m_Machine.GetDuration("start_01");
    }

    public override void Clear()
    {
        base.Clear();

        if (m_ProductJump != null)
        {
            m_ProductJump.Kill();
            m_ProductJump = null;
        }
    }

    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        //machine animation
        float backDuration;
        // If both natural clips fit, start_02 keeps its own length; otherwise it gets 40% of
        // duration, e.g. 1s gives 0.4s.
        if (duration >= m_BackDuration + m_StartDuration)
        {
            backDuration = m_BackDuration;
            m_Machine.Play("start_02", m_BaseTrack, false);
        }
        else
        {
            //start at
            backDuration = duration * 0.4f;
            m_Machine.PlayInSec("start_02", backDuration, m_BaseTrack);
        }

        await new WaitForSeconds(backDuration);
            
        if (tempId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }

        float left = duration - backDuration;
        float hitDuration = m_JumpThreatHold;
        // The jump takes 0.2s unless no more than that remains, in which case it gets a fifth of
        // what is left: e.g. left 0.6 leaves 0.4 for start_01 and 0.2 for the jump, while left 0.1
        // gives 0.08 and 0.02.
        if (left <= hitDuration)
        {
            hitDuration = left * 0.2f;
        }
            
        left -= hitDuration;
        
        m_Machine.PlayInSec("start_01",left, m_BaseTrack);
        //拆
        m_Machine.PlayInSec("vfxmove", left, m_VfxMoveTrack);
        
        m_Machine.Play("vfx", m_VfxTrack, true);
        await new WaitForSeconds(left);
            
        if (tempId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }
            
            // product jump animation
        m_Product.transform.position = m_StartPos;
        m_Product.SetActive(true);
        
        m_ProductJump = DOTween.Sequence();
        m_ProductJump.Append(m_Product.transform.DOJump(m_EndPos.position, 1, 1, hitDuration));
        
        m_ProductJump.SetAutoKill(true);
        m_ProductJump.SetEase(Ease.InCubic);
        m_ProductJump.Play();
        await new WaitForSeconds(hitDuration);
            
            
        if (tempId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }
            
            // idle
        m_Machine.Play("idle_01", m_BaseTrack);
        // Emptying the two vfx tracks stops the effects; the loop track keeps playing.
        m_Machine.state.SetEmptyAnimation(m_VfxTrack, 0);
        m_Machine.state.SetEmptyAnimation(m_VfxMoveTrack, 0);
    }
}
