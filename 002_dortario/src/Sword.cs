/*
 * Shows a sword milestone whose main sprite fades in with phase progress through the material's
 * _FadeAmount property. It swaps the sword and background sprites by skin index when the phase
 * changes. SetSkin with FX first plays the finish effect and then a glow, and blocks progress
 * updates until the sprites are swapped.
 */
using System;
using Spine.Unity;
using UnityEngine;

public class Sword : ActMilestoneNodeBase
{
    [SerializeField] private SpriteRenderer m_Main;
    [SerializeField] private SpriteRenderer m_Bg;
    
    [SerializeField] private SkeletonAnimation m_Mouse;
    [SerializeField] private SkeletonAnimation m_ChangePhaseFX;
    
    [SerializeField] private SkeletonAnimation m_Glow;
    
    public override float UpgradePhaseAnimDuration => 0;
    
    /// <summary>
    /// The property id is looked up once and shared by every Sword.
    /// </summary>
    private static readonly int m_FadeAmount = Shader.PropertyToID("_FadeAmount");

    protected override void Awake()
    {
        base.Awake();
        SetSkin(ActTerrMilestoneCfgHelper.GetCurrentSkinIndex());
    }

    private void Update()
    {
    }

    public override void SetProgress(float value)
    {
        if (!m_CanSetProgress)
        {
            return;
        }
        
        // Progress 0 maps to a fade of 1 and progress 1 to -0.1, so 0.5 gives 0.45; Mathf.Lerp
        // clamps the progress to 0–1.
        m_Main.material.SetFloat(m_FadeAmount, Mathf.Lerp(1f, -0.1f, value));
        
    }

    public override void OnCameraStartMove()
    {
        
    }

    public override void SetSkin(int skinIndex, bool withFX = false, Action onComplete = null)
    {
        if (withFX)
        {
         
            // The sword is shown at full progress and held there while both effects play.
            SetProgress(1);
            m_CanSetProgress = false;
            m_ChangePhaseFX.Play("vfxfinish", 0, false).OnComplete(trackEntry =>
            {
                m_Glow.gameObject.SetActive(true);
                m_Glow.Play("start", 0, false).OnComplete(_ =>
                {
                    m_Glow.gameObject.SetActive(false);
                    m_CanSetProgress = true;
                    // The sprites are swapped only after the glow completes, so the old skin stays
                    // visible during the effects.
                    m_Bg.SetSpritePath($"Assets/ResBundles/UITextures/ActivityTerrain/Activity_1/keng{skinIndex}.png");
                    m_Main.SetSpritePath($"Assets/ResBundles/UITextures/ActivityTerrain/Activity_1/jian{skinIndex}.png");
                    SetProgress(ActTerrMilestoneCfgHelper.GetCurrentPhaseProgress());
                    onComplete?.Invoke();
                });
            });
        }
        else
        {
            // Without FX the sprites and the current phase progress are applied at once, and the
            // callback runs immediately.
            m_CanSetProgress = true;
            m_Bg.SetSpritePath($"Assets/ResBundles/UITextures/ActivityTerrain/Activity_1/keng{skinIndex}.png");
            m_Main.SetSpritePath($"Assets/ResBundles/UITextures/ActivityTerrain/Activity_1/jian{skinIndex}.png");
            SetProgress(ActTerrMilestoneCfgHelper.GetCurrentPhaseProgress());
            onComplete?.Invoke();
        }
    }
    
}
