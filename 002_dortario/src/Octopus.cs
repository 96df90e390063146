/*
 * Milestone node that swaps the octopus Spine skeleton data for each skin level, loading the asset
 * whose path carries that index. When asked, it first plays a 3.5 s upgrade effect. Levels 1 to 3
 * loop "idle". Levels 4 and 5 loop "idle_01", and each finished cycle may switch at random between
 * "idle_01" and "idle_02". Progress and camera hooks do nothing, and the upgrade phase is reported
 * as lasting 0 seconds.
 */
using System;
using ET;
using Spine;
using Spine.Unity;
using UnityEngine;

public class Octopus: ActMilestoneNodeBase
{
	
    [SerializeField]
    private SkeletonAnimation m_octopusSpine;
    
    [SerializeField]
    private SkeletonAnimation m_upgradePhaseSpine;
    
    /// <summary>
    /// Set before the new data has loaded, so onAnimComplete already goes by the requested level
    /// while loading.
    /// </summary>
    private int m_skinIndex;
    
    /// <summary>
    /// Starts as "idle_01" to match the loop that levels 4 and 5 begin with.
    /// </summary>
    private string m_curAnimName = "idle_01";

    public override float UpgradePhaseAnimDuration { get => 0; }

    private void Start()
    {
        // Complete fires at the end of each loop cycle, and that drives the random switching.
        m_octopusSpine.state.Complete += this.onAnimComplete;
        SetSkin(ActTerrMilestoneCfgHelper.GetCurrentSkinIndex());
    }

    public override void SetProgress(float value) { }

    public override void OnCameraStartMove() { }

    public override void SetSkin(int skinIndex, bool withFX = false, Action onComplete = null)
    {
        if (withFX)
        {
            m_upgradePhaseSpine.SetActive(true);
            // The effect is hidden before the new skin loads; onComplete runs only after that
            // load.
            m_upgradePhaseSpine.PlayInSec("start", 3.5f).OnComplete(t =>
            {
                m_upgradePhaseSpine.SetActive(false);
                _setSkin(skinIndex, onComplete).Coroutine();
            });
        }
        else
        {
            _setSkin(skinIndex, onComplete).Coroutine();
        }
    }

    private void onAnimComplete(TrackEntry trackEntry)
    {
        if (m_skinIndex == 4 || m_skinIndex == 5)
            randomOctopusAnim();
    }

    private async ETTask _setSkin(int skinIndex, Action onComplete = null)
    {
        m_skinIndex = skinIndex;
        var dataAssetPath =
            $"Assets/ResBundles/Spines/ActitivtyTerrain/Activity4/Octopus/Bg_Act4_OctopusLv{skinIndex}_SkeletonData.asset";
        await m_octopusSpine.SetDataAssetAsync(dataAssetPath,"default");
        switch (skinIndex)
        {
            case 1:
            case 2:
            case 3:
                m_octopusSpine.Play("idle", isLoop: true);
                break;
            case 4:
            case 5:
                m_octopusSpine.Play("idle_01", isLoop: true);
                break;
            default:
                Debug.LogError($"不存在 skinIndex = {skinIndex} 的数据！");
                break;
        }
        // Invoked for an unknown index too, after the error is logged.
        onComplete?.Invoke();
    }

    private void randomOctopusAnim()
    {
        var currentEntry = m_octopusSpine.AnimationState.GetCurrent(0);
        // Switches only when track 0 has just completed a cycle. If the random pick equals the
        // current animation, the running loop is left alone.
        if (currentEntry != null && currentEntry.IsComplete)
        {
            var animName = getRandomAnim();
            if (animName != m_curAnimName)
            {
                m_curAnimName = animName;
                m_octopusSpine.Play(m_curAnimName, isLoop: true);
            }
        }

        string getRandomAnim()
        {
            string[] anims = { "idle_01", "idle_02" };
            return anims[UnityEngine.Random.Range(0, anims.Length)];
        }
    }
}
