/*
 * A pooled warehouse that stores one raw material up to a maximum read from config for the current
 * terrain. ChangeCapacity and ClearCapacity move the stored amount, announce the change and
 * refresh the floating label that CreateUI loads. A terrain upgrade that adds warehouse capacity
 * rereads the maximum.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;

public class Warehouse : GameObjectPoolItem
{
    public int RawmaterialId { get; private set; }

    public int Id { get; private set; }

    public Vector2 Position => transform.position;

    public bool IsFull => m_Capacity.Item1 >= m_Capacity.Item2;

    /// <summary>
    /// Item1 is the stored amount and Item2 the maximum; IsFull turns true once Item1 reaches
    /// Item2, e.g. 10 of 10.
    /// </summary>
    private (int, int) m_Capacity = (0, 0);
    private WarehouseItem_AutoFollow m_WarehouseItem;

    private const float m_SubmitPositionOffset = 0.5f;

    //仓库仅仓库容量会根据等级变长
    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        GameEntity.EventCtrl.AddListener("Event_OnTerrainUpgradeAdded", OnTerrainUpgradeAdded);
        GetAllComponents();
    }

    public async ETTask OnShow(Vector3 spawnPosition, int warehouseId)
    {
        Id = warehouseId;
        Data_Warehouse dataWarehouse = WarehouseCfgHelper.GetWarehouseCfg(warehouseId);
        RawmaterialId = dataWarehouse.RawmaterialId;
        transform.position = spawnPosition;

        // The maximum is read before the label exists; UpdateDisplay skips a missing label, and
        // CreateUI refreshes it once loaded.
        UpdateData();

        //清空容量库存
        m_Capacity.Item1 = 0;

        await CreateUI();
    }

    protected override void OnEndUse()
    {
        if (m_WarehouseItem != null)
        {
            m_WarehouseItem.Hide();
            m_WarehouseItem = null;
        }

        GameEntity.EventCtrl.RemoveListener("Event_OnTerrainUpgradeAdded", OnTerrainUpgradeAdded);
        base.OnEndUse();
    }


    /// <summary>
    /// 组件初始化
    /// </summary>
    private void GetAllComponents()
    {
    }

    private void UpdateData()
    {
        m_Capacity.Item2 = WarehouseCfgHelper.GetMaxWarehouseCapAtCurrentTerrain(Id);
        UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        m_WarehouseItem?.UpdateCapacity(m_Capacity);
    }

    private async ETTask CreateUI()
    {
        // A label kept from an earlier show is reused rather than loading a second one.
        if(m_WarehouseItem!=null)return;
        m_WarehouseItem =
            await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<WarehouseItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/WarehouseItem.prefab",transform,offSet:Vector2.up*0.75f);
        m_WarehouseItem.OnShow(this);
        UpdateDisplay();
    }

    /// <summary>
    /// 获取容量
    /// </summary>
    public int GetCapacity()
    {
        return m_Capacity.Item1;
    }

    /// <summary>
    /// 改变容量
    /// </summary>
    public void ChangeCapacity(int offset)
    {
        // The offset may be negative for withdrawals and is not clamped here.
        m_Capacity.Item1 += offset;

        //发送事件
        try
        {
            // The event carries the remaining amount of this material as reported by the warehouse
            // manager. A failure is only logged, so the display update below still runs.
            int remainingRawmaterialNum = GameEntity.Warehouse.GetRemainingRawmaterialNum(RawmaterialId);
            EventArgsTwo<int, int> TriggerRawmaterialCountChangedEvent() =>
                GameEventArgsPool.Args2("Event_OnRawmaterialCountChanged", RawmaterialId,
                    remainingRawmaterialNum);
            GameEntity.EventCtrl.TriggerEvent(TriggerRawmaterialCountChangedEvent());
        }
        catch (Exception e)
        {
            Debug.LogError($"发送事件出错，：{e}");
        }

        //更新容量显示
        UpdateDisplay();
    }

    public void ClearCapacity()
    {
        m_Capacity.Item1 = 0;
        UpdateDisplay();
    }

    /// <summary>
    /// 获取仓库的工作位置
    /// </summary>
    /// <returns></returns>
    public Vector2? GetWarehouseNearby(Transform trans) =>
        trans == null || Vector2.Distance(trans.position,transform.position) <= m_SubmitPositionOffset 
            ? null : (Vector2)transform.position + ((Vector2)trans.position - (Vector2)transform.position).normalized * m_SubmitPositionOffset;

    private void OnTerrainUpgradeAdded(BaseEventArgs obj)
    {
        if (obj is not EventArgsTwo<TerrainUpgradeType, float[]> e)
        {
            return;
        }

        // Only capacity upgrades affect a warehouse, so other upgrade types leave the maximum as
        // it is.
        if (e.param1 == TerrainUpgradeType.WarehouseCapacityAdd)
        {
            UpdateData();
        }
    }
}
