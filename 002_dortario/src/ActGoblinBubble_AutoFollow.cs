/*
 * Drives an ActGoblinBubble on a follow entity, showing it as either a goblin bubble or an
 * investor bubble. OnAwake starts the bubble's asynchronous Awake and keeps the returned ETTask.
 * Each show request runs as a fire-and-forget coroutine. That coroutine awaits the stored task if
 * the bubble's GameObject is still null, then sets the bubble type and click callback before
 * showing it.
 */
using Dortario.Framework;
using UnityEngine;
using System;
using ET;

public class ActGoblinBubble_AutoFollow: SceneAutoFollowEntityBase {
    ActGoblinBubble m_BubbleItem;
    ETTask task;
    protected override void OnAwake() {
        base.OnAwake();
        m_BubbleItem = new ActGoblinBubble();
        task = m_BubbleItem.Awake(gameObject);

    }
    protected override void OnDestroy() {
        m_BubbleItem.Destroy();
        base.OnDestroy();
    }
    
    public  void OnGoblinShow()
    {
        Act6OnGoblinShow().Coroutine();
       
    }
    
    public  void OnInvestorShow()
    {
        Act6OnInvestorShow().Coroutine();
    }

    async ETTask Act6OnGoblinShow()
    {
        if (m_BubbleItem.gameObject == null)  await task;
        m_BubbleItem.bubbleType = APBubbleType.GoblinAPBubble;//哥布林气泡
        // The click opens the ad window only when the ads controller allows it; otherwise the
        // click does nothing.
        m_BubbleItem.clickCallback = () => {
            if (GameEntity.AdsCtrl.CanClickActGoblin())
                GameEntity.UICtrl.OpenWindow<UIActAD1Window>();
        };
        m_BubbleItem.OnGoblinShow();
                
            
    }
    
    async ETTask Act6OnInvestorShow()
    {
        if (m_BubbleItem.gameObject == null) await task;
        m_BubbleItem.bubbleType = APBubbleType.InvestorAPBubble;//投资气泡
        m_BubbleItem.clickCallback = () => {
            GameEntity.UICtrl.OpenWindow<UIGoldAdWindow>();
        };
        m_BubbleItem.OnInvestorShow();
    }
}
