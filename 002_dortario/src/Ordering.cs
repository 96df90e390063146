/*
 * Behavior-tree action for taking an order. For an adventurer, it runs an interaction lasting the
 * technology ordering duration, with ShowProductBubbleItem as the callback. For an employee with a
 * processing-and-sale module, it flags the module's current adventurer as in an ordering
 * interaction and then runs the interaction. The callback clears that flag, shows the adventurer's
 * bubble, may have the employee speak, and for an AD employee spawns a follow item above its head.
 * OnUpdate keeps the task Running until the character reports its interaction complete.
 */
using ET;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 点单
/// </summary>
public class Ordering : BehaviorDesigner.Runtime.Tasks.Action
{
    private CharacterBase m_Character;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Character = transform.GetComponent<CharacterBase>();
    }

    public override void OnStart()
    {
        m_Character.Stop();
        // 冒泡
        if (m_Character.TryGetComponent<Adventurer>(out var adventurer))
        {
            m_Character.Interaction(GameEntity.Technology.GetOrderingDuration(),
                adventurer.ShowProductBubbleItem, BodyType.Normal).Coroutine();
        }
        else if (m_Character.TryGetComponent<Employee>(out var employee) &&
                 employee.TryGetModule<ProcessingAndSaleModule>(out var processingAndSaleModule))
        {
            // Captures the terrain id at order time so the delayed speech is skipped if the
            // terrain changed before the callback runs.
            int spawnedTerrainId = GameEntity.Terrain.CurrentTerrainId;

            void SayAfterOrder()
            {
                if (spawnedTerrainId != GameEntity.Terrain.CurrentTerrainId)
                {
                    return;
                }

                int id = EmployeeCfgHelper.GetEmployeeCfg(employee.EmployeeId).RoleId;
                // Role ids up to 3 use the main-actor line rate and the rest use the common rate.
                // Only ids up to 2 and id 3 have lines, so role 5 can pass the roll and still say
                // nothing. The integer Random.Range(1, 6) picks 1 to 5, and Range(2, 4) picks 2 or
                // 3.
                if (Random.value <= (id <= 3 ? NormalCfgHelper.Data.MainActorLineRate : NormalCfgHelper.Data.CommonActorLineRate))
                {
                    if (id <= 2)
                    {
                        employee.SayWithEmoji(GameEntity.LanguageCtrl.GetById($"AfterOrder_{Random.Range(1, 6)}"), EmojiType.Happy).Coroutine();
                    }
                    else if (id == 3)
                    {
                        employee.SayWithEmoji(GameEntity.LanguageCtrl.GetById($"Pite_{Random.Range(2, 4)}"), EmojiType.Happy).Coroutine();
                    }
                }
            }

            processingAndSaleModule.CurrentAdventurer.IsOrderingInteraction = true;
            // AD employees finish at once with duration 0; everyone else waits the technology
            // ordering duration.
            m_Character.Interaction(employee.IsADEmployee ? 0 : GameEntity.Technology.GetOrderingDuration(),
                async () =>
                {
                    // The callback runs later, so it rechecks that the character object and its
                    // current adventurer still exist before touching them.
                    if (m_Character.GameObject != null && processingAndSaleModule.CurrentAdventurer != null)
                    {
                        processingAndSaleModule.CurrentAdventurer.IsOrderingInteraction = false;
                        await processingAndSaleModule.CurrentAdventurer.ShowProductBubbleItem();

                        SayAfterOrder();

                        // 头上冒菠萝
                        if (employee.IsADEmployee)
                        {
                            // The terrain id is sampled before the async load, so a terrain switch
                            // during loading hides the item instead of showing it.
                            int currentTerrainId = GameEntity.Terrain.CurrentTerrainId;
                            var aiProcessingItem = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ProcessingCompleteItem_AutoFollow>(
                                "Assets/ResBundles/Prefabs/AutoFollow/ProcessingCompleteItem.prefab",
                                null, float.MaxValue, Vector2.up, Owner.transform.position, "Default");
                            if (currentTerrainId != GameEntity.Terrain.CurrentTerrainId)
                            {
                                aiProcessingItem.Hide();
                            }
                            else
                            {
                                aiProcessingItem.OnShow(true, false);
                            }
                        }
                    }
                }, BodyType.Normal).Coroutine();
        }
    }

    public override BehaviorDesigner.Runtime.Tasks.TaskStatus OnUpdate()
    {
        if (m_Character == null)
        {
            return BehaviorDesigner.Runtime.Tasks.TaskStatus.Running;
        }
        else
        {
            if (!m_Character.IsInteractionCompleted)
            {
                return BehaviorDesigner.Runtime.Tasks.TaskStatus.Running;
            }
            else
            {
                return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
            }
        }
    }
}
