/*
 * Follows a device in the scene with a product bubble tied to the terrain it was spawned on.
 * OnShow looks up the device and its config, records the spawn terrain, fills the bubble view and
 * pops it in by scale. OnUpdate hides the bubble once the current terrain no longer matches that
 * id. Remaining-amount and icon updates pass straight through to the view, and Hide shrinks the
 * bubble before the base Hide runs.
 */
using UnityEngine;
using DG.Tweening;

public class ProductBubbleItem_AutoFollow : SceneAutoFollowEntityBase
{
    private ProductBubbleItem m_ProductBubbleItem;
    private Transform m_AnimationTarget;

    /// <summary>
    /// Stays -1 until OnShow records a terrain; OnUpdate compares it with the current terrain every
    /// frame.
    /// </summary>
    private int m_SpawnedTerrainId = -1;

    protected override void OnAwake()
    {
        base.OnAwake();

        m_ProductBubbleItem = new ProductBubbleItem();
        m_ProductBubbleItem.Awake(gameObject, null);
        m_AnimationTarget = m_ProductBubbleItem.transform.GetChild(0);
    }

    protected override void OnDestroy()
    {
        m_ProductBubbleItem.Destroy();
        base.OnDestroy();
    }

    public void OnShow(int spawnedTerrainId, int deviceId, int rndNum, bool isOrderBubble = false)
    {
        // An unknown device id returns before the terrain id is stored, so the id recorded by the
        // previous show is kept.
        if (!GameEntity.Device.TryGetDeviceById(deviceId, out var newDevice))
        {
            return;
        }

        var dataDevice = DeviceCfgHelper.GetDeviceCfg(deviceId);
        m_SpawnedTerrainId = spawnedTerrainId;
        // A bubble requested for another terrain, or one with no device or config, is hidden
        // instead of shown.
        if (m_SpawnedTerrainId != GameEntity.Terrain.CurrentTerrainId || newDevice == null || dataDevice == null)
        {
            Hide(true);
            return;
        }

        m_ProductBubbleItem.OnShow(dataDevice.Type, newDevice.IconPath, rndNum, isOrderBubble);
        
        // Pop-in runs from zero to 1.2 scale in 0.2 s, then back to 1 in 0.1 s.
        m_AnimationTarget.transform.localScale = Vector2.zero;
        m_AnimationTarget.transform.DOScale(Vector2.one * 1.2f, 0.2f)
            .OnComplete(() =>
            {
                m_AnimationTarget.transform.DOScale(Vector2.one, 0.1f).SetAutoKill(true);
            }).SetAutoKill(true);
    }

    protected override void OnUpdate()
    {
        // Leaving the spawn terrain hides the bubble with animation and skips the view's own
        // update.
        if (m_SpawnedTerrainId != GameEntity.Terrain.CurrentTerrainId)
        {
            Hide(true);
            return;
        }

        m_ProductBubbleItem?.OnUpdate();
    }

    public void UpdateRemainingAmount(int count)
    {
        m_ProductBubbleItem.UpdateRemainingAmount(count);
    }

    public void UpdateIcon(string iconPath)
    {
        m_ProductBubbleItem.UpdateIcon(iconPath);
    }

    public void Hide(bool withAnimation = true)
    {
        m_ProductBubbleItem.OnHide();

        if (withAnimation)
        {
            // base.Hide runs only after the 0.2 s shrink completes.
            m_AnimationTarget.transform.DOScale(Vector2.zero, 0.2f)
                .OnComplete(base.Hide).SetAutoKill(true);
        }
        else
        {
            Hide(true);
        }
    }
}
