/*
 * Runs one production employee's gather-and-store cycle. Once the module has an owner, it loads
 * the rawmaterial and capacity settings from config. SetGatheringPoint reserves items at a
 * gathering point and walks the owner there. GatheringOnce is then awaited repeatedly until
 * IsGatheredAll. Each gathered item is pushed onto a visual stack on the owner through
 * RawmaterialEntry, and StorageOneRawmaterial later pops items one at a time into the current
 * warehouse. m_Capacity holds (carried, maximum), and the gathering and storing methods keep it in
 * step with the stack.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ProductionModule : EmployeeModuleBase
{
    public int GatheringPointId { get; private set; }
    (int, int) m_Capacity;
    int m_RawmaterialId { get; set; }

    public bool IsFull => m_Capacity.Item1 >= m_Capacity.Item2;
    public bool IsEmpty => m_Capacity.Item1 <= 0;
    public bool IsGatheredAll { get; private set; }

    readonly Stack<Rawmaterial> m_Rawmaterials = new();
    GatheringPoint m_CurrentGatheringPoint;

    Transform m_StackTrans { get; set; }
    public int GatheringAmount { get; private set; }
    public float ProductionDuration { get; private set; }
    public bool GatheringOnceCompleted { get; private set; }
    public float TempProductionDuration { get; set; }

    #region 生命周期

    public override void OnObjectSpawn()
    {
        base.OnObjectSpawn();

        // Fire-and-forget, because the owner may not be assigned yet when the object spawns.
        InitAsync().Coroutine();
    }

    public override void OnObjectDespawn()
    {
        // Clears the per-spawn gathering state before the base despawn, so a pooled instance
        // starts its next spawn empty.
        GatheringOnceCompleted = false;

        GatheringPointId = 0;
        m_RawmaterialId = 0;
        m_Capacity = default;
        m_Rawmaterials.Clear();
        m_CurrentGatheringPoint = null;
        GatheringAmount = 0;

        base.OnObjectDespawn();
    }

    #endregion

    async ETTask InitAsync()
    {
        // Captured before the wait so that a terrain change during the wait cancels
        // initialization.
        var curTerrainId = GameEntity.Terrain.CurrentTerrainId;
        await new WaitUntil(HasOwner);
        if (curTerrainId != GameEntity.Terrain.CurrentTerrainId || Owner == null || !Owner.gameObject) return;

        GatheringPointId = Owner.EmployeeId.GetEmployeeCfg().GatheringPointId;
        m_RawmaterialId = GatheringPointId.GetGatheringPointCfg().RawmaterialId;

        UpdateData();

        // The stack anchor is the first child four levels deep under the owner, and its parent is
        // switched on to show the carried pile.
        m_StackTrans = Owner.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0);

        m_StackTrans.parent.SetActive(true);
    }

    bool HasOwner()
    {
        return Owner != null;
    }

    public void UpdateData()
    {
        // Keeps the current carried count and refreshes only the maximum, e.g. (3, 5) becomes (3,
        // newMax).
        m_Capacity = (m_Capacity.Item1, EmployeeCfgHelper.GetProductionEmployeeCapacity());
        ProductionDuration = EmployeeCfgHelper.GetProductionDuration(m_RawmaterialId);
    }

    public bool SetGatheringPoint(GatheringPoint gatheringPoint)
    {
        if (gatheringPoint == null)
        {
            Debug.LogWarning("找不到采集点");
            return false;
        }

        var workingPosition = gatheringPoint.GetWorkingPosition(Owner);
        if (workingPosition == null)
        {
            Debug.LogError("找不到工位");
            return false;
        }

        // Asks the point to reserve the free room, e.g. capacity (2, 10) requests 8, and records
        // however many the point grants.
        GatheringAmount = gatheringPoint.MarkingGatheringNum((m_Capacity.Item2 - m_Capacity.Item1));

        m_CurrentGatheringPoint = gatheringPoint;
        Owner.Go(workingPosition.Value);
        IsGatheredAll = false;
        return true;
    }

    /// <summary>
    /// 采集一次
    /// </summary>
    /// <returns></returns>
    public async ETTask GatheringOnce()
    {
        // Reset so the wait below only ends on this call's animation completion.
        GatheringOnceCompleted = false;

        //执行到位置才开始采集
        Owner.Stop();
        Owner.FaceTo(m_CurrentGatheringPoint.transform);

        if (Owner != null && Owner.SkeletonAnimation != null)
        {
            var animKey = SpineConst.GetAnimName(m_CurrentGatheringPoint.GatheringPointId.GetGatheringPointCfg().GatheringAnimationName, Owner.BodyType);
            // The animation is stretched to TempProductionDuration. Its "action" event cuts the
            // point and plays a drop effect whose callback creates the rawmaterial where it lands.
            Owner.SkeletonAnimation.PlayInSec(animKey, TempProductionDuration)
                .OnEvent("action"
                    , () =>
                    {
                        UnityAction<Vector3> gatheringPos = position =>
                        {
                            if (m_RawmaterialId > 0 && Owner != null)
                                GameEntity.Rawmaterial.CreateRawmaterial(m_RawmaterialId, position, this).Coroutine();
                        };

                        if (m_CurrentGatheringPoint == null || Owner == null) return;
                        m_CurrentGatheringPoint.CutOne();

                        object[] customParams = { m_RawmaterialId.GetRawmaterialCfg().Icon, gatheringPos };
                        Vector2 position = m_CurrentGatheringPoint.transform.position;
                        GameEntity.EffectCtrl.Play<Vfx_Drop>(EffectEnum.DropItem, position, customParams);
                    })
                .OnComplete(
                    (anim) =>
                    {
                        GatheringOnceCompleted = true;
                    });

            // Counters change as soon as the animation starts, so IsFull already counts the item
            // that is still dropping.
            GatheringAmount--;
            m_Capacity.Item1++;

            // Without a skeleton this branch is skipped, and the method returns at once with
            // GatheringOnceCompleted still false.
            await new WaitUntil(() => GatheringOnceCompleted);

            if (GatheringAmount <= 0)
                IsGatheredAll = true;
        }
    }

    public void ExitGatheringPoint()
    {
        if (m_CurrentGatheringPoint == null) return;

        // Frees the working position on the point so another worker can take it.
        m_CurrentGatheringPoint.ExitFromWorkingPosition(Owner);
        m_CurrentGatheringPoint = null;
    }

    public async ETTask StorageOneRawmaterial()
    {
        if (GameEntity.Warehouse.CurrentWarehouse == null || GameEntity.Warehouse.CurrentWarehouse.IsFull) return;
        // Capacity is released and the warehouse is credited before the animation, even when the
        // visual stack is empty.
        StorageOneRawmaterialSub();
        await StorageOneRawmaterialInternal();
    }

    void StorageOneRawmaterialSub()
    {
        m_Capacity.Item1--;
        // Clamp keeps the carried count within [0, maximum].
        m_Capacity.Item1 = Mathf.Clamp(m_Capacity.Item1, 0, m_Capacity.Item2);

        GameEntity.Warehouse.CurrentWarehouse.ChangeCapacity(1);
    }

    async ETTask StorageOneRawmaterialInternal()
    {
        if (m_Rawmaterials.Count <= 0) return;

        Owner?.Stop();

        var rawmaterial = m_Rawmaterials.Pop();
        rawmaterial.transform.SetParent(GameEntity.Warehouse.CurrentWarehouse.transform);
        var duration = NormalCfgHelper.Data.FlyAnimtionDuration * 0.5f;
        // The item flies to the warehouse origin over half the configured fly duration, and the
        // timer below hides it once the flight ends.
        rawmaterial.FlyTo(Vector2.zero, duration);

        {
            // The hash code gives each flying item its own timer name, so concurrent flights do
            // not share a timer.
            var timerName = $"StorageOneRawmaterial_{rawmaterial.GetHashCode()}";
            GameEntity.TimerCtrl.AddTimer(timerName, duration, 1, () => { GameEntity.Rawmaterial.HideRawmaterial(rawmaterial); });
        }

        await new WaitForSeconds(duration);
    }

    public Vector2 RawmaterialEntry(Rawmaterial rawmaterial)
    {
        m_Rawmaterials.Push(rawmaterial);
        rawmaterial.transform.SetParent(m_StackTrans);
        // Stacking offset is 0.22 per item below the new top, e.g. the third item sits at y =
        // 0.44.
        return new Vector2(0, (m_Rawmaterials.Count - 1) * 0.22f);
    }

    public void StartBar(float duration)
    {
        Owner.StartBar(duration);
    }
}
