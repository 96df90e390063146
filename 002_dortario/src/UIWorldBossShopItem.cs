/*
 * Renders one world boss shop pack. uiUIWorldBossShopItem finds its child components by fixed
 * paths on Awake. UIWorldBossShopItem.InitView stores the pack config and runs updateView.
 * updateView first fills the reward list, reusing items from a list that only grows. It then sets
 * which buy button or sold-out mark shows from the limit type and purchase count, then the name. A
 * version counter lets a newer reward build stop an older one that is still awaiting an item. A
 * pack purchase success event re-renders the item.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

// ---------------------- MonoBehaviour组件类 ----------------------
public class uiUIWorldBossShopItem : MonoBehaviour
{
    public MyText txtName;
    public Image imgSoldOut;
    public MyText txtSoldOut;
    public ButtonPress btnRedeem;
    public Image imgProp;
    public MyText propNum;
    public Image redeemRed;
    public Image btnFree_Image;
    public PurchaseButton btnFree_PurchaseButton;
    public VideoButton btnAD;
    public RectTransform WatchAdArea;
    public RectTransform UseTicketArea;
    public Image btnPurchase_Image;
    public PurchaseButton btnPurchase_PurchaseButton;
    public MyText txtPrice;
    public MyText txtBuyLimit;
    public ScrollRect sclvRewardItemList;
    public HorizontalLayoutGroup tranRewardItemList_HorizontalLayoutGroup;
    public ContentSizeFitter tranRewardItemList_ContentSizeFitter;

    /// <summary>
    /// Each path must exist in the prefab; a missing child makes Find return null and the
    /// GetComponent call throw.
    /// </summary>
    private void Awake()
    {
        txtName = transform.Find("#titleNode/txtName").GetComponent<MyText>();
        imgSoldOut = transform.Find("#rightNode/imgSoldOut").GetComponent<Image>();
        txtSoldOut = transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
        btnRedeem = transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
        imgProp = transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
        propNum = transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
        redeemRed = transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
        btnFree_Image = transform.Find("#rightNode/btnFree").GetComponent<Image>();
        btnFree_PurchaseButton = transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
        btnAD = transform.Find("#rightNode/btnAD").GetComponent<VideoButton>();
        WatchAdArea = transform.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<RectTransform>();
        UseTicketArea = transform.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<RectTransform>();
        btnPurchase_Image = transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
        btnPurchase_PurchaseButton = transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        txtPrice = transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        txtBuyLimit = transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
        sclvRewardItemList = transform.Find("sclvRewardItemList").GetComponent<ScrollRect>();
        tranRewardItemList_HorizontalLayoutGroup = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
        tranRewardItemList_ContentSizeFitter = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
    }
}
// ---------------------- 视图类 ----------------------
public class UIWorldBossShopItem : UIElement
{
    [UIViewBinding] 
    private uiUIWorldBossShopItem ui;
    /// <summary>
    /// Items are created on demand and kept until OnDestroy; unused ones are only hidden.
    /// </summary>
    private readonly List<UIRewardItem2> rewardItemList = new List<UIRewardItem2>();
    private int rewardUpdateVersion;
    /// <summary>
    /// Read again after each await, so a later InitView changes what an earlier, still running
    /// update uses.
    /// </summary>
    private Data_WorldBoss_PackShop currentConfig;
    
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        rewardItemList.ForEach(e=> e.Destroy());
    }

    public void InitView(Data_WorldBoss_PackShop config)
    {
        currentConfig = config;
        // Runs without awaiting; a build that a second quick call overtakes stops at its next icon.
        updateView().Coroutine();
    }

    private async ETTask updateView()
    {
        await UpdateRewardPackItemList();
        // An overtaken reward build returns early, but these two lines still run, using whatever
        // config is current by then.
        SetGiftBtnNode();
        ui.txtName.SetTextID(currentConfig.Name, currentConfig.Id);
    }

    private async ETTask UpdateRewardPackItemList()
    {
        var rewards = BaseRewardItem.CreateByRewardIds(currentConfig.RewardIds, currentConfig.RewardNums);
        // Each build takes a new number. For example, build A takes 1 and awaits an item, then
        // build B takes 2; when A's item arrives, 1 != 2, so A hides that item and stops.
        var version = ++rewardUpdateVersion;
        for(int i = 0; i < rewards.Length; i++)
        {
            // Existing items are reused by index; a new one is created only past the end of the
            // list.
            if (i >= rewardItemList.Count)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.tranRewardItemList_ContentSizeFitter.transform,
                    "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                rewardItemList.Add(item);
                // Checked only after a create, so a build that reuses every item never stops
                // early.
                if (version != rewardUpdateVersion)
                {
                    item.SetActivatedState(false);
                    return;
                }
            }
            var rewardItem = rewardItemList[i];
            rewardItem.SetActivatedState(true);
            rewardItem.InitView(rewards[i]);
            rewardItem.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            rewardItem.SetHasGetMask(false);
            rewardItem.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5"));
        }
        // For example, with 5 pooled items and 3 rewards, items 3 and 4 are hidden.
        if (rewards.Length < rewardItemList.Count)
        {
            for(int i = rewards.Length; i < rewardItemList.Count; i++)
            {
                rewardItemList[i].SetActivatedState(false);
            }
        }
    }

    private void SetGiftBtnNode()
    {
        bool isCountInActTime, isCountInRefreshTime;
        StoreProductEnum product_enum;
        var limitType = currentConfig.SprintActLimitType;
        // Day, Week, Act and Infinite are cash purchases; Free and AD are not.
        var isOneTimeBuy = limitType == SprintActLimitType.Day ||
                           limitType == SprintActLimitType.Week ||
                           limitType == SprintActLimitType.Act ||
                           limitType == SprintActLimitType.Infinite; 
        isCountInActTime = isOneTimeBuy;
        SetGiftBuyLimit(out isCountInRefreshTime);
        var isFree = currentConfig.SprintActLimitType == SprintActLimitType.Free;
        var isAd = currentConfig.SprintActLimitType == SprintActLimitType.AD; 
        
        // 免费的 限购 走购买界面
        ui.btnFree_Image.SetActive(isFree && !isAd && isCountInRefreshTime);
        ui.btnAD.SetActive(!isFree && isAd && isCountInRefreshTime);
        ui.btnPurchase_Image.SetActive(isCountInActTime && isCountInRefreshTime);
        ui.imgSoldOut.SetActive(!isCountInRefreshTime);
        ui.btnRedeem.SetActive(false);
        // Sold-out packs stop here, before the product lookup.
        if(!isCountInRefreshTime) return;

        product_enum = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);

        // Cash types get the local price and a cash product, Free gets a free product, and AD sets
        // no product here.
        if (isCountInActTime)
        {
            ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(product_enum));
            ui.btnPurchase_PurchaseButton.SetProduct(product_enum, StorePriceEnum.Cash);
        }
        else if (isFree)
        {
            ui.btnFree_PurchaseButton.SetProduct(product_enum, StorePriceEnum.Free);
        }
    }
    
    
    /// <summary>
    /// Sets canBuy to false once purchases reach LimitNum; a LimitNum of 0 means no limit, hides
    /// the count text and leaves canBuy true.
    /// </summary>
    private void SetGiftBuyLimit(out bool canBuy)
    {
        canBuy = true;
        var buyCount = GameEntity.DataCtrl.WorldBoss.GetPackBuyCount(currentConfig.Id);
        var limitNum = currentConfig.LimitNum;
        ui.txtBuyLimit.SetActive(limitNum > 0);
        if (limitNum == 0) return;
        // Clamped for display, e.g. 5 buys with a limit of 3 shows 3 of 3 and counts as sold out.
        if (buyCount > limitNum)
        {
            buyCount = limitNum;
        }

        if (buyCount >= limitNum)
        {
            canBuy = false;
        }
        ui.txtBuyLimit.SetTextID("SprintAct_4", buyCount, limitNum);
    }
    
    /// <summary>
    /// Bound per item and not filtered by pack, so each purchase re-renders every shown item.
    /// </summary>
    [EventBinding(GameEventDefines.WorldBoss_PackShop_PurchaseSuccess)]
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        updateView().Coroutine();
    }
}
