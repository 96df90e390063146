/*
 * A pooled product that carries a sale price and a floating coin label. OnShow prices it from the
 * device's profit, multiplied for a perfect product, and waits for the label to load. It then sets
 * the device icon and attaches itself to the employee at their product offset. OnShowForActivity
 * uses base profit, an activity icon and a visible outline, and parks the item at the device's
 * first work position. While in use it follows blueprint gear changes. OnEndUse returns it under
 * the pool, clears price and owner and hides the label.
 */
using System.Runtime.CompilerServices;
using ET;
using Dortario.Framework;
using UnityEngine;

public class ProductItem : GameObjectPoolItem
{
    public Adventurer BelongAdventurer { get; private set; }

    public double Price { get; private set; }
    
    public int DeviceId { get; private set; }
    
    /// <summary>
    /// The shader property id is cached once, so setting the outline alpha needs no string lookup.
    /// </summary>
    private static readonly int m_OutlineAlpha = Shader.PropertyToID("_OutlineAlpha");
    
    private CurrencyItem_AutoFollow m_CurrencyItemAutoFollow;
    [SerializeField] private SpriteRenderer m_Skin;
    [SerializeField] private ParticleSystem m_PerfectVfX;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        transform.SetLocalScaleX(1);
        // Added on each checkout and removed in OnEndUse, so a reused item never holds two
        // subscriptions.
        GameEntity.EventCtrl.AddListener("Blueprint_Gear_DressedChange",OnGearDressedChange);
    }

    public async ETTask OnShow(Employee employee,Device device, Adventurer adventurer,bool isPerfectProduct = false)
    {
        if (device == null)
        {
            Debug.LogWarning($"{device} is null");
            GameEntity.GameObjectPool.Release(this);
            return;
        }
        EnableSkin(true);
        
        m_PerfectVfX.SetActive(isPerfectProduct);
        // For example, a profit of 10 with a multiplier of 1.5 gives 15; normal products keep the
        // plain profit.
        Price = device.Profit * (isPerfectProduct? NormalCfgHelper.Data.PerfectProductIncomeMultiplier : 1);
        DeviceId = device.Id;
        BelongAdventurer = adventurer;
        // The terrain id is sampled before the await, so a scene change during the label load can
        // be detected afterwards.
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        m_CurrencyItemAutoFollow =
            await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<CurrencyItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/CurrencyItem.prefab",transform);
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            Debug.LogWarning($"场景发生变化！{tempId}→{GameEntity.Terrain.CurrentTerrainId}");
            m_CurrencyItemAutoFollow.Hide();
            m_CurrencyItemAutoFollow = null;
            GameEntity.GameObjectPool.Release(this);
            return;
        }
        m_CurrencyItemAutoFollow.OnShow(Price,true,"Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin_M.png");
        
        if(device == null) return;
        m_Skin.SetSpritePath(device.IconPath);
        // Alpha 0 keeps the outline hidden for normal products; the activity path sets 1.
        m_Skin.material.SetFloat(m_OutlineAlpha,0);
        
        if(employee == null) return;
        // Without an employee the item stays wherever it already is.
        SetParent(employee.gameObject,employee.ProductOffset);
    }

    public async ETTask OnShowForActivity(Device device)
    {
        if (device == null)
        {
            Debug.LogWarning("device is null");
            GameEntity.GameObjectPool.Release(this);
            return;
        }

        EnableSkin(true);
        
        m_PerfectVfX.SetActive(false);
        Price = device.Profit;
        DeviceId = device.Id;
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        m_CurrencyItemAutoFollow =
            await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<CurrencyItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/CurrencyItem.prefab",transform,offSet:Vector2.up*0.4f);
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            Debug.LogWarning($"场景发生变化！{tempId}→{GameEntity.Terrain.CurrentTerrainId}");
            m_CurrencyItemAutoFollow.Hide();
            m_CurrencyItemAutoFollow = null;
            GameEntity.GameObjectPool.Release(this);
            return;
        }
        m_CurrencyItemAutoFollow.OnShow(Price,true,ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.Terrain.CurrentTerrainId));
        
        if(device == null) return;
        m_Skin.SetSpritePath(device.IconPath);
        m_Skin.material.SetFloat(m_OutlineAlpha, 1);
        // An activity product sits on the device instead of an employee, on the WorkPosition child
        // under working position 0.
        SetParent(device.GetWorkingPositionTransformByIndex(0).Find("WorkPosition").gameObject,Vector2.zero);
    }

    protected override void OnEndUse()
    {
        // Reparented under the pool before the base release, so it stops following the employee or
        // device it was attached to.
        transform.SetParent(GameEntity.GameObjectPool.transform);
        Price = 0;
        BelongAdventurer = null;
        m_CurrencyItemAutoFollow?.Hide();
        GameEntity.EventCtrl.RemoveListener("Blueprint_Gear_DressedChange",OnGearDressedChange);
        base.OnEndUse();
    }

    public void ChangePrice(double newPrice)
    {
        Price = newPrice;
        // The label is updated when present so the shown price matches Price.
        m_CurrencyItemAutoFollow?.ChangePrice(newPrice);
    }

    public void EnableSkin(bool isEnable)
    {
        m_Skin.gameObject.SetActive(isEnable);
    }

    public void SetParent(GameObject go,Vector2 offset)
    {
        transform.SetParent(go.transform);
        transform.localPosition = offset;
    }

    public void ChangeSkin(string path)
    {
        m_Skin.SetSpritePath(path);
    }

    //Event
    //穿戴图纸
    private void OnGearDressedChange(BaseEventArgs obj)
    {
        // Ignores other argument types and any slot whose device table differs from the table of
        // this product's device.
        if (obj is not EventArgsOne<int> e || 
            DeviceCfgHelper.GetDeviceTableIdByDeviceId(DeviceId) != BlueprintCfgHelper.GetDeviceTableIdBySlotId(e.param1)) 
            return;
        
        // While a gear is dressed its equip icon is shown; otherwise the product's own icon is
        // restored.
        bool isDressing = BlueprintCfgHelper.TryGetDressedGearEquipIdAndQualityByDeviceId(DeviceId,out int equipId,out _);
        if (isDressing)
        {
            Data_Equip equipCfg = EquipCfgHelper.GetEquipCfg(equipId);
            m_Skin.SetSpritePath(equipCfg.IconPath);
        }
        else
        {
            Data_Product productCfg = DeviceCfgHelper.GetProductCfgByDeviceId(DeviceId);
            m_Skin.SetSpritePath(productCfg.IconPath());
        }
    }
}
