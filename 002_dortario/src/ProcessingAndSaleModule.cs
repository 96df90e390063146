/*
 * Drives an employee through making a product at a device, selling it to an adventurer, and
 * showing a floating notice when raw material runs short. GetProduct rolls whether the product is
 * perfect, creates it through the device controller and may show a completion marker. It then
 * gives the product to the employee and frees the device. Sell pays coins for adventurers that are
 * not order adventurers and releases the product. Several methods capture the terrain id before an
 * await and drop their work if it changed, releasing or hiding what was created meanwhile.
 */
using DG.Tweening;
using ET;
using Dortario.PB;
using UnityEngine;

public class ProcessingAndSaleModule : EmployeeModuleBase
{
    // 当前服务的冒险者
    public Adventurer CurrentAdventurer { get; set; }

    public Device CurrentDevice { get; set; }

    public Counter CurrentCounter { get; set; }

    public ProductItem CurrentProduct { get; set; }

    public bool HasRawmaterialShortageItem { get; private set; }

    public bool IsImmediatelyCompleteProcessing { get; set; }

    /// <summary>
    /// Kept so HideRawmaterialShortage and despawn can hide the notice that is currently shown.
    /// </summary>
    private RawmaterialShortageItem_AutoFollow m_RawmaterialShortageItemAutoFollow;

    public override void OnObjectDespawn()
    {
        CurrentAdventurer = null;
        CurrentDevice = null;
        CurrentCounter = null;
        CurrentProduct = null;
        HideRawmaterialShortage();
        base.OnObjectDespawn();
    }

    public async ETTask GetProduct()
    {
        if (CurrentDevice == null)
        {
            return;
        }

        var factor = GameEntity.Supervisor.GetSkillEffectValue(CurrentDevice.SupervisorId, 3, 1);
        // The product is perfect when Random.value is at or below the summed chance: the
        // all-makers affix, the supervisor skill value, and the player affix when the employee is
        // the shop owner. For example, 0.10 + 0.05 + 0.05 gives about a 20 percent chance.
        var isPerfectProduct =  Random.value <= BlueprintCfgHelper.GetDressedAffixAddition(AffixType.AllMakePerfect) + factor + (Owner.IsShopOwner?BlueprintCfgHelper.GetDressedAffixAddition(AffixType.PlayerMakePerfect):0);
        var tempTerrainId = GameEntity.Terrain.CurrentTerrainId;
        var product = await GameEntity.Device.CreateProduct(Owner, CurrentAdventurer, CurrentDevice, isPerfectProduct);
        // A terrain change during creation sends the new product back to the pool and leaves
        // CurrentDevice set.
        if (tempTerrainId != GameEntity.Terrain.CurrentTerrainId)
        {
            GameEntity.GameObjectPool.Release(product);
            return;
        }
        // The completion marker appears for an instant completion or a perfect roll, but only
        // while the owner still exists.
        if ((IsImmediatelyCompleteProcessing||isPerfectProduct )&& Owner!=null)
        {
            var processingCompleteItem = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ProcessingCompleteItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/ProcessingCompleteItem.prefab", null, float.MaxValue, Vector2.up, Owner.transform.position);
            if (tempTerrainId != GameEntity.Terrain.CurrentTerrainId)
            {
                GameEntity.GameObjectPool.Release(product);
                processingCompleteItem.Hide();
                return;
            }

            processingCompleteItem.OnShow(IsImmediatelyCompleteProcessing, isPerfectProduct);
        }
        

        CurrentProduct = product;
        // If the owner vanished during the awaits, the product returns to the pool and the device
        // keeps the employee registered.
        if (Owner == null)
        {
            GameEntity.GameObjectPool.Release(product);
            return;
        }
        Owner.IsPickUpProduct = true;
        // Only on success does the processed event fire with the device id and product id, and
        // only then is the employee removed from the device.
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_OnProductProcessed",CurrentDevice.Id,CurrentDevice.ProductId));
        CurrentDevice.RemoveCharacter(Owner);
        CurrentDevice = null;
    }

    public async ETTask Sell()
    {
        // 停止寻路
        Owner.Stop();

        if (CurrentAdventurer == null)
        {
            Debug.LogError($"员工当前服务的冒险者为空");
            return;
        }

        // Order adventurers pay nothing here. Other adventurers trigger a coin burst, a floating
        // price label tied to their counter, and CurrentProduct.Price coins added to the backpack.
        if (CurrentAdventurer is not OrderAdventurer)
        {
            GameEntity.EffectCtrl.Play(EffectEnum.CoinsBlast, CurrentProduct.transform.position);
            var propsChangeItem_AutoFollow = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab", CurrentAdventurer.CurrentCounter.transform, 1, Vector2.zero, CurrentProduct.transform.position);
            propsChangeItem_AutoFollow.OnShow(true, GamePropCfgHelper.GetPropsIconPath(1), CurrentProduct.Price);

            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, CurrentProduct.Price);
        }

        CurrentAdventurer.UpdateOrder();
        // The product goes back to the pool after a sale to either kind of adventurer.
        GameEntity.GameObjectPool.Release(CurrentProduct);
        CurrentProduct = null;
        Owner.IsPickUpProduct = false;
    }

    public async ETTask PopShortage(int rawmaterialId)
    {
        if (HasRawmaterialShortageItem ||Owner.GameObject==null)
            return;

        // The flag is set before the load is awaited, so a repeated call during loading returns at
        // once instead of creating a second notice.
        HasRawmaterialShortageItem = true;
        // Normal-bodied employees get the notice 1.3 units above them, and other body types get it
        // 1 unit above.
        var offset = Owner.BodyType == BodyType.Normal ? Vector2.up * 1.3f : Vector2.up;
        var tempTerrainId = GameEntity.Terrain.CurrentTerrainId;
        var item = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<RawmaterialShortageItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/RawmaterialShortageItem.prefab", Owner.transform, float.MaxValue, offset);
        m_RawmaterialShortageItemAutoFollow = item;
        // If the terrain changed or the owner vanished while loading, the notice is hidden at
        // once and the flag is cleared.
        if (tempTerrainId != GameEntity.Terrain.CurrentTerrainId||Owner.GameObject==null)
        {
            m_RawmaterialShortageItemAutoFollow.Hide();
            m_RawmaterialShortageItemAutoFollow = null;
            HasRawmaterialShortageItem = false;
            return;
        }


        m_RawmaterialShortageItemAutoFollow.OnShow(rawmaterialId);
    }

    public void HideRawmaterialShortage()
    {
        if (m_RawmaterialShortageItemAutoFollow != null)
        {
            m_RawmaterialShortageItemAutoFollow.Hide();
            m_RawmaterialShortageItemAutoFollow = null;
            // The flag is reset here only when a notice exists.
            HasRawmaterialShortageItem = false;
        }
    }

    public async ETTask PlayProcessingAnimation(float duration, int productId)
    {
        var tempTerrainId = GameEntity.Terrain.CurrentTerrainId;
        // Owner is checked here because the wait below reads its AIPath.
        if (tempTerrainId != GameEntity.Terrain.CurrentTerrainId || Owner == null || Owner.GameObject == null)
        {
            return;
        }
        var result = DeviceCfgHelper.GetProductCfgByProductId(productId);
        // Waits until the owner's AIPath can no longer move, so the processing animation starts
        // only after the employee has stopped.
        await new WaitUntil(() => !Owner.AIPath.canMove);
        var anim = SpineConst.GetAnimByProcessingAction(result.ProcessingActionTypes);
        if (tempTerrainId != GameEntity.Terrain.CurrentTerrainId || Owner == null || Owner.GameObject == null)
        {
            return;
        }
        Owner.PlayAnimation(anim, true);
        // With a SkinModule, the tool attachment shows for the given duration and then the weapon
        // slot is cleared. Without one, the animation loops with no tool and the method returns at
        // once.
        if (Owner.TryGetModule<SkinModule>(out var skinModule))
        {
            skinModule.ChangeSkinAttachment(result.ProcessingToolSpineConfigId);
            await new WaitForSeconds(duration);
            if (tempTerrainId != GameEntity.Terrain.CurrentTerrainId || Owner == null || Owner.GameObject == null)
            {
                return;
            }

            skinModule.RemoveSkinAttachment(EquipSlot.Weapon);
        }
    }
}
