/*
 * Pooled sprite whose shader fill runs down over a set duration and then returns itself to the
 * pool. OnShow places it, sets the icon and the _Position material value, and registers a
 * per-frame timer. Each tick lowers the value by the elapsed fraction until the timer reaches zero
 * and Release is called. OnBeginUse and OnEndUse add and remove the gear-change listener in pairs,
 * and OnEndUse also removes the timer and reparents the object under the pool.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class ProductFill : GameObjectPoolItem
{
    protected override void OnBeginUse()
    {
        base.OnBeginUse();

        GameEntity.EventCtrl.AddListener("Blueprint_Gear_DressedChange", OnGearDressedChange);

        // The sprite renderer is fetched at each use, before OnShow writes to it.
        m_SpriteRenderer = GetComponentInChildren<SpriteRenderer>();
    }

    float m_Duration = 1;
    /// <summary>
    /// Set after Release so that any tick arriving before the timer is removed does nothing.
    /// </summary>
    bool m_IsCompletedFill;

    static readonly int m_FillProperty = Shader.PropertyToID("_Position");
    SpriteRenderer m_SpriteRenderer;

    float m_Timer;
    TimerEvent m_Update;

    /// <summary>
    /// Start value of the shader property before the fill begins to fall.
    /// </summary>
    const float m_FillValue = 0.7f;
    int m_DeviceId;

    void OnUpdate()
    {
        if (m_IsCompletedFill)
            return;

        if (UpdateFillProgress())
        {
            GameEntity.GameObjectPool.Release(this);
            m_IsCompletedFill = true;
        }
    }

    protected override void OnEndUse()
    {
        // Reparenting under the pool undoes the sortingParent given in OnShow.
        transform.SetParent(GameEntity.GameObjectPool.transform);

        // The timer is checked first because it may already be gone.
        if (GameEntity.TimerCtrl.ExistTimer(m_Update.m_key))
            GameEntity.TimerCtrl.RemoveTimer(m_Update);

        GameEntity.EventCtrl.RemoveListener("Blueprint_Gear_DressedChange", OnGearDressedChange);

        base.OnEndUse();
    }

    public void OnShow(int id, string icon, float duration, Vector2 position, Transform sortingParent = null)
    {
        m_DeviceId = id;
        transform.position = position;

        if (sortingParent != null)
        {
            transform.SetParent(sortingParent);
        }

        m_IsCompletedFill = false;

        m_SpriteRenderer.SetSpritePath(icon);

        m_Duration = duration;
        m_Timer = m_Duration;

        m_SpriteRenderer.material.SetFloat(m_FillProperty, m_FillValue);

        // The timer key includes this instance's hash code, so each pooled instance registers its
        // own update.
        m_Update = GameEntity.TimerCtrl.AddUpdate($"ProductFill{GetHashCode()}", OnUpdate);
    }

    bool UpdateFillProgress()
    {
        m_Timer -= Time.deltaTime;

        // The value falls linearly from 0.7 to -0.7 over the duration; with duration 2 and 1 s
        // left, it is 0.7 - 1.4 × 0.5 = 0.
        m_SpriteRenderer.material.SetFloat(m_FillProperty, m_FillValue - 1.4f * (1f - (m_Timer / m_Duration)));

        return m_Timer <= 0f;
    }

    void OnSceneUnloaded(BaseEventArgs obj)
    {
        GameEntity.GameObjectPool.Release(this);
    }

    #region 装备监听
    void OnGearDressedChange(BaseEventArgs obj)
    {
        if (obj is not EventArgsOne<int> args)
            return;

        // Handles only slot changes whose device table id matches this fill's device.
        if (BlueprintCfgHelper.GetDeviceTableIdBySlotId(args.param1) != DeviceCfgHelper.GetDeviceTableIdByDeviceId(m_DeviceId))
            return;

        // A dressed gear puts the equipment's icon on the sprite; otherwise the device's product
        // icon is used.
        if (BlueprintCfgHelper.TryGetDressedGearEquipIdAndQualityByDeviceId(m_DeviceId, out var equipId, out var equipQuality))
        {
            var equipConfig = EquipCfgHelper.GetEquipCfg(equipId);
            m_SpriteRenderer.SetSpritePath(equipConfig.IconPath);
        }
        else
        {
            var productConfig = DeviceCfgHelper.GetProductCfgByDeviceId(m_DeviceId);
            m_SpriteRenderer.SetSpritePath(productConfig.IconPath());
        }
    }
    #endregion
}
