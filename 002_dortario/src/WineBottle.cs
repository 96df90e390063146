/*
 * Shows a wine bottle that fills in 20% steps as milestone phases advance, with one spine skin per
 * skin index. Awake records the skin index and phase the bottle starts with. Start then sets the
 * matching skin and a static fill pose. SetSkin animates from that recorded state to the current
 * one. If the skin index changed, the old skin fills to 100, a full effect plays, and the new skin
 * fills from 0. Skins are named "0" plus the index, fill steps "to20" to "to100", and static poses
 * by progress number or "full".
 */
using System;
using ET;
using Spine.Unity;
using UnityEngine;

public class WineBottle : ActMilestoneNodeBase
{
    [SerializeField] private SkeletonAnimation m_spineWine;
    [SerializeField] private SkeletonAnimation m_spineFullVfx;
    [SerializeField] private SkeletonAnimation m_spineStage;

    /// <summary>
    /// Both stay -1 until Awake reads the real values.
    /// </summary>
    private int m_prevSkinIndex = -1;
    private int m_prevPhase = -1;
    
    public override float UpgradePhaseAnimDuration => 0;

    protected override void Awake()
    {
        base.Awake();
        m_spineFullVfx.SetActive(false);
        playStageSpine();

        m_prevSkinIndex = ActTerrMilestoneCfgHelper.GetCurrentSkinIndex();

        m_prevPhase = GameEntity.ActivityTerrain.GetCurPhase();
    }

    private void Start()
    {
        initSkin();
    }

    public override void SetProgress(float value)
    {
    }

    public override void OnCameraStartMove()
    {
    }

    public override void SetSkin(int skinIndex, bool withFX = false, Action onComplete = null)
    {
        // Runs without being awaited, so SetSkin returns before any animation ends; callers learn
        // of completion only through onComplete, about one second after the last fill step.
        Async().Coroutine();
        return;
        async ETTask Async()
        {
            var curPhase = GameEntity.ActivityTerrain.GetCurPhase();
            var prevExp = getCurWineProgressByPhase(m_prevPhase);
            var curExp = getCurWineProgressByPhase(curPhase);

            // At the max phase the fill target is 100 and the final pose is "full" instead of a
            // progress number.
            if (curPhase == ActTerrMilestoneCfgHelper.GetMaxPhase())
            {
                if (m_prevSkinIndex != skinIndex)
                {
                    setSpineWineSkin($"0{m_prevSkinIndex}");
                    await playWineUpAnim(prevExp, 100);
                    await playWineFullAnim();
                    setSpineWineSkin($"0{skinIndex}");
                    await playWineUpAnim(0, 100);
                    m_prevSkinIndex = skinIndex;
                }
                else
                {
                    setSpineWineSkin($"0{skinIndex}");
                    await playWineUpAnim(prevExp, 100);
                }

                m_spineWine.Play("full");
            }
            else
            {
                if (m_prevSkinIndex != skinIndex)
                {
                    setSpineWineSkin($"0{m_prevSkinIndex}");
                    await playWineUpAnim(prevExp, 100);
                    await playWineFullAnim();
                    setSpineWineSkin($"0{skinIndex}");
                    await playWineUpAnim(0, curExp);
                    m_prevSkinIndex = skinIndex;
                }
                else
                {
                    setSpineWineSkin($"0{skinIndex}");
                    await playWineUpAnim(prevExp, curExp);
                }

                m_spineWine.Play($"{curExp}");
            }

            // Saved only after the animations, so the next call starts filling from this phase's
            // progress.
            m_prevPhase = curPhase;
            await new WaitForSeconds(1);
            onComplete?.Invoke();
        }
    }

    private void initSkin()
    {
        setSpineWineSkin($"0{ActTerrMilestoneCfgHelper.GetCurrentSkinIndex()}");

        int phase = GameEntity.ActivityTerrain.GetCurPhase();

        if (phase == ActTerrMilestoneCfgHelper.GetMaxPhase())
        {
            m_spineWine.Play("full");
            return;
        }

        int curProgress = getCurWineProgressByPhase(phase);
        m_spineWine.Play($"{curProgress}");
    }

    private async ETTask playWineUpAnim(int startProgress, int endProgress)
    {
        // Each step plays the next "to" animation and waits its length. E.g. 20 to 60 plays to40
        // then to60. Equal start and end play nothing.
        for (int i = startProgress + 20; i <= endProgress; i += 20)
        {
            string startAnimName = $"to{i}";
            m_spineWine.Play(startAnimName, 0, false);
            await new WaitForSeconds(m_spineWine.GetDuration(startAnimName));
        }
    }

    private async ETTask playWineFullAnim()
    {
        // The effect uses stage track 3 so it layers over the idle tracks 1 and 2 set in
        // playStageSpine. Track 3 is emptied once the wine "start" animation's length has passed.
        m_spineWine.Play("start", 0, false);

        m_spineFullVfx.SetActive(true);
        m_spineFullVfx.Play("start", 0, false);
        m_spineStage.Play("idle_03", 3, true);
        await new WaitForSeconds(m_spineWine.GetDuration("start"));
        
        m_spineStage.state.SetEmptyAnimation(3, 0);
        m_spineFullVfx.SetActive(false);
    }
    
    private void setSpineWineSkin(string skinName)
    {
        m_spineWine.skeleton.SetSkin(skinName);
        // Resets slots to the setup pose so attachments from the newly set skin take effect.
        m_spineWine.Skeleton.SetSlotsToSetupPose();
    }
    
    private void playStageSpine()
    {
        m_spineStage.Play("cat");
        m_spineStage.Play("idle_01", 1, true);
        m_spineStage.Play("idle_02", 2, true);
    }

    private int getCurWineProgressByPhase(int phase)
    {
        // For phases from 1 this cycles every five phases: 1 gives 0, 2 gives 20, 5 gives 80, and
        // 6 gives 0 again.
        int v = (phase - 1) % 5;

        if (v == 0)
            return 0;
        
        return v * 20;
    }
}
