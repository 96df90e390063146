/*
 * Drives a lumberjack Spine character chopping a tree for a requested duration, then shows the
 * product at its start position and returns him to the lazy loop. OnShow dresses the character and
 * caches the chop clip length, which Play compares with the duration. Each "action" event in the
 * chop clip calls onHit, which makes the tree play its hit clip once and then loop idle again.
 */
using ET;
using UnityEngine;

public class LumberjackAndHisTMDTree : WoodStackBase
{
    
    [SerializeField]
    private Spine.Unity.SkeletonAnimation m_Lumberjack;
    
    [SerializeField]
    private Spine.Unity.SkeletonAnimation m_Tree;

    private float m_ActionDuration;
    
    private const string m_ActionName = "normal/action_wood";
    private const string m_LazyName = "normal/lazy";

    public override void OnShow()
    {
        string[] skins = {"EYE/Male", "Skin/Black"};
        m_Lumberjack.SetSkin(skins);
        // Attachment swaps are started with Coroutine() and not awaited, so OnShow goes on while
        // the textures load.
        m_Lumberjack.ChangeSkinAttachment("Weapon_R", "Weapon", "Assets/ResBundles/UITextures/EquipSkins/Lumberjack_Weapon_R_A.png").Coroutine();
        m_Lumberjack.ChangeSkinAttachment("suit", "Suit", "Assets/ResBundles/UITextures/EquipSkins/Lumberjack_suit_A.png").Coroutine();
        m_Lumberjack.ChangeSkinAttachment("Foot_L", "Shoes", "Assets/ResBundles/UITextures/EquipSkins/Common_Shoes_A.png").Coroutine();
        m_Lumberjack.ChangeSkinAttachment("Foot_R", "Shoes", "Assets/ResBundles/UITextures/EquipSkins/Common_Shoes_A.png").Coroutine();
        m_Lumberjack.ChangeSkinAttachment("helmet", "Helmet", "Assets/ResBundles/UITextures/EquipSkins/Lumberjack_helmet_A.png").Coroutine();
        
        m_Lumberjack.Play(m_LazyName,0, true);
        m_ActionDuration = m_Lumberjack.GetDuration(m_ActionName);
        
        base.OnShow();
    }


    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        int terrainId = GameEntity.Terrain.CurrentTerrainId;
        // A duration no longer than one chop fits a single chop to it; a longer one loops the
        // chop, so the tree can be hit several times.
        if (duration <= m_ActionDuration)
        {
            m_Lumberjack.PlayInSec(m_ActionName, duration).OnEvent("action",()=>onHit());
        }
        else
        {
            m_Lumberjack.Play(m_ActionName,0, true).OnEvent("action",()=>onHit());
        }

        await new UnityEngine.WaitForSeconds(duration);
        // If the terrain changed or the object is gone during the wait, Clear runs and the
        // lumberjack is not reset to lazy here.
        if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }
        
        m_Product.SetActive(true);
        m_Product.transform.position = m_StartPos;
        
        m_Lumberjack.Play(m_LazyName,0, true);
    }

    private void onHit()
    {
        m_Tree.Play("hit",0, false).OnComplete((track)=>onHitEnd(track));
    }

    private void onHitEnd(Spine.TrackEntry trackEntry)
    {
        m_Tree.Play("idle",0, true);
    }
}
