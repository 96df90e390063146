/*
 * Plays the idle, fire and action Spine animations when shown; its Play override does nothing and
 * completes at once.
 */
using UnityEngine;
using Dortario.Game;
using ET;
using Spine.Unity;

/// <summary>
/// 超级瓷骗
/// </summary>
public class Crucible : DongHuaableBase
{
    [SerializeField] private SkeletonAnimation m_spineCrucible;
    public override void OnShow()
    {
        base.OnShow();
        
        m_spineCrucible.Play("idle");    
        m_spineCrucible.Play("fire",1);
        m_spineCrucible.Play("action",2);
    }
    
    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
    }
}
