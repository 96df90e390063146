/*
 * Builds and keeps up to date a scrolling milestone list with a phase column beside it and a
 * current-score marker over it. Showing the window first clones one phase marker per milestone
 * config entry. After a 0.1 second delay it creates or reuses one milestone element per entry,
 * then places the score marker. Each scroll change places the marker again and moves the phase
 * column to the list's y, and a milestone-score event refills the list without the delay. The
 * window owns both lists and destroys their contents in OnDestroy.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[UIWindowConfigBinding(120)]
public class UIActTerrMilestoneWindow : UIWindow
{
    [UIViewBinding]
    private uiUIActTerrMilestoneWindow ui;
    
    /// <summary>
    /// Pool of milestone elements: entries past the config count are deactivated rather than
    /// removed, so a later refresh reuses them.
    /// </summary>
    private List<UIActTerrMilestoneItem> m_milestoneItemList = new List<UIActTerrMilestoneItem>();
    /// <summary>
    /// Clones of the phase template, one per config entry, built once per window instance;
    /// UpdatePhaseInfo indexes it by phase - 1.
    /// </summary>
    private List<GameObject> m_phaseItemList = new List<GameObject>();
    
    protected override async ETTask OnAwake()
    {
        ui.btnOK.AddListener(ToCloseWindow);
        // The marker's y depends on verticalNormalizedPosition, so every scroll change must
        // recompute it and realign the phase column with the content.
        ui.sclvMilestoneItemList.onValueChanged.AddListener(v =>
        {
            updateCurScore();
            updatePhaseList();
        });
    }

    protected override void OnDestroy()
    {
        foreach (var item in m_milestoneItemList)
        {
            item?.Destroy();
        }
        m_milestoneItemList.Clear();
        
        foreach (var go in m_phaseItemList)
        {
            GameObject.Destroy(go);
        }
        m_phaseItemList.Clear();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Runs synchronously before updateView, so phase markers exist before any milestone
        // element loads; updateView is started with Coroutine() and is not awaited.
        initPhaseItemList();
        updateView().Coroutine();
    }
    
    private async ETTask updateView()
    {
        // OnBeforeShow has already returned by the time this 0.1 second wait ends.
        await Awaiters.Seconds(0.1f);
        await updateMilestoneItemList();
        updateCurScore();
    }

    private async ETTask refreshMilestoneView()
    {
        await updateMilestoneItemList();
        updateCurScore();
    }

    public void UpdatePhaseInfo(int phase)
    {
        // phase is 1-based: phase 1 maps to index 0, and a phase beyond the marker count makes the
        // list indexer throw.
        var index = phase - 1;
        m_phaseItemList[index].transform.GetChild(0).GetComponent<MyText>().SetText($"{phase}");
        var imgColor = GameEntity.ActivityTerrain.IsFinishPhaseTarget(phase)
            ? ColorUtils.HexToColor("7FFF75")
            : ColorUtils.HexToColor("EAD8AD");
        m_phaseItemList[index].transform.GetComponent<Image>().SetColor(imgColor);
    }
    
    #region 放置item显示
    
    private async ETTask updateMilestoneItemList()
    {
        var milestoneCfgList = ActTerrMilestoneCfgHelper.GetActMilestoneCfgList();
        for (int i = 0; i < milestoneCfgList.Count; i++)
        {
            // A new element is loaded only when the pool is shorter than the config list. With a
            // pool of 5 and 3 configs, items 0-2 are reinitialised and items 3 and 4 are
            // deactivated below.
            if (i >= m_milestoneItemList.Count)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIActTerrMilestoneItem>(
                    ui.tranMilestoneItemList.transform,
                    "Assets/ResBundles/Prefabs/UI/ActivityTerrain/Mileston/UIActTerrMilestoneItem.prefab"
                );
                m_milestoneItemList.Add(item);
            }
            m_milestoneItemList[i].SetActivatedState(true);
            m_milestoneItemList[i].InitView(milestoneCfgList[i]);
        }
        
        if (milestoneCfgList.Count < m_milestoneItemList.Count)
        {
            for (int i = milestoneCfgList.Count; i < m_milestoneItemList.Count; i++)
            {
                m_milestoneItemList[i].SetActivatedState(false);
            }
        }
    }
    
    private void initPhaseItemList()
    {
        // This guard means later changes to the config count never add or remove markers. Child 0
        // is the template, and the clones are appended after it.
        if (m_phaseItemList.Count > 0)
            return;
        var milestoneCfgList = ActTerrMilestoneCfgHelper.GetActMilestoneCfgList();
        var go = ui.tranPhaseList.transform.GetChild(0).gameObject;
        for (int i = 0; i < milestoneCfgList.Count; i++)
        {
            var item = GameObject.Instantiate(go, ui.tranPhaseList.transform);
            item.SetActive(true);
            m_phaseItemList.Add(item);
        }
    }
    
    private void updateCurScore()
    {
        var path = ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        ui.imgScoreIcon.SetSpritePath(path);
        var scoreText = UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.DataCtrl.ActivityTerrain.MilestoneScore, false, false);
        ui.txtCurScore.SetText(scoreText);
        
        // 计算图标位置
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.tranMilestoneItemList.GetComponent<RectTransform>());
        var phase = GameEntity.ActivityTerrain.GetCurPhase();
        var gap = 200;
        var contentH = ui.tranMilestoneItemList.GetComponent<RectTransform>().rect.height;
        var viewportH = ui.sclvMilestoneItemList.viewport.rect.height;
        var topPadding = ui.tranMilestoneItemList.padding.top;
        // Content height currently scrolled above the viewport top: position 1 gives 0, and
        // position 0 gives contentH - viewportH. For example, 1400 and 600 at 0.25 give 800 * 0.75
        // = 600.
        var hideTopValue = (contentH - viewportH) * (1 - ui.sclvMilestoneItemList.verticalNormalizedPosition);
        // Each phase is counted as 200 units down the content, so phase 3 gives 600 minus the
        // hidden part.
        var topValue = gap * phase - hideTopValue;
        var bottomValue = 0f;
        // Moves the marker back by the unfinished share of the current phase's element (progress
        // 0.4 gives 200 * 0.6 = 120). It stays 0 when phase - 1 is not a valid index.
        if (!m_milestoneItemList.IsOutOfIndex(phase - 1))
            bottomValue = gap * (1 - m_milestoneItemList[phase - 1].GetProgress());
        var rTran = ui.imgCurSocre.rectTransform;
        // Anchored y grows upward, so depth becomes negative: topValue 600, bottomValue 120 and
        // padding 20 give -500.
        var anchoredY = -topValue + bottomValue - topPadding;
        rTran.anchoredPosition = new Vector2(rTran.anchoredPosition.x, anchoredY);
    }

    private void updatePhaseList()
    {
        // Copying the content's anchored y makes the phase column scroll in step with the
        // milestone list.
        var posY = ui.tranMilestoneItemList.GetComponent<RectTransform>().anchoredPosition.y;
        var rTran = ui.tranPhaseList.GetComponent<RectTransform>();
        rTran.anchoredPosition = new Vector2(rTran.anchoredPosition.x, posY);
    }
    
    #endregion
    
    #region 事件监听
    
    [EventBinding("ActivityTerrain_MilestoneScoreChange")]
    private void onMilestoneScoreChange(BaseEventArgs args)
    {
        // Skips the show-time delay and does not rebuild the phase markers.
        refreshMilestoneView().Coroutine();
    }
    
    #endregion
}
