/*
 * Base for animated pieces that fling a product object toward a module's work position. OnShow has
 * to run before PreGenerateProduct, because it records the product's start position and hides the
 * product. PreGenerateProduct shows the product, tweens it along an arc, then hides it and moves
 * it back to that start. Clear stops a flight tween that is still running, and subclasses supply
 * Play.
 */
using DG.Tweening;
using ET;
using UnityEngine;

public abstract class DongHuaableBase : MonoBehaviour, IDongHuaable
{
    /// <summary>
    /// 目标游戏对象
    /// </summary>
    protected GameObject m_GameObject;

    [SerializeField]
    protected GameObject m_Product;
    [SerializeField]
    protected GameObject m_TargetPos;

    private Tween m_ProductFly;
    protected Vector3 m_StartPos;
    private const float m_FlyDuration = 0.2f;

    public abstract ETTask Play(float duration, AutonomyModule autonomyModule);

    protected virtual void Awake()
    {
        m_GameObject = gameObject;
    }

    public virtual void OnShow()
    {
        m_StartPos = m_Product.transform.position;
        m_Product.SetActive(false);
    }

    public virtual void Clear()
    {
        if (m_ProductFly != null && m_ProductFly.IsPlaying())
        {
            m_ProductFly.Kill();
            m_ProductFly = null;
        }
    }

    public virtual async ETTask PreGenerateProduct(AutonomyModule autonomyModule)
    {
        m_Product.SetActive(true);

        var fromPos = m_Product.transform.position;
        var tmp_targetPos = new Vector3(autonomyModule.WorkPosition.x, autonomyModule.WorkPosition.y, 0);

        // The arc's middle point sits halfway along x and 0.3 above the higher endpoint, so a
        // flight from (0,0) to (2,1) passes through (1, 1.3).
        float jumpHeight = 0.3f;
        var midX = (fromPos.x + tmp_targetPos.x) / 2f;
        var midY = Mathf.Max(fromPos.y, tmp_targetPos.y) + jumpHeight;
        var midPos = new Vector3(midX, midY, 0);

        m_ProductFly = m_Product.transform.DOPath(
            new[] { fromPos, midPos, tmp_targetPos },
            m_FlyDuration,
            PathType.CatmullRom,
            PathMode.Full3D, 10)
            .SetAutoKill();

        // The terrain id is checked again after the wait. If the terrain switched or the object
        // was destroyed during the flight, only the tween is stopped and the product is not reset.
        var terrainId = GameEntity.Terrain.CurrentTerrainId;
        await new WaitForSeconds(m_FlyDuration);

        if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }

        m_Product.SetActive(false);
        m_Product.transform.position = m_StartPos;
    }

    public virtual void OnPickUpProduct()
    {
    }
}
