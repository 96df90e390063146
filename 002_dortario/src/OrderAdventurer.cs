/*
 * An adventurer driven by the one in-progress order kept in order data, rather than by its own
 * random order. GenerateOrder seeds its order from that saved record and adds it to the device
 * when the device is a usage device. Each BuyProduct that passes its checks counts one delivery,
 * raises a sold event and order progress, and completes the order once the need is met. While the
 * order is in progress and the adventurer waits for products, Update adds to a shared waiting
 * timer. When that timer reaches the configured limit, the order enters cooldown and completes.
 * Combat display, fees and gear are turned off.
 */
using ET;
using Dortario.Framework;
using Dortario.Game.Order;
using UnityEngine;

public class OrderAdventurer : Adventurer
{
    /// <summary>
    /// Shared by every instance. Each Start sets it from the configured minutes, so 3 minutes
    /// becomes 180 seconds.
    /// </summary>
    private static float OrderCustomerMaxWaitingSeconds = 0;
    
    public override AdventurerState AdventurerState
    {
        get => base.AdventurerState;
        set
        {
            base.AdventurerState = value;
            // Every state change is broadcast so listeners can refresh.
            GameEntity.EventCtrl.TriggerEvent("Order_AdventurerState_Change");
        }
    }

    private void Start()
    {
        OrderCustomerMaxWaitingSeconds = 60f * OrderCfgHelper.Const.OrderCustomerMaxWaitingMinutes;
    }

    private void Update()
    {
        // Time only counts while an order is in progress and this adventurer is waiting for
        // products.
        if (GameEntity.DataCtrl.Order.CurOrderState != OrderState.InProgress || AdventurerState != AdventurerState.WaitForProducts)
        {
            return;
        }

        // The waiting total lives in order data, not on this object, so it carries across
        // adventurer instances.
        GameEntity.DataCtrl.Order.AddOrderCustomerWaitingSec(Time.deltaTime);
        if (GameEntity.DataCtrl.Order.OrderCustomerTotalWaitingSeconds >= OrderCustomerMaxWaitingSeconds)
        {
            // Cooldown is entered before completing the order.
            GameEntity.Order.EnterCD();
            CompleteOrder();
        }
    }

    protected override void OnShowCombat()
    {
    }

    protected override bool IsFee(double orderPrice, out double feeNum)
    {
        feeNum = 0;
        // No fee is ever charged on an order.
        return false;
    }
    
    protected override async ETTask LoadSkin()
    {
        var order = GameEntity.DataCtrl.Order.GetInProgressOrder();
        // The skin comes from the role stored on the in-progress order.
        SkinModule?.LoadBaseEquip(order.RoleID);
    }

    public override void GenerateOrder()
    {
        if (GameEntity.Device.Devices.Count == 0)
        {
            return;
        }
        
        if (GameEntity.DataCtrl.Order.CurOrderState != OrderState.InProgress)
        {
            return;
        }

        var order = GameEntity.DataCtrl.Order.GetInProgressOrder();
        var device = GameEntity.Device.GetDeviceById(order.DeviceID);
        // Both progress counters start at the saved obtained count, so an order resumes where it
        // left off.
        Order = (order.DeviceID, order.ProductGetNum, order.ProductGetNum, order.ProductNeedNum);
        if (device.Type == DeviceType.Usage)
        {
            // Only usage devices get this character added.
            device.AddCharacter(this);
        }
    }

    public override void UpdateOrder()
    {
        var cfg = DeviceCfgHelper.GetProductCfgByDeviceId(Order.deviceId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnProductSold", cfg.ProductId));
        
        Order.productGot++;
        GameEntity.Order.AddOrderProgress(1);
        // With a need of 5, the fifth delivery gives 0 and completes the order; after three
        // deliveries the bubble shows 2.
        var remainingAmount = Order.productNeed - Order.productGot;
        if (remainingAmount <= 0)
        {
            CompleteOrder();
            return;
        }

        CurrentProductBubbleItem?.UpdateRemainingAmount(remainingAmount);
    }

    public override async ETTask BuyProduct()
    {
        // Abandons the sale if the device is gone, the object is destroyed, or the adventurer is
        // not at the device's working place.
        if (!GameEntity.Device.TryGetDeviceById(Order.deviceId, out var device) ||
            GameObject == null ||
            device == null ||
            !device.IsCharacterInWorkingPlace(this))
        {
            return;
        }
        
        Order.sentProductNum++;
        UpdateOrder();
    }

    public override async ETTask ShowProductBubbleItem()
    {
        await OnShowProductBubbleItem(true);
    }

    public override void AddGear(int equipId)
    {
    }
}
