/*
 * Plays a fish machine's Spine cycle fitted to a requested duration, then shows the product at its
 * start position. OnShow must run first, because it caches the in and out clip lengths that Play
 * uses to pick one of three timing cases. After every wait, Play checks that the terrain id it
 * captured still matches and that the game object still exists. If either check fails, it calls
 * Clear and the product stays hidden.
 */
using System;
using ET;
using UnityEngine;

public class FishMachine : WoodStackBase
{
    [SerializeField]
    private Spine.Unity.SkeletonAnimation m_Machine;
    
    private const string m_SpritePath = "Assets/ResBundles/UITextures/EquipIcons/Props/Icon_Activity3_Prod3.png";
    
    private float m_InDuration;
    private float m_OutDuration;

    /// <summary>
    /// Share of a short duration given to each of start_01 and start_02; idle_03 gets the remaining
    /// 0.2.
    /// </summary>
    private const float m_ThreatHold = 0.4f;
    public override void OnShow()
    {
        base.OnShow();
        
        m_InDuration = m_Machine.GetDuration("start_01");
        m_OutDuration = m_Machine.GetDuration("start_02");
        m_Machine.Play("idle_02", 0, true);
    }

    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        float timer = m_OutDuration;
        int terrainId = GameEntity.Terrain.CurrentTerrainId;
        // Strict greater-than is tested first, so a duration approximately equal to the sum but
        // slightly larger lands here with a near-zero idle loop.
        if (duration > m_InDuration + m_OutDuration)
        {
            m_Machine.Play("start_01");
            await new UnityEngine.WaitForSeconds(m_InDuration);
            if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
            {
                Clear();
                return;
            }
            
            m_Machine.Play("idle_03", 0, true);
            // With start_01 at 1s, start_02 at 1s and duration 5, idle_03 loops for 3s before
            // start_02 plays.
            await new UnityEngine.WaitForSeconds(duration - m_InDuration - m_OutDuration);
            if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
            {
                Clear();
                return;
            }
            
            m_Machine.Play("start_02");
        }
        else if (Mathf.Approximately(duration, m_InDuration + m_OutDuration))
        {
            m_Machine.Play("start_01");
            
            await new UnityEngine.WaitForSeconds(m_InDuration);
            if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
            {
                Clear();
                return;
            }
            
            m_Machine.Play("start_02");
        }
        else
        {
            // Duration 2 gives 0.8s for start_01, 0.4s for idle_03 and 0.8s for start_02.
            float idleDuartion = duration * m_ThreatHold;
            timer = duration * m_ThreatHold;
            float idle2Duartion = duration - idleDuartion - timer;
            
            m_Machine.PlayInSec("start_01", idleDuartion);
            
            await new UnityEngine.WaitForSeconds(idleDuartion);
            if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
            {
                Clear();
                return;
            }
            
            m_Machine.Play("idle_03", 0, true);
            
            await new UnityEngine.WaitForSeconds(idle2Duartion);
            if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
            {
                Clear();
                return;
            }
            
            m_Machine.PlayInSec("start_02", timer);
        }

        // timer is start_02's full length, or its 0.4 share in the short case, so the product
        // appears only after the out clip is done.
        await new UnityEngine.WaitForSeconds(timer);
        if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }
        
        m_Product.transform.position = m_StartPos;
        m_Product.SetActive(true);
    }
}
