/*
 * Shows a row of reward bubbles above a world position and closes the window on a press. InitView
 * places the background, then FlyBgProcess reuses the bubble items kept in m_RewardBubbleItems,
 * creates more if needed and hides any surplus. While the window is shown, a per-update callback
 * registered under the key "UIRewardBubbleWindow" checks input. OnBeforeHide removes that callback
 * using the same key, so the two strings must stay identical.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding(301)]
//奖励气泡框
public class UIRewardBubbleWindow : UIWindow
{
    [UIViewBinding] private uiUIRewardBubbleWindow ui;
    
    //UI气泡项列表
    private List<UIRewardBubbleItem> m_RewardBubbleItems = new ();

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        // Pooled items persist across shows, so this is the only place they are destroyed.
        m_RewardBubbleItems.ForEach(item =>
        {
            item.Destroy();
        });
        m_RewardBubbleItems.Clear();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        //添加到全局管理器，用于检测点击
        GameEntity.TimerCtrl.AddUpdate("UIRewardBubbleWindow",CheckToClose);
    }

    protected override async ETTask OnBeforeHide()
    {
        //移除检测
        GameEntity.TimerCtrl.RemoveTimerByKey("UIRewardBubbleWindow");
    }

    //检测是否需要关闭界面(没有点击气泡框)
    private void CheckToClose()
    {
        // Closes when InputUtility reports a press and IsPointerOverUI for the Main group and this
        // window returns true.
        if (InputUtility.IsPointerDown() && GameEntity.UICtrl.IsPointerOverUI(UIGroupEnum.Main, this))
        {
            ToCloseWindow();
        }
    }
    
    /// <summary>
    /// 奖励气泡框初始化
    /// </summary>
    public void InitView(BasePropDetail[] propDetail , Vector3 targetPos)
    {
        ui.Bg_Image.transform.position = targetPos+Vector3.up*1;
        // Started without awaiting, so when new items must be created the bubbles fill in at least
        // a frame after InitView returns.
        FlyBgProcess(propDetail).Coroutine();
    }

    /// <summary>
    /// 初始化气泡的样式
    /// </summary>
    async private ETTask FlyBgProcess(BasePropDetail[] propDetail)
    {
        // For example, 5 details with 3 pooled items gives 2 to create. With 2 details and 5 items
        // the result is -3, so nothing is created and items 2 to 4 are hidden below.
        int needCount = propDetail.Length - m_RewardBubbleItems.Count;
        if (needCount > 0)
        {
            //需要重新创建UI对象
            //等待一帧,确保当前UI已更新
            await Awaiters.NextFrame;
            await CreateRewardBubbleItem(needCount);
        }

        for (int i = 0; i < m_RewardBubbleItems.Count; i++)
        {
            if (i < propDetail.Length)
            {
                m_RewardBubbleItems[i].SetActivatedState(true);
                //可以显示
                m_RewardBubbleItems[i].InitView(propDetail[i]);
            }
            else
            {
                m_RewardBubbleItems[i].SetActivatedState(false);
            }
           
        }
    }

    /// <summary>
    /// 生成气泡列表
    /// </summary>
    async private ETTask CreateRewardBubbleItem(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            //创建气泡UI对象
            UIRewardBubbleItem new_item = await GameEntity.UICtrl.CreateElement<UIRewardBubbleItem>(ui.RewardParents.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardBubbleItem.prefab");
            // Each element is awaited in turn before it is appended, so list order matches
            // creation order.
            m_RewardBubbleItems.Add(new_item);
        }
    }
}
