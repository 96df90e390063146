/*
 * Hands an employee's finished product over once a delivery ends. When delivering to an
 * adventurer, it updates the adventurer's order and then acts on the current terrain id. Depending
 * on that id, it gives the product to the adventurer's ActivityModule or keeps only its price and
 * releases it to the pool. Otherwise, on terrain 106, the product is passed to Activity7Belt.
 * Afterwards the product, device and adventurer references are cleared and the employee is marked
 * as carrying nothing.
 */
using EasyPoolKit;
using ET;
using UnityEngine;

public class DeliveryModule : EmployeeModuleBase
{
    // 是否正在给冒险者送产品
    public bool IsDeliverToAdventurer;

    public Adventurer CurrentAdventurer { get; set; }

    public AutonomyModule CurrentAutonomyDevice { get; set; }

    public ProductItem CurrentProduct { get; set; }

    public override void OnObjectDespawn()
    {
        CurrentAdventurer = null;
        CurrentProduct = null;
        CurrentAutonomyDevice = null;
        base.OnObjectDespawn();
    }
    
    public async ETTask SellForActivity()
    {
        // 停止寻路
        Owner.Stop();

        if (IsDeliverToAdventurer)
        {
            if(CurrentAdventurer == null)
            {
                Debug.LogError($"员工当前服务的冒险者为空");
                return;
            }

            CurrentAdventurer.UpdateOrder();

            if (CurrentAdventurer.TryGetModule(out ActivityModule moudle))
            {
                // Terrain ids 100, 102, 103 and 108 hand the product object itself to the
                // adventurer, while 101 keeps only its price. Any other id logs an error and
                // returns before the references are cleared.
                switch (GameEntity.Terrain.CurrentTerrainId)
                {
                    case 100:
                    case 102:
                    case 103:
                    case 108:
                        moudle.CurrentProduct = CurrentProduct;
                        moudle.CurrentProduct.SetParent(CurrentAdventurer.transform.gameObject, Owner.ProductOffset);
                        CurrentAdventurer.IsPickUpProduct = true;
                        break;
                    case 101:
                        moudle.Price = CurrentProduct.Price;
                        GameEntity.GameObjectPool.Release(CurrentProduct);
                        break;
                    default:
                        Debug.LogError($"{GameEntity.Terrain.CurrentTerrainId}未添加到本逻辑中，请知会Alex Chen！");
                        return;
                }
            }
        }
        else
        {
            if (GameEntity.Terrain.CurrentTerrainId == 106)
            {
                Activity7Belt.Instance.GetProduct(Owner.SpawnPosition, CurrentProduct).Coroutine();
            }
        }

        CurrentProduct = null;
        CurrentAutonomyDevice = null;
        CurrentAdventurer = null;
        Owner.IsPickUpProduct = false;
    }
}
