/*
 * Shows a multi-skin rocket being built piece by piece as activity milestone phases advance. Awake
 * collects one child rocket per skin and records the current skin and phase. SetSkin runs an async
 * sequence. At the maximum phase it shows the final rocket whole. Otherwise, if the skin changed,
 * it plays the previous rocket's last body piece and launch before switching. It then reveals
 * built body parts, the matching shadow and the optional build effect. One shared spine object
 * plays both body and launch animations, so these steps are awaited in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;
using Dortario.Framework;
using Spine;
using Spine.Unity;

public class Rocket : ActMilestoneNodeBase
{
    public Vector2 LaunchRocketSpineLocalPos;
    
    [SerializeField]
    private Transform m_rocketTran;
    [SerializeField]
    private Transform m_rocketShadowTran;
    [SerializeField]
    private SkeletonAnimation m_spineRocket;
    [SerializeField]
    private SkeletonAnimation m_spineRocketBuild;

    /// <summary>
    /// Filled in child order; a 1-based skin index n maps to element n-1.
    /// </summary>
    private List<Transform> m_rocketList = new List<Transform>();
    
    /// <summary>
    /// Holds the skin last shown. Awake stores the same index it passes to SetSkin, so no launch
    /// plays at startup.
    /// </summary>
    private int m_curSkinIndex = -1;
    private int m_prevPhase = -1;
    public override float UpgradePhaseAnimDuration => 0;

    protected override void Awake()
    {
        base.Awake();

        // Both roots are switched on here, and visibility is then controlled per child.
        m_rocketTran.SetActive(true);
        m_rocketShadowTran.SetActive(true);
        m_rocketList.AddRange(Enumerable.Range(0, m_rocketTran.childCount).Select(i => m_rocketTran.GetChild(i)));
        
        m_curSkinIndex = ActTerrMilestoneCfgHelper.GetCurrentSkinIndex();
        m_prevPhase = GameEntity.ActivityTerrain.GetCurPhase();
        SetSkin(ActTerrMilestoneCfgHelper.GetCurrentSkinIndex());
    }

    public override void SetSkin(int skinIndex, bool withFX = false, Action onComplete = null)
    {
        // A local async function lets SetSkin stay synchronous and run its sequence via Coroutine.
        async ETTask setSkinAsync()
        {
            int curPhase = GameEntity.ActivityTerrain.GetCurPhase();
            if (curPhase == ActTerrMilestoneCfgHelper.GetMaxPhase())
            {
                showRocket(m_rocketList.Last());
                // An index of -1 matches no shadow, so all shadows are hidden.
                setRocketShadowActive(-1);
                m_spineRocketBuild.SetActive(false);
            }
            else
            {
                var curRocket = m_rocketList[skinIndex - 1];
                int curRocketIndex = getCurRocketIndex();
                
                m_spineRocketBuild.SetActive(true);
                // Puts the build spine half a unit below the next unbuilt part; when
                // curRocketIndex is -1 this is child 0.
                var pos = curRocket.GetChild(curRocketIndex+1).position + Vector3.up * -0.5f;
                m_spineRocketBuild.transform.position = pos;
                if (m_curSkinIndex != skinIndex)
                {
                    int prevSkinIndex = m_curSkinIndex - 1;
                    var prevRocket = m_rocketList[prevSkinIndex];
                    showRocket(prevRocket);
                    setRocketShadowActive(-1);
                    m_spineRocketBuild.SetActive(false);
                    // Animates the previous rocket's top piece (its last child), positioned from
                    // the config of that skin's highest phase.
                    await playUpdateRocketBody(prevRocket, prevRocket.childCount - 1, getPrevPhase(m_curSkinIndex));
                
                    prevRocket.SetActive(false);
                    // Passes a zero-based index; m_curSkinIndex changes only after the launch has
                    // finished.
                    await playLaunchRocket(m_curSkinIndex - 1);
                    m_curSkinIndex = skinIndex;
                }
                
                showRocket(curRocket);
                // Shows children 0 to curRocketIndex. For example, an index of 1 shows two parts,
                // and -1 shows none.
                for (int i = 0; i < curRocket.childCount; i++)
                {
                    curRocket.GetChild(i).SetActive(i <= curRocketIndex);
                }
                setRocketShadowActive(skinIndex - 1);
                
                // The effect plays only when at least one part is built, using the config of the
                // phase before the current one.
                if (withFX && curRocketIndex >= 0)
                {
                    m_spineRocketBuild.SetActive(false);
                    await playUpdateRocketBody(curRocket, curRocketIndex, curPhase - 1);
                }
                m_prevPhase = curPhase;
            }

            // Every path waits one second before re-showing the build spine and calling
            // onComplete.
            await new WaitForSeconds(1);
            m_spineRocketBuild.SetActive (curPhase != ActTerrMilestoneCfgHelper.GetMaxPhase());
            onComplete?.Invoke();
        }

        setSkinAsync().Coroutine();
    }

    public override void SetProgress(float value)
    {
      
    }

    public override void OnCameraStartMove()
    {
    }

    private async ETTask playLaunchRocket(int skinIndex)
    {
        m_spineRocket.SetActive(true);
        m_spineRocket.transform.localPosition = LaunchRocketSpineLocalPos;
        // The spine skin name is the rocket's child count, for example "4" for four children.
        string spineSkin = getRocketSkinBySkinIndex(skinIndex);
        m_spineRocket.Skeleton.SetSkin(spineSkin);
        m_spineRocket.Play("ready", 0, true);
        await new WaitForSeconds(1);
        m_spineRocket.Play("fly", 0, false).OnComplete(t =>
        {
            m_spineRocket.SetActive(false);
        });
        // The wait covers the fly animation plus one extra second; the spine hides itself when the
        // animation completes.
        await new WaitForSeconds(m_spineRocket.GetDuration("fly") + 1);
    }

    private async ETTask playUpdateRocketBody(Transform rocket, int rocketBodyIndex, int prevPhase)
    {
        m_spineRocket.SetActive(true);
        var prevCfg = ActTerrMilestoneCfgHelper.GetActMilestoneCfgByPhase(prevPhase);
        // The first two extra params are used as the local x and y.
        m_spineRocket.transform.localPosition = new Vector2(prevCfg.ExtraParams[0], prevCfg.ExtraParams[1]);
        string spineSkin = getRocketBodySkin(rocket, rocketBodyIndex);
        m_spineRocket.Skeleton.SetSkin(spineSkin);
        m_spineRocket.Play("start", 0, false).OnComplete(t =>
        {
            m_spineRocket.SetActive(false);
        });
        await new WaitForSeconds(m_spineRocket.GetDuration("start"));
    }

    private void showRocket(Transform rocket)
    {
        m_rocketList.ForEach(b => b.SetActive(false));
        rocket.SetActive(true);
        for (int i = 0; i < rocket.childCount; i++)
        {
            rocket.GetChild(i).SetActive(true);
        }
    }
    
    private void setRocketShadowActive(int index)
    {
        for (int i = 0; i < m_rocketShadowTran.childCount; i++)
        {
            m_rocketShadowTran.GetChild(i).SetActive(i == index);
        }
    }
    
    private int getCurRocketIndex()
    {
        int skinIndex = ActTerrMilestoneCfgHelper.GetCurrentSkinIndex();
        var datas = ActTerrMilestoneCfgHelper.GetActMilestoneCfgList(-1).Where(cfg => cfg.SkinIndex == skinIndex)
            .OrderBy(cfg => cfg.Phase).ToList();
        int curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        // Example: if the skin's phases are 5, 6 and 7 and the current phase is 7, phase 6 is
        // found at index 1. Returns -1 if it is absent.
        return datas.FindIndex(cfg => cfg.Phase == curPhase-1);
    }

    private int getPrevPhase(int skinIndex)
    {
        var datas = ActTerrMilestoneCfgHelper.GetActMilestoneCfgList(-1).Where(cfg => cfg.SkinIndex == skinIndex)
            .OrderBy(cfg => cfg.Phase).ToList();
        // The highest phase for the skin; Last() throws if no config has that skin.
        return datas.Last().Phase;
    }

    private string getRocketSkinBySkinIndex(int skinIndex)
    {
        return m_rocketList[skinIndex].childCount.ToString();
    }

    private string getRocketBodySkin(Transform rocket, int bodyIndex)
    {
        // Index 0 is checked first, so on a single-child rocket it returns "01" rather than the
        // last-child skin.
        if (bodyIndex == 0)
        {
            return "01";
        }
        
        if (bodyIndex == rocket.childCount - 1)
        {
            return "04";
        }
        else if (bodyIndex == rocket.childCount - 2)
        {
            return "03";
        }
        else
        {
            return "02";
        }
    }
}
