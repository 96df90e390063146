/*
 * Runs a peeling machine's start clip on track 0 fitted to the requested duration, with a looping
 * vfx clip layered on track 1. When the time is up, it shows the product and returns to idle,
 * unless the terrain changed or the object is gone.
 */
using System;
using ET;
using UnityEngine;

public class PeelingMachine : WoodStackBase
{
    [SerializeField]
    private Spine.Unity.SkeletonAnimation m_Machine;
    public override void OnShow()
    {
        base.OnShow();
        
        ResetToIdle();
    }
    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        int terrainId = GameEntity.Terrain.CurrentTerrainId;
        m_Machine.PlayInSec("start", duration);
        m_Machine.Play("vfx", 1, true);
        await new UnityEngine.WaitForSeconds(duration);
        if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }

        m_Product.transform.position = m_StartPos;
        m_Product.gameObject.SetActive(true);
        ResetToIdle();

        // Clears track 1 with zero mix time so the vfx layer stops at once while idle keeps
        // playing on track 0.
        m_Machine.state.SetEmptyAnimation(1, 0f);
    }

    private void ResetToIdle()
    {
        m_Machine.Play("idle", 0, true);
    }
}
