/*
 * Action that starts carrying a product. With a ProcessingAndSaleModule, it lowers the counter's
 * product mark, attaches the current product to the employee at ProductOffset, marks the employee
 * as carrying, and walks to the product's adventurer's counter. With a DeliveryModule, it picks up
 * from the autonomy device and walks to the adventurer or back to the spawn point.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 配送
/// </summary>
public class Delivery : Action {
    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart() {
        if (m_Employee.TryGetModule(out ProcessingAndSaleModule module)) {
            m_Employee.Stop();
            module.CurrentCounter.ProductsAmountMark--;
            module.CurrentProduct.SetParent(m_Employee.gameObject, m_Employee.ProductOffset);
            m_Employee.IsPickUpProduct = true;
            var tmpPos = module.CurrentProduct.BelongAdventurer.CurrentCounter.BringSide;
            m_Employee.Go(tmpPos);
        } else if (m_Employee.TryGetModule(out DeliveryModule module1)) {
            // 去过别的地图就不执行了
            if (m_Employee.TerrainIdWhenSpawned != GameEntity.Terrain.CurrentTerrainId) {
                return;
            }
            m_Employee.Stop();
            module1.CurrentAutonomyDevice.PickUpProduct(m_Employee);
            if (module1.IsDeliverToAdventurer) {
                m_Employee.Go(module1.CurrentAdventurer.CurrentCounter.BringSide);
            } else {
                m_Employee.Go(m_Employee.SpawnPosition);
            }
        }
    }

    /// <summary>
    /// Success comes on the first tick; the task does not wait for the walk begun in OnStart.
    /// </summary>
    public override TaskStatus OnUpdate() {
        return TaskStatus.Success;
    }
}
