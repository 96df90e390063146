/*
 * Shows the global reward track: a strip of award nodes in a scroll view, the shared rose count, a
 * percentage of the top goal, and a slider whose fill follows the scrolled nodes. OnAwake creates
 * one UIValentinesDayProgressAward per global config under the scroll content. The
 * `ValentinesDay_TabChange` event with value 1 then runs UpdateView. UpdateProgress picks a node
 * to follow and an extra horizontal offset, storing both in fields. OnScrollViewValueChanged reads
 * those fields on every scroll, so the fill keeps matching the moving nodes. UpdateProgress needs
 * OnAwake to have finished filling awardList, or it has nothing to follow.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using ET;

public class UIValentinesDayGlobal : UIElement
{
    [UIViewBinding]
    private uiUIValentinesDayGlobal ui;

    /// <summary>
    /// Kept in config order; UpdateProgress treats the first entry as the lowest level and the last
    /// entry as the highest.
    /// </summary>
    private readonly List<UIValentinesDayProgressAward> awardList = new List<UIValentinesDayProgressAward>();

    private RectTransform sliderRect;
    /// <summary>
    /// Written only by UpdateProgress and read by OnScrollViewValueChanged; while it is null the
    /// scroll callback leaves the slider alone.
    /// </summary>
    private RectTransform followTrans;
    /// <summary>
    /// Extra slider-local distance added to the followed node's x, so the fill can stop between two
    /// nodes.
    /// </summary>
    private float offsetX;

    protected override async ETTask OnAwake()
    {
        sliderRect = ui.Slider.GetComponent<RectTransform>();
        ui.ScrollView.onValueChanged.AddListener(OnScrollViewValueChanged);

        var config = ValentinesDayCfgHelper.GetMaxLevelGlobalCfg();
        var tempArr = ValentinesDayCfgHelper.GetAllGlobalConfig();
        foreach (var globalConfig in tempArr)
        {
            var elem =
                await GameEntity.UICtrl.CreateElement<UIValentinesDayProgressAward>(ui.ScrollView.content.transform,
                    "Assets/ResBundles/Prefabs/UI/ValentinesDay/UIValentinesDayProgressAward.prefab",
                    this);
            // Every node gets the top level's candy count, so each label shows its share of the
            // final goal rather than a raw amount.
            elem.InitView(globalConfig, config.CandyCount);
            awardList.Add(elem);
        }

        // Forces the layout to rebuild at once, so node positions read later already include the
        // elements just added.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ScrollView.content.GetComponent<RectTransform>());
    }

    protected override void OnDestroy()
    {
        awardList.ForEach(x => x.Destroy());
        awardList.Clear();
    }

    public void UpdateView()
    {
        UpdateRoseCount();
        UpdateRoseLevel();
        UpdateProgress();
    }

    private void UpdateRoseCount()
    {
        ui.GlobalPropCount.SetCurrencyCountText(GameEntity.DataCtrl.ValentinesDay.GlobalRoseCount);
    }

    private void UpdateRoseLevel()
    {
        var maxCandyCount = ValentinesDayCfgHelper.GetMaxLevelGlobalCfg().CandyCount;
        // Example: 300 roses against a top goal of 1200 gives 0.25, shown as "25%"; counts above
        // the goal clamp to 100%.
        var progress = Mathf.Clamp01(GameEntity.DataCtrl.ValentinesDay.GlobalRoseCount / (float)maxCandyCount);
        ui.LevelText.SetText(string.Format("{0:F0}%", progress * 100));
    }

    private void UpdateProgress()
    {
        var normalizedPosition = ui.ScrollView.normalizedPosition;
        // Measures at scroll position (0,0) so the node distances below are taken from one fixed
        // layout; the caller's scroll position is restored afterwards.
        ui.ScrollView.normalizedPosition = new Vector2(0, 0);
        var curCfg = ValentinesDayCfgHelper.GetCurrentGlobalCfg();
        var currentLevel = curCfg != null ? curCfg.Lv : 0;
        var completeCandies = GameEntity.DataCtrl.ValentinesDay.GlobalRoseCount;

        // 计算跟随的刻度的位置和右间隔距离
        for (var i = 0; i < awardList.Count; i++)
        {
            var node = awardList[i];
            node.UpdateView(completeCandies);
            // Below level 1 the fill runs from the slider's left edge toward the first node.
            // Example: 25 of 100 candies and a node 200 units from xMin gives value 0.75 and
            // offsetX -150, so the fill ends 50 units in.
            if (i == 0 && currentLevel <= 0)
            {
                followTrans = node.GetNodeTrans();
                var rect = sliderRect.rect;
                var left =
                    sliderRect.InverseTransformPoint(followTrans.transform.position).x - rect.xMin;
                var cfg = ValentinesDayCfgHelper.GetGlobalConfigByLevel(1);
                var value = Mathf.Clamp01((cfg.CandyCount - completeCandies) / (float)cfg.CandyCount);
                offsetX = -value * left;
            }
            else if (i == awardList.Count - 1 && currentLevel >= node.Lv)
            {
                followTrans = node.GetNodeTrans();
                offsetX = 999;
            }
            else if (node.Lv == currentLevel)
            {
                followTrans = node.GetNodeTrans();
                var next = awardList.Find(x => x.Lv == currentLevel + 1);
                if (next != null)
                {
                    var left = sliderRect.InverseTransformPoint(followTrans.transform.position).x;
                    var right = sliderRect.InverseTransformPoint(next.GetNodeTrans().transform.position).x;
                    var cfg = ValentinesDayCfgHelper.GetGlobalConfigByLevel(currentLevel + 1);
                    var step = Mathf.InverseLerp(curCfg.CandyCount, cfg.CandyCount, completeCandies);
                    offsetX = step * (right - left);
                }
                else
                {
                    // With no node for the next level, the fill stops exactly at the current node.
                    offsetX = 0;
                }
            }
        }

        ui.ScrollView.normalizedPosition = normalizedPosition;
        // Recomputes the fill right away instead of waiting for a scroll event.
        OnScrollViewValueChanged(default);
    }

    private void OnScrollViewValueChanged(Vector2 value)
    {
        if (followTrans == null)
        {
            return;
        }

        var worldPos = followTrans.transform.position;
        var localPos = sliderRect.InverseTransformPoint(worldPos);
        var rect = sliderRect.rect;
        // The fill is the followed node's distance from the slider's left edge plus offsetX, as a
        // fraction of the slider width, clamped to 0..1.
        var fillValue = Mathf.Clamp01((localPos.x - rect.xMin + offsetX) / rect.width);
        ui.Slider.value = fillValue;
    }

    [EventBinding("ValentinesDay_TabChange")]
    private void OnValentinesDayTabChange(BaseEventArgs args)
    {
        // Acts only on an int payload of 1; any other tab value, or any other argument type, is
        // ignored.
        if (!(args is EventArgsOne<int> arg))
        {
            return;
        }

        if (arg.param1 != 1)
        {
            return;
        }

        UpdateView();
    }
}
