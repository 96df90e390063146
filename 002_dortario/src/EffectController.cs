/*
 * A pooled effect that shows itself on Play, counts down its lifetime in Update and, when the time
 * runs out, Hide deactivates it, reparents it to the matching effect root and releases it to the
 * GameObject pool. Play sets the timer, position, scale and rotation. UI effects are first
 * converted from world space to UI local space, with Z forced to 0. Subclasses override OnShow to
 * receive extra parameters after Play.
 */
using Dortario.Framework;
using UnityEngine;

public class EffectController : GameObjectPoolItem
{
    /// <summary>
    /// Seconds left before Hide runs.
    /// </summary>
    private float leftTime;

    /// <summary>
    /// Stored in Play so that Hide returns the effect to the same kind of root.
    /// </summary>
    private bool isUIFx;

    /// <summary>
    /// 特效是否正在播放中
    /// </summary>
    public bool isPlaying { get; private set; }

    private void Update()
    {
        if (!isPlaying)
        {
            return;
        }

        // A time of 0 or less hides the effect on the first Update after Play.
        leftTime -= Time.deltaTime;

        if (leftTime > 0)
        {
            return;
        }

        Hide();
    }

    public virtual void OnShow(object[] paramsArray)
    {
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="time">特效播放时间</param>
    public void Play(float time, bool uiFx, Vector3 worldPos, Vector3 scale, Vector3 eulerAngle)
    {
        leftTime = time;
        isPlaying = true;
        isUIFx = uiFx;

        gameObject.SetActive(true);

        if (uiFx)
        {
            // UI effects are placed in UI local space rather than world space.
            transform.localPosition = GameEntity.UICtrl.WorldPosToUILocalPos(worldPos, true);
            //确保Z轴坐标为0
            transform.SetLocalPositionZ(0);
        }
        else
        {
            transform.position = worldPos;
        }

        transform.localScale = scale;
        transform.eulerAngles = eulerAngle;
    }

    #region 设置参数

    /// <summary>
    /// 设置scale
    /// </summary>
    /// <param name="scale"></param>
    public void SetScale(Vector3 scale)
    {
        transform.localScale = scale;
    }

    #endregion

    /// <summary>
    /// 隐藏特效
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        isPlaying = false;
        //解除和组节点的绑定
        transform.SetParent(GameEntity.EffectCtrl.Root(isUIFx));

        // Once released, the object stays inactive until Play is called on it again.
        GameEntity.GameObjectPool.Release(this);
    }

    public void SetTime(float time)
    {
        // Replaces the remaining time, which can lengthen or shorten the countdown; it does not
        // start playback.
        leftTime = time;
    }

    /// <summary>
    /// 重置Transform数据
    /// </summary>
    public void ResetTransform()
    {
        // Returns the local transform to the origin, with no rotation and unit scale.
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }
}
