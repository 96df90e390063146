/*
 * Behavior-tree action that has an employee work its current device to make a product. After
 * checking the employee, its module and the device, it faces the device and rolls for instant
 * completion. On success the interaction runs with zero duration. Otherwise the device fills the
 * product over a speed-adjusted duration, and the processing animation, the optional fire effect
 * and the interaction all use that same duration. Both paths pass the module's GetProduct as the
 * interaction callback, and OnUpdate stays Running until the interaction completes.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加工
/// </summary>
public class Processing : BehaviorDesigner.Runtime.Tasks.Action
{
    private Employee m_Employee;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Employee = GetComponent<Employee>();
    }

    public override void OnStart()
    {
        if (m_Employee == null)
        {
            Debug.LogError("Processing：员工为空");
            return;
        }

        if (!m_Employee.TryGetModule<ProcessingAndSaleModule>(out var processingAndSaleModule) ||
            processingAndSaleModule.CurrentDevice == null)
        {
            return;
        }

        m_Employee.Stop();
        m_Employee.FaceTo(processingAndSaleModule.CurrentDevice.transform);

        // The supervisor skill value for the device, queried with the fixed arguments 2 and 1, is
        // added to the instant-completion probability below.
        double value = GameEntity.Supervisor.GetSkillEffectValue(
            processingAndSaleModule.CurrentDevice.SupervisorId, 2, 1);
        // AD employees always complete instantly. For others the chance is the all-make affix plus
        // the supervisor value plus, for the shop owner only, the player-make affix; for example
        // 0.1 + 0.05 + 0.1 gives a 25% chance. Random.value lies in [0,1], so a sum of 1 or more
        // always succeeds.
        processingAndSaleModule.IsImmediatelyCompleteProcessing = m_Employee.IsADEmployee ||
                                                                  Random.value <=
                                                                  BlueprintCfgHelper.GetDressedAffixAddition(AffixType
                                                                      .AllMakeImmediately) + value +
                                                                  (m_Employee.IsShopOwner
                                                                      ? BlueprintCfgHelper.GetDressedAffixAddition(
                                                                          AffixType
                                                                              .PlayerMakeImmediately)
                                                                      : 0);

        if (processingAndSaleModule.IsImmediatelyCompleteProcessing)
        {
            m_Employee.Interaction(0, processingAndSaleModule.GetProduct, BodyType.Normal).Coroutine();
        }
        else
        {
            //强化后的加工时间
            float speedUp = (float)BlueprintCfgHelper.GetDressedAffixAddition(AffixType.AllWorkSpeedAdd) + (m_Employee.IsShopOwner
                                ? (float)BlueprintCfgHelper.GetDressedAffixAddition(AffixType.PlayerWorkSpeedAdd)
                                : 0);
            // Speed bonuses divide the base duration: a base of 10 seconds with a total speedUp of
            // 0.25 gives 10 / 1.25 = 8 seconds.
            float finalProcessingDuration = processingAndSaleModule.CurrentDevice.ProcessingDuration / (1 + speedUp);
            processingAndSaleModule.CurrentDevice.FillProduct(m_Employee, finalProcessingDuration).Coroutine();

            // Places a looping fire effect one unit above the parent of the employee's working
            // spot and returns it to the pool after the processing duration.
            async ET.ETTask PlayFireVfx()
            {
                var skeletonAnimationStart = await GameEntity.GameObjectPool.Show<SkeletonAnimationStart>("Assets/ResBundles/Prefabs/Vfx/Fire.prefab");
                Vector2 target = processingAndSaleModule.CurrentDevice.GetWorkingPlaceTransform(m_Employee).parent
                    .position;
                skeletonAnimationStart.transform.position = target + Vector2.up;
                skeletonAnimationStart.PlayLoop();
                await new WaitForSeconds(finalProcessingDuration);
                GameEntity.GameObjectPool.Release(skeletonAnimationStart);
            }

            // The fire effect is shown only for devices whose table config has DeviceTableID 1.
            if (DeviceCfgHelper.GetDeviceTableCfg(DeviceCfgHelper.GetDeviceTableIdByDeviceId(processingAndSaleModule.CurrentDevice.Id)).DeviceTableID == 1)
            {
                PlayFireVfx().Coroutine();
            }
            processingAndSaleModule.PlayProcessingAnimation(finalProcessingDuration, processingAndSaleModule.CurrentDevice.ProductId).Coroutine();
            m_Employee.Interaction(finalProcessingDuration, processingAndSaleModule.GetProduct, BodyType.Normal)
                .Coroutine();
        }
    }

    public override BehaviorDesigner.Runtime.Tasks.TaskStatus OnUpdate()
    {
        if (!m_Employee.IsInteractionCompleted)
        {
            //正在加工
            return BehaviorDesigner.Runtime.Tasks.TaskStatus.Running;
        }
        else
        {
            return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
        }
    }
}
