/*
 * The task tab's panel holds a points node and a task node. It wakes each on its bound child
 * object, and forwards InitView and Destroy to both.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIReturnRewardWindowTaskPartItem : UIElement
{
    #region fields

    [UIViewBinding] private uiUIReturnRewardWindowTaskPartItem ui;



    /// <summary>
    /// Both nodes are built with new and attached to existing child objects through Awake, not
    /// created from a prefab.
    /// </summary>
    private UIReturnRewardPointsNode uiUIReturnRewardPointsNode = new UIReturnRewardPointsNode();
    private UIReturnRewardTaskNode uiUIReturnRewardTaskNode = new UIReturnRewardTaskNode();

    #endregion

    protected override async ETTask OnAwake()
    {
        // Both Awake calls are started without awaiting, so the two nodes wake side by side.
        uiUIReturnRewardPointsNode.Awake(ui.uiUIReturnRewardPointsNode).Coroutine();

        uiUIReturnRewardTaskNode.Awake(ui.uiUIReturnRewardTaskNode).Coroutine();
    }

    protected override void OnDestroy()
    {
        uiUIReturnRewardPointsNode.Destroy();
        uiUIReturnRewardTaskNode.Destroy();
    }

    public void InitView()
    {
        uiUIReturnRewardPointsNode.InitView();
        uiUIReturnRewardTaskNode.InitView();
    }

}
