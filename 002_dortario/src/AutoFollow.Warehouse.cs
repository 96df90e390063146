/// <summary>
/// 仓库自动跟随组件
/// </summary>
public class WarehouseItem_AutoFollow : SceneAutoFollowEntityBase
{
    private WarehouseItem m_WarehouseItem;

    /// <summary>
    /// The base wakes first. The WarehouseItem is then created and awoken on this GameObject, and
    /// OnDestroy tears it down before the base.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();
        m_WarehouseItem = new WarehouseItem();
        m_WarehouseItem.Awake(gameObject);
    }

    protected override void OnDestroy()
    {
        m_WarehouseItem.Destroy();
        base.OnDestroy();
    }

    public void OnShow(Warehouse warehouse)
    {
        m_WarehouseItem.OnShow(warehouse);
    }

    /// <summary>
    /// Passes the remaining and full capacity tuple to the WarehouseItem unchanged.
    /// </summary>
    public void UpdateCapacity((int leftCapacity, int fullCapacity) value)
    {
        m_WarehouseItem.UpdateCapacity(value);
    }
}
