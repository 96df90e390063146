/*
 * Scene-follow component that owns an Act6UpgradeBtn: OnAwake creates the button logic on this
 * GameObject, OnDestroy releases it before the base teardown, and each public setter forwards its
 * argument straight to it.
 */
using UnityEngine;
using Dortario.Framework;

/// <summary>
/// 挂载到主城界面跟随实体
/// </summary>
public class Act6UpgradeBtn_AutoFollow : SceneAutoFollowEntityBase
{
    Act6UpgradeBtn m_act6UpgradeBtn;
    protected override void OnAwake()
    {
        base.OnAwake();
        m_act6UpgradeBtn = new Act6UpgradeBtn();
        m_act6UpgradeBtn.Awake(gameObject);
    }

    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnDestroy()
    {
        m_act6UpgradeBtn.Destroy();
        base.OnDestroy();
    }

    /// <summary>
    /// The setters rely on OnAwake having run first, because m_act6UpgradeBtn is null until then.
    /// </summary>
    public void SetLevel(int level)
    {
        m_act6UpgradeBtn.SetLevel(level);
    }

    public void SetImgBtn(string imgBtnPath)
    {
        m_act6UpgradeBtn.SetImgBtn(imgBtnPath);
    }

    public void SetShowArrow(bool isShow)
    {
        m_act6UpgradeBtn.SetShowArrow(isShow);
    }

    public void SetShowElevatorBtn(bool isShow)
    {
        m_act6UpgradeBtn.SetShowElevatorBtn(isShow);
    }
}
