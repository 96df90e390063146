/*
 * Draws a horizontal battle progress track of totalNum nodes joined by totalNum - 1 bars. It fills
 * everything up to the current index, puts an arrow on the current node and puts a boss marker on
 * the last node. InitUI runs asynchronously: it creates or reuses items, waits a frame so the
 * layout groups can position them, then colours the items and places the markers. Item lists
 * persist between calls, so later calls only create the shortfall. The index-change event
 * recolours existing items without creating any.
 */
using Dortario.Framework;
using Dortario.Game;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleProgressItem : UIElement
{
    [UIViewBinding]
    private uiUIBattleProgressItem ui;
    private List<UIBattleProgressNodeItem> nodeItems = new List<UIBattleProgressNodeItem>();
    private List<UIBattleProgressBarItem> barItems = new List<UIBattleProgressBarItem>();

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        DestroyAllUIItems();
    }

    public void InitUI(int curNum, int totalNum)
    {
        async ETTask Run()
        {
            await InitProgressUI(totalNum);
            // The wait lets the layout groups place newly created items before their localPosition
            // is read for the arrow and the boss marker.
            await new WaitForEndOfFrame();
            UpdateProgress(curNum);
            // The boss marker goes on the last node, so totalNum must be at least 1.
            ui.imgBoss.transform.SetLocalPositionX(nodeItems[totalNum - 1].transform.localPosition.x);
        }

        Run().Coroutine();
    }

    private async ETTask InitProgressUI(int totalNum)
    {
        for (int i = 0; i < totalNum; i++)
        {
            if (i >= nodeItems.Count)
            {
                UIBattleProgressNodeItem nodeItem = null;
                // Nodes alternate by size: indices 0, 2 and 4 are big nodes, and indices 1 and 3
                // are small.
                if (i % 2 == 0)
                {
                    nodeItem = await GameEntity.UICtrl.CreateElement<UIBattleProgressBigNodeItem>(ui.NodeParents.transform,
                        "Assets/ResBundles/Prefabs/UI/Dungeon/UIBattleProgressBigNodeItem.prefab", this);
                }
                else
                {
                    nodeItem = await GameEntity.UICtrl.CreateElement<UIBattleProgressSmallNodeItem>(ui.NodeParents.transform,
                        "Assets/ResBundles/Prefabs/UI/Dungeon/UIBattleProgressSmallNodeItem.prefab", this);
                }

                nodeItems.Add(nodeItem);
            }

            // Both reused and new nodes are reset to unfilled, so UpdateProgress starts from a
            // blank track.
            nodeItems[i].SetColor(false);
        }

        // There is one bar fewer than there are nodes; with 4 nodes, bars 0 to 2 are created.
        for (int i = 0; i < totalNum - 1; i++)
        {
            if (i >= barItems.Count)
            {
                UIBattleProgressBarItem barItem = await GameEntity.UICtrl.CreateElement<UIBattleProgressBarItem>(
                    ui.BarParents.transform, "Assets/ResBundles/Prefabs/UI/Dungeon/UIBattleProgressBarItem.prefab", this);
                barItems.Add(barItem);
            }

            barItems[i].SetColor(false);
        }
    }

    /// <summary>
    /// Fills nodes 0 through curNum and bars 0 through curNum - 1. For example, curNum 2 fills
    /// three nodes and two bars. Items past curNum are left as they are, so nothing is unfilled
    /// here.
    /// </summary>
    private void UpdateProgress(int curNum)
    {
        for (int i = 0; i <= curNum; i++)
        {
            nodeItems[i].SetColor(true);
        }

        for (int i = 0; i <= curNum - 1; i++)
        {
            barItems[i].SetColor(true);
        }

        // The arrow follows the current node's x position.
        ui.imgArrow.transform.SetLocalPositionX(nodeItems[curNum].transform.localPosition.x);
    }

    private void DestroyAllUIItems()
    {
        foreach (var nodeItem in nodeItems)
        {
            nodeItem.Destroy();
        }

        foreach (var barItem in barItems)
        {
            barItem.Destroy();
        }

        // Clearing the lists after destroying the items makes a later InitProgressUI create fresh
        // items instead of indexing destroyed ones.
        nodeItems.Clear();
        barItems.Clear();
    }

    #region Event

    [EventBinding("Dungeon2_CurMonsterIndex_Change")]
    private void OnCurChallengeIndexChange(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> eventArgs)
        {
            // The event can arrive before InitProgressUI has made the items; an index past them
            // is skipped.
            if (eventArgs.param1 < nodeItems.Count && eventArgs.param1 <= barItems.Count)
            {
                UpdateProgress(eventArgs.param1);
            }
        }
    }

    #endregion
}
