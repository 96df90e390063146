/*
 * A store banner for one product. InitView loads the product's on-sale config, fills reward items
 * asynchronously, and sets the discount and local price text at once. Reward items are pooled: the
 * pool grows when more rewards are needed, and extra items are hidden. Clicking buy asks the store
 * to buy the product and closes the gear-not-enough window if it is open.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using Dortario.Framework;
using ET;

public class UIQuickBuyBanner : UIElement
{
    #region 组件
    [UIViewBinding] private uiUIQuickBuyBanner ui;

    #endregion

    #region 变量

    private StoreProductEnum productEnum;
    /// <summary>
    /// Pool of reward items; only the first RewardsId.Length of them are shown.
    /// </summary>
    private List<UIQuickBuyItem> quickBuyItem = new List<UIQuickBuyItem>();
    
    #endregion

    #region 原始方法

    protected override async ET.ETTask OnAwake()
    {
        ui.buyBtn.onClick.AddListener(OnClickBuy);
    }

    protected override void OnDestroy()
    {
        quickBuyItem.ForEach(item => item.Destroy());
    }

    #endregion

    #region 初始化界面
    public void InitView(StoreProductEnum productEnum)
    {
        this.productEnum = productEnum;
        Data_StoreRepetition_OnSale childCfg = StoreCfgHelper.GetProductCfg<Data_StoreRepetition_OnSale>(productEnum);
        // Not awaited, so InitOhters fills its text before any new reward items exist.
        InitQuickBuyItems(childCfg).Coroutine();
        InitOhters(childCfg);
    }

    private async ETTask InitQuickBuyItems(Data_StoreRepetition_OnSale childCfg)
    {
        // Ids and counts are read by the same index, so RewardsCount needs at least as many
        // entries as RewardsId.
        int[] rewardIds = childCfg.RewardsId;
        double[] rewardCounts = childCfg.RewardsCount;
        int needCount = rewardIds.Length;
        // Example: 2 pooled items and 4 rewards creates 2; 4 items and 2 rewards creates none and
        // hides the last 2.
        if (needCount > quickBuyItem.Count)
        {
            int count = needCount - quickBuyItem.Count;
            await CreateQuickBuyItems(count);
        }

        for (int i = 0; i < quickBuyItem.Count; i++)
        {
            UIQuickBuyItem item = quickBuyItem[i];
            if (i < needCount)
            {
                item.SetActivatedState(true);
                item.InitView(rewardIds[i], rewardCounts[i]);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    private void InitOhters(Data_StoreRepetition_OnSale childCfg)
    {
        // The same ratio text goes to both discount labels.
        string disCount = childCfg.ValueRatio.ToString();
        ui.disCountTxt1.SetText(disCount);
        ui.disCountTxt2.SetText(disCount);

        // The price string comes from the IAP control for this product.
        ui.btnPriceTxt.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
    }
    async ETTask CreateQuickBuyItems(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            UIQuickBuyItem item = await GameEntity.UICtrl.CreateElement<UIQuickBuyItem>(ui.content_ContentSizeFitter.transform,
                "Assets/ResBundles/Prefabs/UI/QuickBuy/UIQuickBuyItem.prefab", null);
            quickBuyItem.Add(item);
        }
    }
    #endregion

    #region UI事件

    private void OnClickBuy()
    {
        GameEntity.Store.Buy(productEnum,StorePriceEnum.None,true);
        UIGearNotEnoughWindow gearNotEnoughWindow = GameEntity.UICtrl.GetOpenWindow<UIGearNotEnoughWindow>();
        if (gearNotEnoughWindow != null && gearNotEnoughWindow.IsOpening)
        {
            // Closed only when the window exists and IsOpening is true.
            gearNotEnoughWindow.ToCloseWindow();
        }
    }

    #endregion
}
