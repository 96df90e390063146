/*
 * Plays a ParticleImage burst of sprite particles that start at a UI position and are drawn toward
 * a target RectTransform. OnAwake caches the ParticleImage, so it must run before any other call.
 * OnShow sets up and plays the effect, and the Add methods stack finish callbacks. Clear removes
 * all of them and stops the effect; destroying the item calls Clear, and an item that is reused
 * should call it before adding callbacks again.
 */
using AssetKits.ParticleImage;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class UIImgFlyItem : UIElement
{
    [UIViewBinding]
    private uiUIImgFlyItem ui;

    #region 变量

    private ParticleImage m_ParticleImage;

    /// <summary>
    /// Last path given to SetTexturePath, so showing the same sprite again skips reloading it.
    /// </summary>
    private string m_CacheIconPath = string.Empty;

    #endregion

    protected override async ETTask OnAwake()
    {
        if (m_ParticleImage == null)
        {
            m_ParticleImage = ui.GetComponent<ParticleImage>();
        }
    }

    /// <summary>
    /// 播放特效(目前只支持贴图不带动态参数)
    /// </summary>
    public void OnShow(string spritePath, RectTransform target, Vector3 startUIWorldPos, int particleAmount, float flySpeed = 1)
    {
        transform.position = startUIWorldPos;
        // The world position is applied first, then local z is zeroed so the effect lies on its
        // parent's plane.
        transform.SetLocalPositionZ(0);
        if (spritePath != m_CacheIconPath)
        {
            m_CacheIconPath = spritePath;
            m_ParticleImage.SetTexturePath(spritePath);
        }

        m_ParticleImage.SetBurst(0, 0, particleAmount);
        m_ParticleImage.attractorTarget = target;
        // The lifetime range is 1/flySpeed to 1.5/flySpeed, so flySpeed 2 gives 0.5 to 0.75;
        // flySpeed must be positive.
        m_ParticleImage.lifetime = new ParticleSystem.MinMaxCurve(1.0f / flySpeed, 1.5f / flySpeed);
        m_ParticleImage.Play();
    }

    protected override void OnDestroy()
    {
        Clear();
    }

    /// <summary>
    /// 添加单个粒子拖拽结束事件
    /// </summary>
    public void AddOnFirstParticleFinishEvent(UnityAction callBack)
    {
        m_ParticleImage.onFirstParticleFinish.AddListener(callBack);
    }

    /// <summary>
    /// 添加每次粒子播放结束事件
    /// </summary> 
    public void AddOnParticleFinishEvent(UnityAction callBack)
    {
        m_ParticleImage.onParticleFinish.AddListener(callBack);
    }

    /// <summary>
    /// 添加最后一个粒子结束的事件
    /// </summary>
    public void AddOnLastParticleFinishEvent(UnityAction callBack)
    {
        m_ParticleImage.onLastParticleFinish.AddListener(callBack);
    }

    /// <summary>
    /// 移除所有事件并停止播放
    /// </summary>
    public void Clear()
    {
        m_ParticleImage.onFirstParticleFinish.RemoveAllListeners();
        m_ParticleImage.onParticleFinish.RemoveAllListeners();
        m_ParticleImage.onLastParticleFinish.RemoveAllListeners();
        m_ParticleImage.Stop(true);
        m_ParticleImage.Clear();
    }
}
