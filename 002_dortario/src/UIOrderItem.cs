/*
 * Renders one order card and turns its buttons into accept actions. InitView stores the order and
 * the shop level it needs, then UpdateView fills the header, reward, product, daily VIP count,
 * level requirement and bottom area. Every Update method reads Order, so InitView must run first.
 * The bottom shows a progress bar while an order is in progress, or else the accept buttons, whose
 * colors and click handling depend on isShopLvEnough. Accepting closes UIOrderWindow and passes
 * the order, plus an ad multiplier for the ad button, to the order system.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using OrderLabel = Dortario.Game.Order.OrderLabel;
using OrderState = Dortario.Game.Order.OrderState;

public class UIOrderItem : UIElement
{
    [UIViewBinding]
    private uiUIOrderItem ui;

    /// <summary>
    /// Required shop level, set by InitView and forced to 1 in guide mode; 0 or less hides the
    /// requirement row.
    /// </summary>
    private int needShopLv;

    private static readonly Color COLOR_SHOPLV_ENOUGH = ColorUtils.HexToColor("17AE17");
    private static readonly Color COLOR_SHOPLV_NOTENOUGH = ColorUtils.HexToColor("D73E3E");

    private static readonly Color COLOR_OUTLINE_GREEN = ColorUtils.HexToColor("23672A");
    private static readonly Color COLOR_OUTLINE_BROWN = ColorUtils.HexToColor("583B1B");

    public SingleOrderData Order { get; private set; }

    /// <summary>
    /// True when the order skips level limits or the blueprint level reaches needShopLv; e.g. level
    /// 3 against needShopLv 4 gives false, which tints the texts and makes both accept buttons show
    /// a tip instead.
    /// </summary>
    bool isShopLvEnough => Order.IsIgnoreLvLimit || GameEntity.DataCtrl.Blueprint.GetLv() >= needShopLv;

    #region Layout
    protected override async ETTask OnAwake()
    {
        ui.BtnAccept.AddListener(BtnAccept);
        ui.BtnADAccept.OverrideListener(BtnADAccept);
        ui.BtnJumpShop_Button.onClick.AddListener(OnClickBtnJump);

        // Clears both badge images until a caller sets a label.
        SetLabel(OrderLabel.None);
    }

    protected override void OnDestroy()
    {

    }
    #endregion

    #region Function
    public void InitView(SingleOrderData order, bool isGuide = false)
    {
        Order = order;
        needShopLv = isGuide ? 1 : order.NeedShopLv;
        UpdateView();
    }


    public void UpdateView()
    { 
        // VIP and special orders take the multiplier from their own config row; every other type
        // uses the shared constant. BtnADAccept computes the same value again.
        float adRate = Order.OrderType switch
        { 
            OrderType.Vip => OrderCfgHelper.GetVipOrderCfgById(Order.VipOrderID).AdRate,
            OrderType.Special => OrderCfgHelper.GetSpecialOrderCfgByID(Order.SpecialOrderID).AdRate,
            _ => OrderCfgHelper.Const.ADRewardMultiplier
        };

        //●头部
        ui.txtOrderName.SetText(RoleCfgHelper.GetRoleName(Order.RoleID));

        //●中部
        ui.imgHead.SetSpritePath(RoleCfgHelper.GetRoleAvatarPath(Order.RoleID));

        ui.imgReward_Image.SetPropSprite(Order.GetRewardID());

        ui.txtProductNum.SetTextID($"x{Order.ProductNeedNum}");

        ui.BtnADAccept.SetButtonTextID("Common_23", adRate);

        // UpdateNeedShopLv, UpdateProduct and UpdateProgress are public, so each part can also be
        // refreshed on its own.
        UpdateDealCount();
        UpdateNeedShopLv();
        UpdateProduct();
        UpdateBottom();
    }

    /// <summary>
    /// 更新今日交付次數
    /// </summary>
    private void UpdateDealCount()
    {
        // Only VIP orders show today's done/max count, e.g. "2/5" from the completed count and
        // MaxCountPerDay; other types hide the text.
        if (Order.OrderType == OrderType.Vip)
        {
            var maxCount = OrderCfgHelper.GetVipOrderCfgById(Order.VipOrderID).MaxCountPerDay;
            var curCount = GameEntity.DataCtrl.Order.GetCompletedVipOrderCountByVipOrderId(Order.VipOrderID);
            ui.VipDealCount_MyText.SetText($"{curCount}/{maxCount}");
            ui.VipDealCount_MyText.gameObject.SetActive(true);
            return;
        }

        ui.VipDealCount_MyText.gameObject.SetActive(false);
    }


    /// <summary>
    /// 更新需要商店等级
    /// </summary>
    public void UpdateNeedShopLv()
    {
        // Hidden for orders that ignore the limit or need no level; otherwise one color, chosen by
        // isShopLvEnough, tints the text, icon and underline together.
        if (Order.IsIgnoreLvLimit || needShopLv <= 0)
        {
            ui.NeedShopLvNode_ContentSizeFitter.SetActive(false);
            return;
        }

        ui.NeedShopLvNode_ContentSizeFitter.SetActive(true);

        var color = isShopLvEnough ? COLOR_SHOPLV_ENOUGH : COLOR_SHOPLV_NOTENOUGH;
        ui.shopLvTxt.SetTextID("UpgradeWindow_5", needShopLv);
        ui.shopLvTxt.SetColor(color);
        
        ui.enoughIcon_Image.SetSpritePath(isShopLvEnough ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Checkmark.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Crossmark.png");
        ui.enoughIcon_Image.SetColor(color);
        ui.shopTxtUnderline.SetColor(color);
    }


    public void UpdateProduct()
    {
        UpdateProductImage();
        UpdateRewardNum();
    }

    /// <summary>
    /// 更新物品图片
    /// </summary>
    public void UpdateProductImage()
    {
        // Returns without touching the image when there is no order or no product config.
        if (Order == null)
            return;

        string path;

        var deviceId = Order.DeviceID;
        // A dressed gear equip for the device takes priority over the device's default product
        // icon.
        if (BlueprintCfgHelper.TryGetDressedGearEquipIdAndQualityByDeviceId(deviceId, out var equipId, out var quality))
        {
            path = EquipCfgHelper.GetEquipIconPath(equipId);
        }
        else
        {
            var cfg = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId);
            if (cfg == null)
                return;

            path = cfg.IconPath();
        }

        ui.imgProduct.SetSpritePath(path);
    }

    /// <summary>
    /// 更新奖励数量
    /// </summary>
    public void UpdateRewardNum()
    {
        // The shown count comes from a reward item built from the reward id and number, not from
        // GetRewardNum directly.
        ui.txtRewardNum.SetCurrencyCountText(BaseRewardItem.CreateByRewardId(Order.GetRewardID(), Order.GetRewardNum()).AwardPropCount);
    }

    /// <summary>
    /// 根据标记显示UI
    /// </summary>
    /// <param name="label"></param>
    public void SetLabel(OrderLabel label)
    {
        // Both badges are cleared first, so any label other than Best or Vip, including None,
        // leaves neither shown.
        ui.imgBestDeal.SetActive(false);
        ui.imgSpecialDeal.SetActive(false);

        switch (label)
        {
            case OrderLabel.Best:
                ui.imgBestDeal.SetActive(true);
                break;
            case OrderLabel.Vip:
                ui.imgSpecialDeal.SetActive(true);
                break;
        }
    }

    private void UpdateBottom()
    {
        // The state is read from the shared order data, not from this card's order.
        if (GameEntity.DataCtrl.Order.CurOrderState == OrderState.InProgress)
        {
            ui.BtnNode.SetActive(false);
            ui.ProgressNode.SetActive(true);

            UpdateProgress();
        }
        else
        {
            ui.BtnNode.SetActive(true);
            ui.ProgressNode.SetActive(false);

            UpdateBtnTxtColor();
        }
    }

    private void UpdateBtnTxtColor()
    {
        // With enough level the accept text and outline return to defaults and the ad button gets
        // white text with the green outline; otherwise both buttons use the not-enough color with
        // the brown outline.
        if (isShopLvEnough)
        {
            UIHelper.ResetTextColor(ui.txtAccept);
            UIHelper.ResetText2DOutlineColor(ui.txtAccept.GetComponent<Text2DOutline>());

            ui.BtnADAccept.SetTextColor(Color.white);
            ui.BtnADAccept.SetText2DOutlineColor(COLOR_OUTLINE_GREEN);
        }
        else
        {
            UIHelper.SetTextColor(ui.txtAccept, COLOR_SHOPLV_NOTENOUGH);
            UIHelper.SetText2DOutlineColor(ui.txtAccept.GetComponent<Text2DOutline>(), COLOR_OUTLINE_BROWN);

            ui.BtnADAccept.SetTextColor(COLOR_SHOPLV_NOTENOUGH);
            ui.BtnADAccept.SetText2DOutlineColor(COLOR_OUTLINE_BROWN);
        }
    }

    /// <summary>
    /// 设置进度条
    /// </summary>
    public void UpdateProgress()
    {
        // Multiplying by 1f forces float division, e.g. 3 of 4 gives 0.75 rather than integer 0.
        ui.Progress.SetValue(Order.ProductGetNum * 1f / Order.ProductNeedNum);
        ui.txtProgress.SetText($"{Order.ProductGetNum}/{Order.ProductNeedNum}");
    }

    #endregion

    #region Function - Btn Listener


    private void BtnAccept()
    {
        if (isShopLvEnough)
        {
            GameEntity.UICtrl.CloseWindow<UIOrderWindow>();
            GameEntity.Order.AcceptOrder(Order);
        }
        else
        {
            GameEntity.TipCtrl.Tip("Delivery_9");
        }
    }

    private void BtnADAccept()
    {
        if (isShopLvEnough)
        {
            GameEntity.UICtrl.CloseWindow<UIOrderWindow>();

            // Same multiplier rule as UpdateView; the accept call is deferred into the callback
            // handed to ShowReward.
            var adRate = Order.OrderType switch
            {
                OrderType.Vip => OrderCfgHelper.GetVipOrderCfgById(Order.VipOrderID).AdRate,
                OrderType.Special => OrderCfgHelper.GetSpecialOrderCfgByID(Order.SpecialOrderID).AdRate,
                _ => OrderCfgHelper.Const.ADRewardMultiplier
            };

            GameEntity.AdsCtrl.ShowReward
            (
                ETVideoType.order_double,
                new VideoCallBacks(new VideoCallBack(() => GameEntity.Order.AcceptOrder(Order, adRate)))
            );
            return;
        }
        // Reached only when the level is too low, showing the same tip as BtnAccept.
        GameEntity.TipCtrl.Tip("Delivery_9");
    }

    private void OnClickBtnJump()
    {
        // The level link switches the main tab to GearBag and closes the order window.
        GameEntity.MainTab.SetTab(MainTabEnum.GearBag);
        GameEntity.UICtrl.CloseWindow<UIOrderWindow>();
    }
    #endregion
}
