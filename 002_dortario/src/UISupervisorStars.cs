/*
 * Colours a row of star icons by quality tier. With k child stars, stars fill in tiers of k each.
 * A star count maps to a tier index into the quality path array and to a count of lit stars within
 * that tier, and path index 0 is the grey star. PlayStarAnimation lights a given number of stars
 * in a given tier and plays the Spine animation on the last lit one.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorStars : UIElement
{
    [UIViewBinding] private uiUISupervisorStars ui;

    private int lastStar = default;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshStars(int nowStar, int maxStar)
    {
        int k = transform.childCount;
        if (k <= 0)
        {
            return;
        }

        // 限制nowStar的范围：不超过maxStar，也不小于0
        if (maxStar > 0)
        {
            nowStar = Mathf.Clamp(nowStar, 0, maxStar);
        }
        else
        {
            // 如果maxStar无效，至少保证nowStar不为负数
            nowStar = Mathf.Max(0, nowStar);
        }

        // 获取品质星星路径数组（0表示灰色，1-n表示各品质）
        string[] qualityPaths = SupervisorConfigHelper.GetQualityStarPaths();
        int maxQuality = qualityPaths.Length - 1; // 最大品质索引

        // nowStar==0时，直接设置为灰色星星
        int nowNumber = nowStar <= 0 ? 0 : Mathf.Min((nowStar - 1) % k + 1, k);

        // 计算当前品质索引（确保不低于1，因为0是灰色）
        int nowLevel = Mathf.Clamp(Mathf.CeilToInt((float)nowStar / k), 1, maxQuality);

        // 获取当前品质的星星路径
        string starPath = qualityPaths[nowLevel];

        for (int i = 0; i < k; i++)
        {
            // Each star child needs an Image on its own first child.
            Image img = transform.GetChild(i).GetChild(0).GetComponent<Image>();
            if (i < nowNumber)
            {
                // 当前品质星星
                img.SetSpritePath(starPath);
            }
            else
            {
                // 灰色星星（索引0）
                img.SetSpritePath(qualityPaths[0]);
            }
        }
    }


    /// <summary>
    /// showStarNumber is 1-based and must be between 1 and childCount; level indexes the path array
    /// directly, with no clamping.
    /// </summary>
    public void PlayStarAnimation(int showStarNumber, int level, Spine.AnimationState.TrackEntryEventDelegate callback)
    {
        string[] array = SupervisorConfigHelper.GetQualityStarPaths();
        SkeletonGraphic skeletonGraphic = transform.GetChild(showStarNumber - 1).GetComponent<SkeletonGraphic>();
        for (int i = 0; i < transform.childCount; i++)
        {
            // Stars up to and including position showStarNumber get the tier sprite, and the rest
            // get grey.
            transform.GetChild(i).GetChild(0).GetComponent<Image>()
                .SetSpritePath(i <= showStarNumber - 1 ? array[level] : array[0]);
        }

        Spine.TrackEntry obj = skeletonGraphic.AnimationState.SetAnimation(0, "start", false);
        obj.Event += callback;
    }
}
