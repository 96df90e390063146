/*
 * Shows a progress bar that pops in, fills, then pops out and hides itself. OnAwake creates the
 * BarItem, initializes its MMF_Player and reads the scale feedback's duration. OnShow plays the
 * feedback forward and waits until OnUpdate sees UpdateProgress report completion. It then plays
 * the feedback backward, waits that duration and hides.
 */
using UnityEngine;
using MoreMountains.Feedbacks;
using Dortario.Framework;
using ET;

/// <summary>
/// 挂载到主城界面跟随实体
/// </summary>
public class BarItem_AutoFollow : SceneAutoFollowEntityBase
{
    BarItem m_BarItem;
    TimerEvent m_TimerEvent;
    MMF_Player m_MmfPlayer;
    private float m_AnimationDuration { get; set; }
    private bool m_IsCompleted = false;
    protected override void OnAwake()
    {
        base.OnAwake();
        m_BarItem = new BarItem();
        m_BarItem.Awake(gameObject);
        m_MmfPlayer = m_BarItem.gameObject.GetComponent<MMF_Player>();
        m_MmfPlayer.Initialization();
        m_AnimationDuration = m_MmfPlayer.GetFeedbackOfType<MMF_Scale>().AnimateScaleDuration;

    }

    protected override void OnDestroy()
    {
        m_BarItem.Destroy();
        m_IsCompleted = false;
        base.OnDestroy();
    }

    public async ETTask OnShow(float duration,BodyType bodyType = BodyType.Normal)
    { 
        m_BarItem.OnShow(duration,bodyType);
        m_MmfPlayer.PlayForward();
        // Reset after PlayForward so a flag left true by an earlier show does not end this wait at
        // once.
        m_IsCompleted = false;
        await new WaitUntil(() => m_IsCompleted);
        m_MmfPlayer.PlayBackward();
        await new WaitForSeconds(m_AnimationDuration);
        Hide();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        // Once completed, progress stops updating until the next OnShow clears the flag.
        if (m_IsCompleted) return;
        if (m_BarItem.UpdateProgress()) m_IsCompleted = true;
    }
}
