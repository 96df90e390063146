/*
 * Shows a ship split between an old and a new sprite by a "_Position" shader float, with a smoke
 * particle that moves along it as the activity phase advances. Phases fold into a five-step season
 * index with (phase - 1) % 5, so phase 7 gives index 1. Awake places the smoke and sprites
 * directly for the current phase. SetSkin plays the upgrade Spine clip, tweens the smoke and
 * shader values over SmokeMoveDuration, swaps the sprite paths and then invokes the callback. The
 * isCrossPhase flag carries across these delayed callbacks to lengthen the final wait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Sirenix.Utilities;
using UnityEngine;

public class SailingShip : ActMilestoneNodeBase
{
    [Header("烟雾移动持续时间(秒)")]
    public float SmokeMoveDuration = 2f;
    
    [Header("烟雾x轴位置")]
    public List<float> SmokePosXList = new List<float>();

    [Header("烟雾到达船尾时的附加参数（烟雾长度，烟雾y轴位置）")]
    public List<Vector2> ShipBackExtParam = new List<Vector2>();

    /// <summary>
    /// Set when the smoke must first sweep to the stern and restart, so SetSkin's callback waits
    /// one extra SmokeMoveDuration; cleared just before that callback runs.
    /// </summary>
    private bool isCrossPhase;

    [SerializeField]
    private SpriteRenderer m_oldShipSprite;

    [SerializeField]
    private SpriteRenderer m_newShipSprite;

    [SerializeField]
    private ParticleSystem m_smokeParticle;

    [SerializeField]
    private Spine.Unity.SkeletonAnimation m_upgradePhaseSpine;

    private readonly string m_shaderPosition = "_Position";

    private readonly int m_totalShipPhase = 5;

    private Material m_newShipMateril;
    private Material m_oldShipMateril;

    public override float UpgradePhaseAnimDuration => 0;

    protected override void Awake()
    {
        base.Awake();

        // Renderer.material returns an instance for each renderer, so the shader writes below
        // affect only these two sprites.
        m_newShipMateril = m_newShipSprite.material;
        m_oldShipMateril = m_oldShipSprite.material;

        initSkin();
    }

    private void Update()
    {
    }

    public override void SetProgress(float value)
    {
    }

    public override void OnCameraStartMove()
    {
    }

    public override void SetSkin(int skinIndex, bool withFX = false, Action onComplete = null)
    {
        m_upgradePhaseSpine.Play("start", 0, false).OnComplete(track =>
        {
            var curPhase = GameEntity.ActivityTerrain.GetCurPhase();
            // The phase is read when the start clip completes, not when SetSkin is called.
            var curPhaseInSeason = (curPhase - 1) % m_totalShipPhase; //0-4

            if (curPhase != ActTerrMilestoneCfgHelper.GetMaxPhase())
            {
                m_smokeParticle.SetActive(true);
                if (curPhaseInSeason == 0)
                {
                    to100percent();
                }
                else if (SmokePosXList[curPhaseInSeason] <= m_smokeParticle.transform.localPosition.x)
                {
                    isCrossPhase = true;
                    to100percent(() => between0and80percent());
                }
                else
                {
                    between0and80percent();
                }
            }
            else
            {
                to100percent(() =>
                {
                    m_smokeParticle.SetActive(false);
                    m_oldShipMateril.SetFloat(m_shaderPosition, 0.5f);
                    m_newShipMateril.SetFloat(m_shaderPosition, -0.5f);
                });
            }

            // Sprite paths swap once the smoke tween time has passed; skinIndex 3 loads old
            // Sp3_Chuan_02 and new Sp3_Chuan_03.
            GameEntity.TimerCtrl.Delay(SmokeMoveDuration, () =>
            {
                int lastSkinIndex = skinIndex - 1;
                int currentSkinIndex = skinIndex;

                m_oldShipSprite.SetSpritePath(
                    $"Assets/ResBundles/UITextures/ActivityTerrain/Activity_3/Sp3_Chuan_0{lastSkinIndex}.png");
                m_newShipSprite.SetSpritePath(
                    $"Assets/ResBundles/UITextures/ActivityTerrain/Activity_3/Sp3_Chuan_0{currentSkinIndex}.png");

                GameEntity.TimerCtrl.Delay(isCrossPhase ? SmokeMoveDuration : 0, () =>
                {
                    isCrossPhase = false;
                    onComplete?.Invoke();
                });
            });
        });
    }

    private void initSkin()
    {
        var curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        var curPhaseInSeason = (curPhase - 1) % m_totalShipPhase; //0-4

        var curCfg = ActTerrMilestoneCfgHelper.GetActMilestoneCfgByPhase(curPhase);
        if (curPhase != ActTerrMilestoneCfgHelper.GetMaxPhase())
        {
            m_smokeParticle.SetActive(true);
            var shape = m_smokeParticle.shape;
            // Smoke length comes from ExtraParams[0] and its y position from ExtraParams[1] of the
            // phase config.
            shape.scale = new Vector3(0.5f, curCfg.ExtraParams[0], 1);
            m_smokeParticle.transform.localPosition =
                new Vector2(SmokePosXList[curPhaseInSeason], curCfg.ExtraParams[1]);
            // An ExtraParams[0] of 13 gives a burst count of ceil(13 / 6) = 3.
            setParticleBurst(m_smokeParticle, Mathf.CeilToInt(curCfg.ExtraParams[0] / 6f));
            // Index 0 gives 0.5, index 2 gives 0.1 and index 4 gives -0.3; the old sprite gets the
            // negated value.
            var offset = Mathf.Lerp(0.5f, -0.5f, curPhaseInSeason * 0.2f);
            m_oldShipMateril.SetFloat(m_shaderPosition, -1 * offset);
            m_newShipMateril.SetFloat(m_shaderPosition, offset);
        }
        else
        {
            m_smokeParticle.SetActive(false);
            m_oldShipMateril.SetFloat(m_shaderPosition, 0.5f);
            m_newShipMateril.SetFloat(m_shaderPosition, -0.5f);
        }

        var deSeasonCurSkinIndex = curCfg.SkinIndex;
        var lastSkinIndex = deSeasonCurSkinIndex - 1;
        var currentSkinIndex = deSeasonCurSkinIndex;

        m_oldShipSprite.SetSpritePath(
            $"Assets/ResBundles/UITextures/ActivityTerrain/Activity_3/Sp3_Chuan_0{lastSkinIndex}.png");
        m_newShipSprite.SetSpritePath(
            $"Assets/ResBundles/UITextures/ActivityTerrain/Activity_3/Sp3_Chuan_0{currentSkinIndex}.png");
    }

    private void between0and80percent()
    {
        var curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        var curPhaseInSeason = (curPhase - 1) % m_totalShipPhase; //0-4
        var curCfg = ActTerrMilestoneCfgHelper.GetActMilestoneCfgByPhase(curPhase);

        //烟雾粒子的模型参数X轴和Y轴
        //烟雾x
        float tempScaleY = 0;
        var tempShape = m_smokeParticle.shape;
        // The getter reads the live shape, the setter only stores to tempScaleY, and OnUpdate
        // writes the full scale, keeping x at 0.5 and z at 1.
        DOTween.To(() => tempShape.scale.y, (x) => tempScaleY = x, curCfg.ExtraParams[0], SmokeMoveDuration)
            .OnUpdate(() => { tempShape.scale = new Vector3(0.5f, tempScaleY, 1); });

        //烟雾y
        Vector2 tarPos = new Vector2(SmokePosXList[curPhaseInSeason], curCfg.ExtraParams[1]);
        m_smokeParticle.transform.DOLocalMove(tarPos, SmokeMoveDuration);

        //烟雾粒子发射器爆发次数
        setParticleBurst(m_smokeParticle, Mathf.CeilToInt(curCfg.ExtraParams[0] / 6f));

        //烟雾移动时动态调整
        var offset = Mathf.Lerp(0.5f, -0.5f, curPhaseInSeason * 0.2f);
        DOTween.To(() => m_oldShipMateril.GetFloat(m_shaderPosition), (x) => m_oldShipMateril.SetFloat(m_shaderPosition, x), -offset, SmokeMoveDuration);
        DOTween.To(() => m_newShipMateril.GetFloat(m_shaderPosition), (x) => m_newShipMateril.SetFloat(m_shaderPosition, x), offset, SmokeMoveDuration);
    }

    private void to100percent(Action onComplete = null)
    {
        var curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        var curPhaseInSeason = (curPhase - 1) % m_totalShipPhase; //0-4

        //烟雾粒子的模型参数X轴和Y轴
        //烟雾x

        float tempScaleY = 0;
        var tempShape = m_smokeParticle.shape;

        var xvalue = ShipBackExtParam[curPhaseInSeason].x;

        DOTween.To(() => tempShape.scale.y, (x) => tempScaleY = x, xvalue, SmokeMoveDuration)
            .OnUpdate(() => { tempShape.scale = new Vector3(0.5f, tempScaleY, 1); });

        //烟雾y
        var yValue = ShipBackExtParam[curPhaseInSeason].y;

        Vector2 tarPos = new Vector2(SmokePosXList.Last(), yValue);
        m_smokeParticle.transform.DOLocalMove(tarPos, SmokeMoveDuration);

        //烟雾粒子发射器爆发次数
        setParticleBurst(m_smokeParticle, Mathf.CeilToInt(xvalue / 6f));

        // Tweens to the end state of old 0.5 and new -0.5. On completion, the smoke jumps back to
        // the first x and the values flip to old -0.5 and new 0.5, the same state index 0 sets.
        DOTween.To(() => m_oldShipMateril.GetFloat(m_shaderPosition),
            (x) => m_oldShipMateril.SetFloat(m_shaderPosition, x), 0.5f, SmokeMoveDuration);
        DOTween.To(() => m_newShipMateril.GetFloat(m_shaderPosition),
                (x) => m_newShipMateril.SetFloat(m_shaderPosition, x), -0.5f, SmokeMoveDuration)
            .OnComplete(() =>
            {
                m_smokeParticle.transform.SetLocalPositionX(SmokePosXList.First());
                m_oldShipMateril.SetFloat(m_shaderPosition, -0.5f);
                m_newShipMateril.SetFloat(m_shaderPosition, 0.5f);
                onComplete?.Invoke();
            });
    }

    //设置烟雾粒子爆发的次数
    private void setParticleBurst(ParticleSystem particle, int count)
    {
        var burstmodule = particle.emission;
        // A burst is a struct copy, so after its count changes it must be written back with
        // SetBurst; the particle needs a burst at index 0.
        var burst = burstmodule.GetBurst(0);
        burst.count = new ParticleSystem.MinMaxCurve(count);
        burstmodule.SetBurst(0, burst);
    }
}
