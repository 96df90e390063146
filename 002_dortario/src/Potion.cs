/*
 * Drives a Spine potion bottle whose liquid level follows the activity phase and whose row of
 * diamonds marks finished skins. Awake records the current skin index and phase, and Start shows
 * that state at once. Each SetSkin call animates from the recorded phase to the current one in
 * 20-point liquid steps, then stores the new phase. When the skin index has changed, the bottle
 * first fills under the old skin and lights that skin's diamond, then refills under the new skin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Spine;
using Spine.Unity;
using UnityEngine;

public class Potion : ActMilestoneNodeBase
{
    [SerializeField]
    private SkeletonAnimation m_spinePotion;
    [SerializeField]
    private Transform m_diamondListTran;
    private int m_prevSkinIndex = -1;
    private int m_prevPhase = -1;
    /// <summary>
    /// Filled in Awake from the children of m_diamondListTran in sibling order, so diamond i is
    /// child i.
    /// </summary>
    List<SkeletonAnimation> m_spineDiamondList = new();
    public override float UpgradePhaseAnimDuration => 0;

    protected override void Awake()
    {
        base.Awake();
        m_prevSkinIndex = ActTerrMilestoneCfgHelper.GetCurrentSkinIndex();
        m_prevPhase = GameEntity.ActivityTerrain.GetCurPhase();
        // init diamond list
        m_spineDiamondList.AddRange(Enumerable.Range(0, m_diamondListTran.childCount).Select(i => m_diamondListTran.GetChild(i).GetComponent<SkeletonAnimation>()));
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
        // The sequence is started without being awaited, so SetSkin returns before the animation
        // ends; onComplete marks the real end.
        PlaySkinCoroutine(skinIndex, onComplete).Coroutine();
    }

    private void initSkin()
    {
        // Skin names are the index with a leading zero, so index 2 gives "02".
        setSpineWineSkin($"0{ActTerrMilestoneCfgHelper.GetCurrentSkinIndex()}");
        var curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        if (curPhase == ActTerrMilestoneCfgHelper.GetMaxPhase())
        {
            SpineExtension.Play(m_spinePotion, "100", 0, true);
            m_spineDiamondList.ForEach(item => SpineExtension.Play(item, "start", 0, false));
        }
        else
        {
            var progress = getCurWineProgressByPhase(curPhase);
            SpineExtension.Play(m_spinePotion, $"{progress}", 0, true);
            for (int i = 0; i < m_spineDiamondList.Count; i++)
            {
                // Diamonds below the previous skin index show "start". With index 3, diamonds 0
                // and 1 play "start" and the rest play "idle".
                if (i + 1 < m_prevSkinIndex)
                {
                    SpineExtension.Play(m_spineDiamondList[i], "start", 0, false);
                }
                else
                {
                    SpineExtension.Play(m_spineDiamondList[i], "idle", 0, false);
                }
            }
        }
        // Bubbles loop on track 1, layered over the liquid animation on track 0.
        SpineExtension.Play(m_spinePotion, "bubble", 1, true);
    }

    private async ETTask PlaySkinCoroutine(int skinIndex, Action onComplete = null)
    {
        var curPhase = GameEntity.ActivityTerrain.GetCurPhase();

        var startProgress = getCurWineProgressByPhase(m_prevPhase);
        var endProgress = getCurWineProgressByPhase(curPhase);

        // At the top phase the bottle ends at 100 and no looping level clip is set afterwards.
        if (curPhase == ActTerrMilestoneCfgHelper.GetMaxPhase())
        {
            if (m_prevSkinIndex != skinIndex)
            {
                setSpineWineSkin($"0{m_prevSkinIndex}"); // 瓶皮和进度条pre皮肤匹配
                await playWineUpAnim(startProgress, 100);
                await playWineFullAnim();
                await PlayDiamondAnim();
                setSpineWineSkin($"0{skinIndex}"); // 酒瓶变成下一个皮肤
                await playWineUpAnim(0, 100);
                m_prevSkinIndex = skinIndex;
            }
            else
            {
                setSpineWineSkin($"0{skinIndex}"); // 瓶皮和进度条cur皮肤匹配
                await playWineUpAnim(startProgress, 100);
                // With the skin unchanged, the diamond lit is skinIndex - 1 instead of the default
                // taken from the stored skin.
                await PlayDiamondAnim(skinIndex - 1);
            }
        }
        else
        {
            if (m_prevSkinIndex != skinIndex)
            {
                setSpineWineSkin($"0{m_prevSkinIndex}"); // 瓶皮和进度条pre皮肤匹配
                await playWineUpAnim(startProgress, 100);
                await playWineFullAnim();
                await PlayDiamondAnim();
                setSpineWineSkin($"0{skinIndex}"); // 酒瓶变成下一个皮肤
                await playWineUpAnim(0, endProgress);
                m_prevSkinIndex = skinIndex;
            }
            else
            {
                setSpineWineSkin($"0{skinIndex}"); // 瓶皮和进度条cur皮肤匹配
                await playWineUpAnim(startProgress, endProgress);
            }
            SpineExtension.Play(m_spinePotion, $"{endProgress}", 0, true);
            SpineExtension.Play(m_spinePotion, "bubble", 1, true);
        }
        m_prevPhase = curPhase;

        await new WaitForSeconds(1); // wait for WBcloud animation
        onComplete?.Invoke();
    }

    private async ETTask playWineUpAnim(int startProgress, int endProgress)
    {
        // Plays one "toN" clip for each 20-point step after startProgress up to endProgress,
        // waiting out each clip. From 40 to 100 it plays to60, to80 and to100. If endProgress is
        // less than 20 above startProgress, nothing plays.
        for (int progress = startProgress + 20; progress <= endProgress; progress += 20)
        {
            var animName = $"to{progress}";
            SpineExtension.Play(m_spinePotion, animName, 0, false);
            await new WaitForSeconds(SpineExtension.GetDuration(m_spinePotion, animName));
        }
    }

    private async ETTask playWineFullAnim()
    {
        SpineExtension.Play(m_spinePotion, "start", 0, false); // play bao woa roll
        await new WaitForSeconds(SpineExtension.GetDuration(m_spinePotion, "start"));
    }

    private async ETTask PlayDiamondAnim(int diamondIndex = -1)
    {
        // By default it lights the diamond of the previous skin, one below that skin's index
        // because the list is zero-based.
        if (diamondIndex < 0)
            diamondIndex = m_prevSkinIndex - 1;
        var curVisualDiamond = m_spineDiamondList[diamondIndex];
        SpineExtension.Play(curVisualDiamond, "start", 0, false);
        await new WaitForSeconds(SpineExtension.GetDuration(curVisualDiamond, "start"));
    }

    private void setSpineWineSkin(string skinName)
    {
        m_spinePotion.skeleton.SetSkin(skinName);
        // Resetting the slots to the setup pose makes the new skin's attachments show at once.
        m_spinePotion.Skeleton.SetSlotsToSetupPose();
    }

    private int getCurWineProgressByPhase(int phase)
    {
        // Phases cycle in groups of five: phase 1 gives 0, phase 3 gives 40, phase 5 gives 80 and
        // phase 6 gives 0 again. For a phase below 1 the C# remainder is negative, so the result
        // is negative as well.
        var tmpP = (phase - 1) % 5;
        if (tmpP == 0)
        {
            return 0;
        }
        return tmpP * 20;
    }
}
