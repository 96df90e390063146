/*
 * Builds three reward and pack popups from prefab child objects: each MonoBehaviour binder whose
 * name starts with "ui" looks up its widgets by fixed hierarchy paths in Awake, and the matching
 * window or element drives those widgets. UIActivitySuperGiftPackWindow.InitView stores the bundle
 * config, links the purchase button and then fills three areas: InfoList to item grid to price and
 * countdown footer. A repeating timer under one string key refreshes the countdown until it is
 * removed by closing the window or by a sell-end event for the same bundle.
 * UIActivityTerrainEntryRewardItem shows one reward's icon and count and forwards clicks to that
 * reward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Events;
using Spine;
using DG.Tweening;
using Spine.Unity;
using Dortario.Framework;
public class uiUIActivityPassWindow : MonoBehaviour
{
  public Image Body;
  public ButtonPress CloseButton;
  public Image Background;
  public Image TopBackground;
  public MyText CountDownText;
  public ButtonPress TipButton;
  public Slider ProgressBar;
  public Image CollectionIcon;
  public ButtonPress btnAwardIcon;
  public MyText AwardCount_MyText;
  public ContentSizeFitter AwardCount_ContentSizeFitter;
  public MyText ProgressText_MyText;
  public ContentSizeFitter ProgressText_ContentSizeFitter;
  public Image BottomBackground;
  public Image BackgroundPattern;
  public ScrollRect AwardScrollView;
  public RectTransform AwardContent;
  public Image ScrollUpShadow_Image;
  public UIGradient ScrollUpShadow_UIGradient;
  public Image ScrollDownShadow_Image;
  public UIGradient ScrollDownShadow_UIGradient;
  public SkeletonGraphic Footer;
  public MyText txtRewardScale1;
  public Image imgProduct;
  public MyText txtRewardScale2;
  public MyText VIPWorth;
  public MyText WorthCount;
  public ButtonPress InvokeButton;
  /// <summary>
  /// Each field is filled from a fixed path under this transform, so the prefab hierarchy must
  /// match these strings; if a path is missing, Find returns null and the GetComponent call throws,
  /// which stops Awake at that line.
  /// </summary>
  private void Awake()
  {
    Body = this.transform.Find("#Content/Body").GetComponent<Image>();
    CloseButton = this.transform.Find("#Content/Body/CloseButton").GetComponent<ButtonPress>();
    Background = this.transform.Find("#Content/Body/Background").GetComponent<Image>();
    TopBackground = this.transform.Find("#Content/Body/Background/TopBackground").GetComponent<Image>();
    CountDownText = this.transform.Find("#Content/Body/Background/TopBackground/CountDownText").GetComponent<MyText>();
    TipButton = this.transform.Find("#Content/Body/Background/TopBackground/TipButton").GetComponent<ButtonPress>();
    ProgressBar = this.transform.Find("#Content/Body/Background/TopBackground/ProgressBar").GetComponent<Slider>();
    CollectionIcon = this.transform.Find("#Content/Body/Background/TopBackground/ProgressBar/CollectionIcon").GetComponent<Image>();
    btnAwardIcon = this.transform.Find("#Content/Body/Background/TopBackground/ProgressBar/btnAwardIcon").GetComponent<ButtonPress>();
    AwardCount_MyText = this.transform.Find("#Content/Body/Background/TopBackground/ProgressBar/btnAwardIcon/AwardCount").GetComponent<MyText>();
    AwardCount_ContentSizeFitter = this.transform.Find("#Content/Body/Background/TopBackground/ProgressBar/btnAwardIcon/AwardCount").GetComponent<ContentSizeFitter>();
    ProgressText_MyText = this.transform.Find("#Content/Body/Background/TopBackground/ProgressBar/ProgressText").GetComponent<MyText>();
    ProgressText_ContentSizeFitter = this.transform.Find("#Content/Body/Background/TopBackground/ProgressBar/ProgressText").GetComponent<ContentSizeFitter>();
    BottomBackground = this.transform.Find("#Content/Body/Background/BottomBackground").GetComponent<Image>();
    BackgroundPattern = this.transform.Find("#Content/Body/Background/BottomBackground/BackgroundPattern").GetComponent<Image>();
    AwardScrollView = this.transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView").GetComponent<ScrollRect>();
    AwardContent = this.transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/AwardContent").GetComponent<RectTransform>();
    ScrollUpShadow_Image = this.transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/ScrollUpShadow").GetComponent<Image>();
    ScrollUpShadow_UIGradient = this.transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/ScrollUpShadow").GetComponent<UIGradient>();
    ScrollDownShadow_Image = this.transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/ScrollDownShadow").GetComponent<Image>();
    ScrollDownShadow_UIGradient = this.transform.Find("#Content/Body/Background/BottomBackground/AwardScrollView/ScrollDownShadow").GetComponent<UIGradient>();
    Footer = this.transform.Find("#Content/Footer").GetComponent<SkeletonGraphic>();
    txtRewardScale1 = this.transform.Find("#Content/Footer/#Line1/txtRewardScale1").GetComponent<MyText>();
    imgProduct = this.transform.Find("#Content/Footer/#Line2/imgProduct").GetComponent<Image>();
    txtRewardScale2 = this.transform.Find("#Content/Footer/#Line2/txtRewardScale2").GetComponent<MyText>();
    VIPWorth = this.transform.Find("#Content/Footer/VIPWorth").GetComponent<MyText>();
    WorthCount = this.transform.Find("#Content/Footer/VIPWorth/WorthCount").GetComponent<MyText>();
    InvokeButton = this.transform.Find("#Content/Footer/InvokeButton").GetComponent<ButtonPress>();
  }
} // class uiUIActivityPassWindow : MonoBehaviour
/// <summary>
/// The window binds to the binder below through the ui field; cfg is kept after InitView so the
/// timer callback and the event handlers can compare against its BundleId and PayTag.
/// </summary>
[UIWindowConfigBinding(121)]
public class UIActivitySuperGiftPackWindow : UIWindow
{
    [UIViewBinding]
    private uiUIActivitySuperGiftPackWindow ui;
    private List<ItemPropInfo> infoList = new List<ItemPropInfo>();
    private List<UISuperGiftPackItem> itemList = new List<UISuperGiftPackItem>();
    private Data_ActBundle_Bundle cfg;

    /// <summary>
    /// One key serves for adding and removing the countdown timer, so only one countdown per key
    /// can be tracked.
    /// </summary>
    private const string UIActivitySuperGiftPackWindowTimerKey = "UIActivitySuperGiftPackWindowTimerKey";

    protected override async ET.ETTask OnAwake()
    {
      ui.btnClose.AddListener(() => ToCloseWindow());
    }

    /// <summary>
    /// Destroys only the elements this window created and stored in itemList, then empties both
    /// lists.
    /// </summary>
    protected override void OnDestroy()
    {
        itemList.ForEach((item) => { item.Destroy(); });
        itemList.Clear();
        infoList.Clear();
    }

    /// <summary>
    /// Runs the base close first, then hides both spine animations and stops the countdown timer so
    /// OnCountDown no longer fires after close.
    /// </summary>
    public override void ToCloseWindow()
    {
        base.ToCloseWindow();
        SetSpineActive(false);
        GameEntity.TimerCtrl.RemoveTimerByKey(UIActivitySuperGiftPackWindowTimerKey, false);
    }

    /// <summary>
    /// Clears infoList first so a repeated call rebuilds it instead of appending to the last one.
    /// The purchase button is linked only when sell data exists for the bundle. InitMid is started
    /// without awaiting, so InitBtm runs before the grid items are created.
    /// </summary>
    public void InitView(Data_ActBundle_Bundle cfg)
    {
        infoList.Clear();
        this.cfg = cfg;
        var actBundleSellData = GameEntity.DataCtrl.ActBundle.GetActBundleSellData(cfg.BundleId);
        if (actBundleSellData != null)
        {
            ui.btnBuy_PurchaseButton.SetActBundle(actBundleSellData);
        }
        SetSpineActive(true);
        InitInfoList();
        InitMid().Coroutine();
        InitBtm();
    }

    /// <summary>
    /// Creates only the shortfall between entries and existing children of the grid; for example 5
    /// entries and 3 children create 2 items. If there are more children than entries the count is
    /// negative and nothing is created.
    /// </summary>
    async ET.ETTask InitMid()
    {
        int needCreateCount = infoList.Count - ui.content.transform.childCount;
        for (int i = 0; i < needCreateCount; i++)
        {
            var uiItem = await GameEntity.UICtrl.CreateElement<UISuperGiftPackItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/GiftPack/UISuperGiftPackItem.prefab");
            itemList.Add(uiItem);
        }

        // Items past the end of infoList are deactivated rather than destroyed; with 6 items and 4
        // entries, items 4 and 5 are hidden and items 0 to 3 get their data.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetActivatedState(i <= infoList.Count - 1);
            if (i <= infoList.Count - 1)
            {
                itemList[i].InitView(infoList[i]);
            }
        }
    }

    void InitBtm()
    {
        // The parse result is not checked; if PayTag isn't a StoreProductEnum name, payTag keeps
        // the enum's default value and prices are looked up for that.
        Enum.TryParse(cfg.PayTag, out StoreProductEnum payTag);
        ui.price.SetText(GameEntity.IAPCtrl.GetLocalPrice(payTag)); 
        ui.disCountTxt1.SetText($"{cfg.SuperValue}%");

        ui.price.SetText(GameEntity.IAPCtrl.GetLocalPrice(payTag));
        ui.disCountTxt2.SetText($"{cfg.SuperValue}%");

        
        // This remaining time comes from the season end, while OnCountDown counts down to the
        // bundle's own EndTime; the season value only decides whether the timer starts.
        long time = GameEntity.ActivityTerrain.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp;
        // The shown price is the ISO currency code followed by the origin price from the ratio
        // helper, rounded to 2 decimals; SuperValue 300 gives a ratio of 3f. If the local price
        // string doesn't parse, showPrice keeps its previous text.
        if (float.TryParse(GameEntity.IAPCtrl.GetLocalPriceNumberString(payTag), out float localPrice))
        {
            ui.showPrice.SetText( $"{GameEntity.IAPCtrl.GetIsoCurrencyCode(payTag)}{Math.Round((double)StoreCfgHelper.GetProductOriginPriceByValueRatio(localPrice, cfg.SuperValue / 100f), 2)}");
        }

        // OnCountDown is called once before the timer is added so the text is correct at once
        // instead of after the first tick.
        if (time > 0)
        {
            OnCountDown();
            GameEntity.TimerCtrl.AddTimer(UIActivitySuperGiftPackWindowTimerKey, 1, -1, OnCountDown);
        }
    }
    /// <summary>
    /// Reads the bundle end time on every tick and clamps the rest at zero; end 1000 and now 1200
    /// give -200, shown as 0. With no sell data the text is left as it was.
    /// </summary>
    void OnCountDown()
    {
        var actBundleSellData = GameEntity.DataCtrl.ActBundle.GetActBundleSellData(cfg.BundleId);
        if (actBundleSellData == null) return;
        var endTime = actBundleSellData.EndTime.Seconds;
        long time = endTime - GameEntity.DateTimeServer.TimeStamp;
        time = time > 0 ? time : 0;
        ui.overTime_MyText.SetText($"{TimeFormatUtils.ToStringUpToHour(time)}");
    }

    /// <summary>
    /// Turns the parallel PropIds and PropNums arrays into display entries by prop type; PropNums
    /// must be at least as long as PropIds or the index throws.
    /// </summary>
    void InitInfoList()
    {
        var pids = cfg.PropIds;
        var pnums = cfg.PropNums;

        for (int i = 0; i < pids.Length; i++)
        {
            var type = GamePropCfgHelper.GetPropType(pids[i]);
            if (type == GamePropsTypeEnum.DevicePiece)
            {
                infoList.Add(new ItemPropInfo(ItemPropType.Device, pids[i], pnums[i]));
            }
            else if (type == GamePropsTypeEnum.ManagerPiece)
            {
                // Only Rare1 quality maps to RareMgr; every other quality is shown as EpicMgr.
                var quality = ManagerCfgHelper.GetMgrQuality(pids[i]);
                infoList.Add(new ItemPropInfo(quality == EquipQuality.Rare1 ? ItemPropType.RareMgr : ItemPropType.EpicMgr, pids[i], pnums[i]));
            }
            else
            {
                infoList.Add(new ItemPropInfo(ItemPropType.Prop, pids[i], pnums[i]));
            }
        }

        // With exactly four entries an empty None entry is inserted at index 3, so [A,B,C,D]
        // becomes [A,B,C,None,D] and the fourth reward moves to the fifth slot.
        if (infoList.Count == 4)
        {
            infoList.Insert(3, new ItemPropInfo(ItemPropType.None, 0, 0));
        }
    }

    void SetSpineActive(bool isActive)
    {
        ui.spinebgStar.SetActive(isActive);
        ui.spineCommon.SetActive(isActive);
    }

    /// <summary>
    /// One grid entry; type chooses how UISuperGiftPackItem shows it, and None with id 0 and count
    /// 0 is the blank slot made in InitInfoList.
    /// </summary>
    public struct ItemPropInfo
    {
        public ItemPropType type;
        public int propId;
        public double rewardCount;

        public ItemPropInfo(ItemPropType type, int propId, double rewardCount)
        {
            this.type = type;
            this.propId = propId;
            this.rewardCount = rewardCount;
        }
    }
    public enum ItemPropType
    {
        None,
        Prop,
        Device,
        RareMgr,
        EpicMgr,
    }
    #region 事件监听

    /// <summary>
    /// Closes only when the bought product tag equals this bundle's PayTag; events whose args are
    /// not EventArgsOne&lt;string&gt; are ignored.
    /// </summary>
    [EventBinding("Event_Store_Buy_Success")]
    void OnBuySuccess(BaseEventArgs args)
    {
        EventArgsOne<string> eventArgsOne = args as EventArgsOne<string>;
        if (eventArgsOne == null) return;
        if (eventArgsOne.param1 == cfg.PayTag)
        {
            ToCloseWindow();
        }
    }

    /// <summary>
    /// Stops the countdown only for this bundle's id; the window stays open and the text keeps its
    /// last value.
    /// </summary>
    [EventBinding("ActBundle_BundleSellEnd")]
    void OnCoachBundleEndSell(BaseEventArgs args)
    {
        EventArgsOne<int> eventArgsOne = args as EventArgsOne<int>;
        if (eventArgsOne == null) return;
        if (eventArgsOne.param1 == cfg.BundleId)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(UIActivitySuperGiftPackWindowTimerKey, false);
        }
    }
    #endregion
}



public class uiUIActivitySuperGiftPackWindow : MonoBehaviour
{
  public SkeletonGraphic spineCommon;
  public MyText bigName;
  public MyText smallName;
  public ButtonPress btnClose;
  public ScrollRect scrollView;
  public GridLayoutGroup content;
  public Image btnBuy_Image;
  public PurchaseButton btnBuy_PurchaseButton;
  public MyText showPrice;
  public MyText price;
  public MyText disCountTxt1;
  public MyText disCountTxt2;
  public MyText overTime_MyText;
  public ContentSizeFitter overTime_ContentSizeFitter;
  public SkeletonGraphic spinebgStar;
  /// <summary>
  /// Like the binder above, each widget is found by a fixed path, and the overTime node gives both
  /// its text and its size fitter.
  /// </summary>
  private void Awake()
  {
    spineCommon = this.transform.Find("spineCommon").GetComponent<SkeletonGraphic>();
    bigName = this.transform.Find("#node/#top/bigName").GetComponent<MyText>();
    smallName = this.transform.Find("#node/#top/smallName").GetComponent<MyText>();
    btnClose = this.transform.Find("#node/#top/btnClose").GetComponent<ButtonPress>();
    scrollView = this.transform.Find("#node/#mid/scrollView").GetComponent<ScrollRect>();
    content = this.transform.Find("#node/#mid/scrollView/#/content").GetComponent<GridLayoutGroup>();
    btnBuy_Image = this.transform.Find("#node/#btm/btnBuy").GetComponent<Image>();
    btnBuy_PurchaseButton = this.transform.Find("#node/#btm/btnBuy").GetComponent<PurchaseButton>();
    showPrice = this.transform.Find("#node/#btm/btnBuy/showPrice").GetComponent<MyText>();
    price = this.transform.Find("#node/#btm/btnBuy/price").GetComponent<MyText>();
    disCountTxt1 = this.transform.Find("#node/#btm/btnBuy/#/disCountTxt1").GetComponent<MyText>();
    disCountTxt2 = this.transform.Find("#node/#btm/btnBuy/#/#/disCountTxt2").GetComponent<MyText>();
    overTime_MyText = this.transform.Find("#node/#btm/overTime").GetComponent<MyText>();
    overTime_ContentSizeFitter = this.transform.Find("#node/#btm/overTime").GetComponent<ContentSizeFitter>();
    spinebgStar = this.transform.Find("spinebgStar").GetComponent<SkeletonGraphic>();
  }
} // class uiUIActivitySuperGiftPackWindow : MonoBehaviour
public class UIActivityTerrainEntryRewardItem : UIElement
{
    [UIViewBinding]
    private uiUIActivityTerrainEntryRewardItem ui;

    private BaseRewardItem m_rewardItem;

    protected override async ET.ETTask OnAwake()
    {
        ui.btnPropInfo.AddListener(onClickPropInfo);
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// The prop icon is shown for GameProps and Coach rewards and the blueprint background for
    /// Blueprint; other types hide both images but still show the count as "x" plus the amount.
    /// </summary>
    public void InitView(BaseRewardItem rewardItem)
    {
        m_rewardItem = rewardItem;
        ui.imgPropIcon.SetActive(m_rewardItem.RewardType == RewardTypeEnum.GameProps || m_rewardItem.RewardType == RewardTypeEnum.Coach);
        ui.imgBlueprintBg.SetActive(m_rewardItem.RewardType == RewardTypeEnum.Blueprint);
        ui.txtPropCount.SetCurrencyCountText(m_rewardItem.AwardPropCount, "x{0}");

        if (m_rewardItem.RewardType == RewardTypeEnum.GameProps|| m_rewardItem.RewardType == RewardTypeEnum.Coach)
        {
            ui.imgPropIcon.SetSpritePath(m_rewardItem.IconPath);
        }
        else if (m_rewardItem.RewardType == RewardTypeEnum.Blueprint)
        {
            ui.imgBlueprintBg.SetSpritePath(m_rewardItem.IconBgPath);
            ui.imgBlueprintIcon.SetSpritePath(m_rewardItem.IconPath);
        }
    }

    /// <summary>
    /// Passes this element's transform so the reward item can place its own response relative to
    /// it; InitView must have run first or m_rewardItem is null.
    /// </summary>
    private void onClickPropInfo()
    {
        m_rewardItem.OnClick(transform);
    }
}
public class uiUIActivityTerrainEntryRewardItem : MonoBehaviour
{
  public Image imgPropIcon;
  public Image imgBlueprintBg;
  public Image imgBlueprintIcon;
  public MyText txtPropCount;
  public ButtonPress btnPropInfo;
  /// <summary>
  /// Resolves all five widgets under the #bg node; imgBlueprintIcon is a child of imgBlueprintBg,
  /// so hiding the background also hides that icon.
  /// </summary>
  private void Awake()
  {
    imgPropIcon = this.transform.Find("#bg/imgPropIcon").GetComponent<Image>();
    imgBlueprintBg = this.transform.Find("#bg/imgBlueprintBg").GetComponent<Image>();
    imgBlueprintIcon = this.transform.Find("#bg/imgBlueprintBg/imgBlueprintIcon").GetComponent<Image>();
    txtPropCount = this.transform.Find("#bg/txtPropCount").GetComponent<MyText>();
    btnPropInfo = this.transform.Find("#bg/btnPropInfo").GetComponent<ButtonPress>();
  }
} // class uiUIActivityTerrainEntryRewardItem : MonoBehaviour
