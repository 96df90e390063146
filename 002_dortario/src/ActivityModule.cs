/*
 * Lets an adventurer carry a product on activity terrains. When it drops the product, the module
 * flies the product's icon to the milestone target and adds its price to the milestone score. On
 * spawn it waits for its owner, then removes itself if the terrain is not an activity terrain;
 * otherwise it makes the owner unattackable. Drop needs CurrentProduct to be set, and despawn
 * returns any held product to the pool.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;

public class ActivityModule : AdventurerModule
{
    public ProductItem CurrentProduct;
    public double Price;

    public override void OnObjectSpawn()
    {
        base.OnObjectSpawn();
        // Owner is assigned through SetOwner, possibly after spawn, so setup runs as a coroutine
        // that waits for it.
        AwaitAstarGraph().Coroutine();
    }

    public override void OnObjectDespawn()
    {
        Price = 0;
        if (CurrentProduct != null)
        {
            GameEntity.GameObjectPool.Release(CurrentProduct);
            CurrentProduct = null;
        }

        base.OnObjectDespawn();
    }

    public async ETTask AddScore(bool withText = true)
    {
        // The score is added before any visual step, so it counts even when the popup is skipped
        // or the terrain changes.
        GameEntity.ActivityTerrain.AddMilestoneScore(Price);

        if (!withText)
        {
            return;
        }

        // Remembers the terrain so that a popup which finishes loading after a terrain switch is
        // hidden instead of shown.
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        if (GameEntity.ActivityTerrain.ActMilestoneSceneObject == null)
        {
            return;
        }

        Vector3 target = GameEntity.ActivityTerrain.ActMilestoneSceneObject.DropTarget.position + Vector3.up;
        var item = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab", null, 1, default, target);
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            item.Hide();
            return;
        }

        item.OnShow(true,
            ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.Terrain.CurrentTerrainId),
            Price, 2f, true);
    }

    private async ETTask AwaitAstarGraph()
    {
        await new WaitUntil(() => Owner != null);

        if (!GameEntity.Terrain.IsActivityTerrain)
        {
            Owner.RemoveModule<ActivityModule>();
            return;
        }

        if (Owner.TryGetModule(out CombatModule combatModule))
        {
            combatModule.CanBeAttacked = false;
        }
    }

    public async ETTask Drop()
    {
        if (!GameEntity.Terrain.IsActivityTerrain)
        {
            return;
        }

        if (CurrentProduct == null)
        {
            Debug.LogError("CurrentProduct is null");
            return;
        }

        // Price is copied here because CurrentProduct is released below, while AddScore runs later
        // from the fly callback.
        Price = CurrentProduct.Price;

        string iconPath =
            EquipCfgHelper.GetEquipCfg(DeviceCfgHelper.GetProductCfgByDeviceId(Owner.Order.deviceId).EquipId).IconPath;
        Vector2 from = Owner.transform.position + Vector3.up * 0.5f;
        Vector2 to = GameEntity.ActivityTerrain.ActMilestoneSceneObject.DropTarget.position;
        // AddScore runs as the callback of the drop animation and reads the Price captured above.
        GameEntity.FlyAnim.PlayDrop(iconPath, from, to, AddScore().Coroutine);

        GameEntity.GameObjectPool.Release(CurrentProduct);
        CurrentProduct = null;
        Owner.IsPickUpProduct = false;
    }
}
