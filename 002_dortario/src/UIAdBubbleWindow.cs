/*
 * Hosts the ad bubble and the gold bubble and moves them according to the current main tab. On
 * Terrain, each bubble is parented to its own fixed node and centered. On Explore, both go into a
 * horizontal layout group whose layout is rebuilt at once. Tab-open events hide the whole window
 * for the other listed tabs and show and reposition it for Explore and Terrain. SetRender hides
 * the window by alpha alone, leaving it active.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using Spine.Unity;
using System.Data.Common;
using UnityEngine;
using UnityEngine.UI;

/* uiStart */
[UIWindowConfigBinding(25)]
public class UIAdBubbleWindow : UIWindow
{
    [UIViewBinding]
    private uiUIAdBubbleWindow ui;
    private UIAdBubbleItem uiUIAdBubbleItem = new UIAdBubbleItem();
    private UIGoldIBubbleItem uiUIGoldIBubbleItem = new UIGoldIBubbleItem();
    /// <summary>
    /// Starting at Terrain makes the placement done during OnAwake use the fixed normal nodes.
    /// </summary>
    private MainTabEnum currMainTab = MainTabEnum.Terrain;

    private CanvasGroup canvasGroup;

    protected override async ETTask OnAwake()
    {
        // The item awakes are started without awaiting, so the placement below runs in the same
        // call whether or not they have finished.
        uiUIAdBubbleItem.Awake(ui.uiUIAdBubbleItem).Coroutine();
        uiUIGoldIBubbleItem.Awake(ui.uiUIGoldIBubbleItem).Coroutine();
        SetBubbleParentAndPos();
    }

    protected override void OnDestroy()
    {
        uiUIAdBubbleItem.Destroy();
        uiUIGoldIBubbleItem.Destroy();
    }

    private void SetBubbleParentAndPos()
    {
        if (currMainTab == MainTabEnum.Terrain)
        {
            ui.uiUIAdBubbleItem.transform.SetParent(ui.BubbleNormalNode);
            RectTransform adRectTransform = ui.uiUIAdBubbleItem.transform as RectTransform;
            // SetParent keeps world position by default, so the anchors and position are reset
            // here to center each bubble in its new node.
            adRectTransform.anchorMin = Vector2.one * 0.5f;
            adRectTransform.anchorMax = Vector2.one * 0.5f;
            adRectTransform.anchoredPosition = Vector2.zero;

            ui.uiUIGoldIBubbleItem.transform.SetParent(ui.GoldBubbleNormalNode);
            RectTransform goldRectTransform = ui.uiUIGoldIBubbleItem.transform as RectTransform;
            goldRectTransform.anchorMin = Vector2.one * 0.5f;
            goldRectTransform.anchorMax = Vector2.one * 0.5f;
            goldRectTransform.anchoredPosition = Vector2.zero;
        }
        else if (currMainTab == MainTabEnum.Explore)
        {
            ui.uiUIAdBubbleItem.transform.SetParent(ui.ExploreNode.transform);
            ui.uiUIGoldIBubbleItem.transform.SetParent(ui.ExploreNode.transform);
            // Forces the horizontal group to lay out its newly added children immediately instead
            // of on a later layout pass.
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ExploreNode.transform as RectTransform);
        }
    }
    
    public void SetRender(bool render)
    {
        if (canvasGroup == null)
        {
            // The CanvasGroup is fetched or added once and cached for later calls.
            canvasGroup = transform.GetOrAddComponent<CanvasGroup>("");
            if (canvasGroup == null)
            {
                return;
            }
        }
        // Only alpha changes; the object stays active, and the CanvasGroup's raycast and
        // interaction flags are left as they are.
        canvasGroup.alpha = render ? 1 : 0;
    }

    [EventBinding("MainTab_Tab_Open")]
    private void OnStoreOpen(BaseEventArgs args)
    {
        if (args is EventArgsThree<MainTabEnum, int, int> ewt)
        {
            // The tab is stored even for tabs the switch does not list; those leave the active
            // state unchanged.
            currMainTab = ewt.param1;
            switch (currMainTab)
            {
                case MainTabEnum.GearBag:
                case MainTabEnum.Challenge:
                case MainTabEnum.Store:
                case MainTabEnum.Supervisor:
                    SetActivatedState(false);
                    break;

                case MainTabEnum.Leaderboard_Act:
                case MainTabEnum.Device_Act:
                case MainTabEnum.Manager_Act:
                    SetActivatedState(false);
                    break;
                    
                case MainTabEnum.Explore:
                case MainTabEnum.Terrain:
                    SetActivatedState(true);
                    // Repositioning is needed on each switch between Explore and Terrain because
                    // both bubbles move between the two parent layouts.
                    SetBubbleParentAndPos();
                    break;
            }
        }
    }

    /* uiEnd */
}
