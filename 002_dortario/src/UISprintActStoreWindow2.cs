 /*
  * Drives a four-tab sprint activity window: tab 0 hosts the task page object, tab 1 lists rank
  * rewards, tab 2 the live ranking and tab 3 the gift list, and each of the last three is backed
  * by a recycling circular scroll view and its own data list. OnAwake builds the sub-views and
  * wires the buttons, and then InitView must run to load the activity, its config and the lists
  * before it selects tab 0. Rank data arrives through events. The ranking list is rebuilt at once
  * only while it is still null; otherwise it is flagged and rebuilt when tab 2 is next selected.
  * curTab decides which banner parts each refresh touches.
  */
 using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int) UIWindowEnum.UISprintActStoreWindow2)]
public class UISprintActStoreWindow2 : UIWindow
{
  #region Fileds

  [UIViewBinding]
  private uiUISprintActStoreWindow2 ui;

  #region Data

  /// <summary>
  /// 用于动态获取cfg和一些动态战局用的数据
  /// </summary>
  private SprintAct actInfo;
  /// <summary>
  /// 配置数据单独存一下
  /// </summary>
  private Data_SprintAct cfg;
  // ?很确定活动类型不会被修改时，可以使用
  private ActivityIdEnum actEnum;

  /// <summary>
  /// Latest rank snapshot pulled from the controller; both the ranking list and the top-three
  /// banner read from it.
  /// </summary>
  private RankInfoData rankInfoData;
  /// <summary>
  /// Set when new rank data arrives while dispList2 already exists; tab 2's select hook clears it
  /// after rebuilding the list, so an open list is not swapped underneath the scroll view.
  /// </summary>
  private bool isNeedUpdateDispList2;

  /// <summary>
  /// Index of the selected tab, 0 to 3; the gift widgets and the event-driven banner refresh branch
  /// on it.
  /// </summary>
  private int curTab;

  #region Page0-冲刺任务

  private UISprintActStorePage0 page0;

  #endregion

  #region Page1-战力排行奖励列表

  private CircularScrollView.UICircularScrollView mainSV1;

  #endregion

  #region Page2-排行榜列表

  private CircularScrollView.UICircularScrollView mainSV2;

  #endregion

  #region Page3-奖励预览列表

  private CircularScrollView.UICircularScrollView mainSV3;

  #endregion

  /// <summary>
  /// Banner slots for ranks one to three, built in OnAwake from bannerNode2's children after the
  /// first.
  /// </summary>
  private List<SprintActTop3RankItem> top3RankItems = new();

  private readonly List<UserInfo> _Top3RankUserInfoList = new();

  // Sprint Act: Page0 of tabs - Mission Page

  private List<UISprintActStoreTabItem> tabsCache = new();
  /// <summary>
  /// Number of tab items CreateTabsItem makes; InitTabsBehavior indexes items 0 to 3 directly, so
  /// tabNode needs at least this many children.
  /// </summary>
  private int tabNum = 4;

  // Sprint Act: Page1 of tabs - Rank Reward List Page

  private readonly Dictionary<GameObject, UISprintActRankRewardItem> goDic1 = new();

  // Sprint Act: Page2 of tabs - Rank List Page

  private readonly Dictionary<GameObject, UISprintActRankListItem> goDic2 = new();

  // Sprint Act: Page3 of tabs - Rank Reward Preview Page

  private readonly Dictionary<GameObject, UISprintActStoreItem> goDic3 = new();

  // Setting Node

  private CommonPlayerItem cpi = new();

  /// <summary>
  /// Shown in place of the ranking list while dispList2 is still null.
  /// </summary>
  private UIGameLoadingItem loadingItem = new();


  ///////////////////////
  /* 数据 */

  private List<Data_SprintAct_Rank> dispList1;
  private List<ActivityRankData> dispList2;
  private List<Data_SprintAct_Gift> dispList3;

  /// <summary>
  /// 控制排行榜中兑换奖励气泡显隐控制
  /// </summary>
  private bool isShowGiftNode;
  /// <summary>
  /// Background of the gift bubble, looked up on the first resize and cached for later ones.
  /// </summary>
  private RectTransform bubbleRt;

  #endregion
  #endregion

  #region Awake and OnDestory

  // <summary> 初始化 View </summary>
  protected override async ETTask OnAwake()
  {
    #region TabItems

    page0 = new UISprintActStorePage0();
    // The task page sits under a named child of mainNode and is awaited here because InitView
    // calls into it.
    await page0.Awake(ui.mainNode.transform.Find("#UISprintActStorePage0#").gameObject);

    #region MainList

    mainSV1 = ui.ScrollRect1.GetComponent<CircularScrollView.UICircularScrollView>();
    mainSV2 = ui.ScrollRect2.GetComponent<CircularScrollView.UICircularScrollView>();
    mainSV3 = ui.ScrollRect3.GetComponent<CircularScrollView.UICircularScrollView>();

    #endregion
    #region Extra

    await cpi.Awake(ui.myRankNode.transform.Find("#CommonPlayerItem#").gameObject);

    await loadingItem.Awake(ui.UIGameLoadingItem.gameObject);

    #endregion

    // Child 0 of bannerNode2 is skipped and every later child becomes a slot; RefreshRankNode
    // reads slots 0 to 2.
    for (int i = 1; i < ui.bannerNode2.childCount; i++)
    {
      var item = new SprintActTop3RankItem();
      await item.Awake(ui.bannerNode2.GetChild(i).gameObject);
      top3RankItems.Add(item);
    }

    await CreateTabsItem();

    #endregion

    #region MainSV Init

    // Each scroll view calls back with a reused cell GameObject and the position it should show.
    mainSV1.Init(CircularCallBack1);
    mainSV2.Init(CircularCallBack2);
    mainSV3.Init(CircularCallBack3);

    #endregion

    #region Buttons

    ui.btnClose.AddListener(ToCloseWindow);
    ui.btnInfo.AddListener(OnClickInfo);
    ui.giftIcon.AddListener(OnClickMySelfGift);
    ui.giftTransparentBtn.AddListener(() =>
    {
      isShowGiftNode = false;
      RefreshGiftNode();
    });

    #endregion
  }

  /// <summary>
  /// page0 is assigned in OnAwake rather than at declaration, so it can still be null here.
  /// </summary>
  protected override void OnDestroy()
  {
    page0?.Destroy();
    cpi.Destroy();
    loadingItem.Destroy();

    top3RankItems.ForEach(a => { a.Destroy(); });
    foreach (var a in goDic1) { a.Value.Destroy(); }
    foreach (var a in goDic2) { a.Value.Destroy(); }
    foreach (var a in goDic3) { a.Value.Destroy(); }

    tabsCache.ForEach(a => { a.Destroy(); });
  }

  #endregion

  #region Public Methods

  /// <summary>
  /// Must run after OnAwake. If the controller has no activity for actEnum, it logs and returns,
  /// leaving the window's data unset. Otherwise it records actEnum as the controller's buyActCache,
  /// loads the config by the server activity id, builds the three lists, labels the tabs and
  /// selects tab 0.
  /// </summary>
  public void InitView(ActivityIdEnum actEnum)
  {
    if (!GameEntity.SprintActCtrl.TryGetSprintAct(actEnum, out var act))
    {
      Debug.LogError("SprintAct is not found in Dictionary.");
      return;
    }

    GameEntity.SprintActCtrl.buyActCache = actEnum;

    this.actEnum = actEnum;
    this.actInfo = act;
    this.cfg = SprintActCfgHelper.GetSprintActCfg(actInfo.ServerSprintActId);

    ui.sprintName.SetTextID(cfg.Name);

    // Init Switch
    isShowGiftNode = false;

    SetRankInfoData();
    UpdateDispList2();

    dispList1 = SprintActCfgHelper.GetRankCfgs(actInfo.ServerSprintActId);

    // The gift list order comes from a comparer built on the current activity, so it reflects the
    // activity state at the time InitView ran.
    dispList3 = SprintActCfgHelper.GetGiftCfgs(actInfo.ServerSprintActId)
      .OrderBy(x => x, new Data_SprintAct_GiftComparer(actInfo)).ToList();

    page0.Page0InitRankSprintAct();

    InitTabsBehavior();

    // 该处init二级tab并selected选中 -> 不需要go入口
    RefreshTabRedDot();

    // Tab 0 always passes the WaitGetReward check in SelectTab, so the window opens on the task
    // page.
    SelectTab(0);
  }

  #endregion

  #region Refresh Methods

  /// <summary>
  /// Handler for newly distributed rank data. It refreshes only the banner parts shown on the
  /// current tab (nothing on tab 0) and then decides whether the ranking list is rebuilt now or
  /// later.
  /// </summary>
  private void SetRankInfoDataAndTryUpdateMainSV2()
  {
    SetRankInfoData();

    // 切换tab时刷新，此处应该只刷新当前页面的需要刷新的ui
    switch (curTab)
    {
      case 1:
        RefreshRankNode();
        RefreshMyInfoNode();
        break;
      case 2:
      {
        RefreshRankNode();
        RefreshMyInfoNode();
        break;
      }
      case 3:
        RefreshRankNode();
        break;
    }

    // A null list means the ranking never loaded, so it is built now and shown only if tab 2's
    // scroll view is active. An existing list is kept and flagged for rebuild instead.
    if (dispList2 == null)
    {
      UpdateDispList2();
      if (ui.ScrollRect2.gameObject.activeInHierarchy)
      {
        UpdateMainSV2();
      }
    }
    else
    {
      isNeedUpdateDispList2 = true;
    }
  }

  private void SetRankInfoData()
  {
    rankInfoData = GameEntity.SprintActCtrl.GetRankInfoData();
  }

  private void UpdateDispList2()
  {
    // ToList copies the ranks into a new list, so the scroll view indexes a fixed snapshot. The
    // result is null when either the rank data or its RankList is null.
    dispList2 = rankInfoData?.RankList
      ?.ToList();
  }

  #region UI Refresh - 顶端banner节点 冲刺任务

  private void UpdateMainSV2()
  {
    // With no data yet, the content is hidden and the loading item is shown with a preset progress
    // instead of an empty list.
    if (dispList2 == null)
    {
      ui.Content2.SetActive(false);
      loadingItem.SetActivatedState(true);
      loadingItem.SetProgressValue(0.9f, 0.3f);
      return;
    }

    ui.Content2.SetActive(true);
    loadingItem.SetActivatedState(false);

    mainSV2.ShowList(dispList2.Count);
  }

  private void SelectBannerNode(int tab)
  {
    // The banner is hidden only on tab 0, and the my-rank row appears only on tabs 1 and 2.
    ui.bannerNode2.SetActive(tab != 0);
    ui.myRankNode.SetActive(tab == 1 || tab == 2);

    RefreshBannerNode(tab);
  }

  private void RefreshBannerNode(int tab)
  {
    switch (tab)
    {
      case 0:
        page0.RefreshCircleNode();
        break;
      case 1:
        RefreshRankNode();

        RefreshMyInfoNode();

        RefreshGiftNode();

        break;
      case 2:
        RefreshRankNode();

        RefreshMyInfoNode();

        RefreshGiftNode();

        break;
      case 3:
        RefreshRankNode();

        break;
    }
  }

  // 奖励
  private void SetRewardItem(Transform tf, int rewardId, double count, bool isGet)
  {
    // Fills one reward cell located by fixed child paths. Blueprints show the print node with its
    // background and icon; every other type shows the plain prop icon. Listeners are cleared first
    // because cells are reused and would otherwise add one more bubble handler on each refresh.
    var btn = tf.GetComponent<ButtonPress>();

    var printNode = tf.Find("#Bg/PrintNode").GetComponent<RectTransform>();
    var printBgImg = tf.Find("#Bg/PrintNode/printBg").GetComponent<Image>();
    var printImg = tf.Find("#Bg/PrintNode/printBg/printIcon").GetComponent<Image>();

    var propNode = tf.Find("#Bg/PropNode").GetComponent<RectTransform>();
    var propImg = tf.Find("#Bg/PropNode/prop").GetComponent<Image>();

    var count_txt = tf.Find("#Bg/txtCount").GetComponent<MyText>();
    var maskGet = tf.Find("maskGet").GetComponent<Image>();

    var item = BaseRewardItem.CreateByRewardId(rewardId, count);

    btn.RemoveAllListeners();
    btn.AddListener(()
      => GameEntity.TipCtrl.ShowCommonPropBubbleWindow(item.AwardPropId, tf));

    if (item.RewardType == RewardTypeEnum.Blueprint)
    {
      printNode.SetActive(true);
      propNode.SetActive(false);

      printBgImg.SetSpritePath(item.IconBgPath);
      printImg.SetSpritePath(item.IconPath);
    }
    else
    {
      printNode.SetActive(false);
      propNode.SetActive(true);

      propImg.SetSpritePath(item.IconPath);
    }

    count_txt.SetCurrencyCountText(item.AwardPropCount);
    maskGet.SetActive(isGet);
  }

  #endregion

  #region UI Refresh - 下方 战力rank/战力list

  private void RefreshRankNode()
  {
    var rankUserDataAndPets = GameEntity.SprintActCtrl.GetRankTop3Info();

    // Both the top-three player info and the rank list need at least three entries. If either
    // falls short, all three slots are hidden rather than partly filled.
    if (rankUserDataAndPets == null || rankUserDataAndPets.Count < 3 || rankInfoData is not
        {
          RankList:
          {
            Count: >= 3
          }
        })
    {
      for (var i = 0; i < 3; i++)
      {
        top3RankItems[i].SetActivatedState(false);
      }

      return;
    }

    for (var i = 0; i < 3; i++)
    {
      top3RankItems[i].SetActivatedState(true);
      top3RankItems[i].UpdateInfo(rankInfoData.RankList[i], rankUserDataAndPets[i]);
    }
  }

  private void RefreshMyInfoNode()
  {
    // Without own rank data the method returns early and the row keeps whatever it showed before.
    var selfInfo = actInfo.rankInfo?.OwnData;

    if (selfInfo == null)
    {
      return;
    }

    ui.myRankName.SetText(selfInfo.Name ?? "");
    ui.myRankNum.SetText($"{GameEntity.DataCtrl.SprintAct.GetRankScore(4)}");
    // avatar的设定
    cpi.UpdateSelfInfo();
    // 控制排行榜中我的排名 历史最高战力
    ui.scoretext.SetCurrencyCountText(Math.Ceiling(GameEntity.DataCtrl.SprintAct.GetRankScore(4)));

    var rank = selfInfo.Index;

    // A negative Index means the player is unranked, so a localized text replaces the number.
    if (rank >= 0)
    {
      ui.myRankNum.SetText($"{rank}");
    }
    else
    {
      ui.myRankNum.SetTextID("UIArenaRankWindow_1");
    }
  }

  #endregion

  #endregion

  #region Big Refresh Tab Methods

  /// <summary>
  /// Creates tabNum tab items and binds them in order to the first tabNum children of tabNode, one
  /// awaited Awake after another.
  /// </summary>
  private async ETTask CreateTabsItem()
  {
    tabsCache ??= new List<UISprintActStoreTabItem>();

    if (tabsCache.Count > 0)
    {
      tabsCache.ForEach(a =>
      {
        a.Destroy();
      });
    }

    for (var i = 0; i < tabNum; i++)
    {
      tabsCache.Add(new UISprintActStoreTabItem());
    }

    for (var i = 0; i < tabNum; i++)
    {
      await tabsCache[i].Awake(ui.tabNode.transform.GetChild(i).gameObject);
    }
  }


  private void InitTabsBehavior()
  {
    tabsCache[0].SetTab(GameEntity.LanguageCtrl.GetById(cfg.StoreTab1Name)
      , SprintActTabType.task);
    tabsCache[1].SetTab(GameEntity.LanguageCtrl.GetById(cfg.StoreTab2Name)
      , SprintActTabType.rankReward);
    tabsCache[2].SetTab(GameEntity.LanguageCtrl.GetById(cfg.StoreTab3Name)
      , SprintActTabType.rankList);
    tabsCache[3].SetTab(GameEntity.LanguageCtrl.GetById(cfg.StoreTab4Name)
      , SprintActTabType.gift);

    // Each tab's click goes through SelectTab, so the WaitGetReward block and the tab visuals
    // apply to clicks as well.
    tabsCache[0].clickCB = () => SelectTab(0);
    tabsCache[1].clickCB = () => SelectTab(1);
    tabsCache[2].clickCB = () => SelectTab(2);
    tabsCache[3].clickCB = () => SelectTab(3);

    tabsCache[0].selectCB = () =>
    {
      page0.RefreshPage0();
    };

    // The list scroll views are populated from these select hooks with the list's count; SelectTab
    // itself only toggles visibility.
    tabsCache[1].selectCB = () =>
    {
      mainSV1.ShowList(dispList1.Count);
    };

    tabsCache[2].selectCB = () =>
    {
      // Applies a rank update deferred while the list was already built, then clears the flag so
      // the next selection skips the rebuild.
      if (isNeedUpdateDispList2)
      {
        UpdateDispList2();
        isNeedUpdateDispList2 = false;
      }

      UpdateMainSV2();
    };

    tabsCache[3].selectCB = () =>
    {
      mainSV3.ShowList(dispList3.Count);
    };
  }

  public void SelectTab(int index)
  {
    if (tabsCache == null)
    {
      return;
    }

    // Out-of-range indexes are ignored and leave the current tab unchanged.
    if (index >= tabsCache.Count)
    {
      return;
    }

    // 在已完成不可领取时进来，提示
    if (actInfo.State == SprintActState.WaitGetReward && index != 0)
    {
      GameEntity.TipCtrl.Tip("SprintAct_23");
      return;
    }

    curTab = index;

    #region MainList ScrollView

    // Exactly one of the four page containers stays active, matching index.
    page0.gameObject.SetActive(index == 0);

    ui.ScrollRect1.SetActive(index == 1);
    ui.ScrollRect2.SetActive(index == 2);
    ui.ScrollRect3.SetActive(index == 3);
    #endregion

    #region TabImg

    for (var i = 0; i < tabsCache.Count; i++)
    {
      tabsCache[i].SetTabSelect(i == index);
    }

    #endregion

    SelectBannerNode(index);

    RefreshTabRedDot();
  }

  private void RefreshTabRedDot()
  {
    for (var i = 0; i < tabsCache.Count; i++)
    {
      tabsCache[i].RefreshRedDot(actInfo);
    }
  }

  #endregion

  #region MainSV

  /// <summary>
  /// The item is stored in goDic1 before its Awake is awaited, so a later call for the same cell
  /// finds it instead of creating another. The refresh runs after the await. The scroll index is
  /// shifted down by one: index 1 maps to dispList1[0].
  /// </summary>
  private async void CircularCallBack1(GameObject go, int index)
  {
    if (!goDic1.ContainsKey(go))
    {
      var newCirItem = new UISprintActRankRewardItem();

      goDic1.Add(go, newCirItem);

      await newCirItem.Awake(go, this);
    }

    // 上述加载完成之后，取最新
    var awardItem = goDic1[go];
    RefreshStoreItem1(awardItem, index - 1);
  }

  private void RefreshStoreItem1(UISprintActRankRewardItem item, int index)
  {
    item.SetItem(actInfo, dispList1[index]);
  }

  private async void CircularCallBack2(GameObject go, int index)
  {
    if (!goDic2.ContainsKey(go))
    {
      var newCirItem = new UISprintActRankListItem();

      goDic2.Add(go, newCirItem);

      await newCirItem.Awake(go, this);
    }

    // 上述加载完成之后，取最新
    var storeItem = goDic2[go];
    // Same one-based shift as the other lists: index 1 shows the top entry of dispList2.
    RefreshStoreItem2(storeItem, index - 1);
  }

  private void RefreshStoreItem2(UISprintActRankListItem item, int index)
  {
    item.SetItem(actInfo, dispList2[index]);
  }

  private async void CircularCallBack3(GameObject go, int index)
  {
    if (!goDic3.ContainsKey(go))
    {
      var newCirItem = new UISprintActStoreItem();

      goDic3.Add(go, newCirItem);

      await newCirItem.Awake(go, this);
    }

    // 上述加载完成之后，取最新
    var storeItem = goDic3[go];
    RefreshStoreItem3(storeItem, index - 1);
  }

  private void RefreshStoreItem3(UISprintActStoreItem item, int index)
  {
    item.SetItem(actInfo, dispList3[index]);
  }

  #endregion

  #region 排行榜中领取奖励

  private void RefreshGiftNode()
  {
    // 开关
    var showFlag = actInfo.rankInfo?.OwnData.Index > 0;
    // showFlag is false when rankInfo is null, because the lifted comparison null > 0 yields
    // false. The gift icon needs both tab 1 and a positive own index.
    var flag1 = curTab == 1 & showFlag;

    ui.giftIcon.SetActive(flag1);

    ui.rankScoreNode.SetActive(curTab == 2);

    // On tab 2 the score node replaces the gift widgets, and the bubble's active state is left
    // untouched.
    if (curTab == 2)
    {
      return;
    }

    ui.giftBubbleNode.SetActive(isShowGiftNode & flag1);

    // 计算是否满足领取要求

    if (!isShowGiftNode || !showFlag)
    {
      return;
    }

    // Rewards for the cached rank come back as parallel arrays of ids and counts.
    var result = SprintActCfgHelper.GetMyRankRewards(actInfo.myRankCache);

    var rewardIds = result.Item1;
    var rewardNums = result.Item2;

    RefreshGiftRewardNode(rewardIds, rewardNums);
  }

  private void RefreshGiftRewardNode(int[] rewardIds, double[] rewardNums, bool isGetReward = false)
  {
    // Mismatched id and count arrays draw nothing, and the grid keeps its previous cells.
    if (rewardIds.Length != rewardNums.Length)
    {
      return;
    }

    // Child 0 acts as the template for cloning, so the grid must hold at least one cell.
    if (ui.giftGrid.transform.childCount < 1)
    {
      return;
    }

    // Only the shortfall is cloned: with 2 cells and 5 rewards, child 0 is copied 3 times. Surplus
    // cells are never destroyed; the next loop just hides them.
    if (ui.giftGrid.transform.childCount < rewardIds.Length)
    {
      var node = ui.giftGrid.transform.GetChild(0);

      var amount = rewardIds.Length - ui.giftGrid.transform.childCount;

      for (var k = 0; k < amount; k++)
      {
        GameObject.Instantiate(node, ui.giftGrid.transform);
      }
    }

    for (var i = 0; i < ui.giftGrid.transform.childCount; i++)
    {
      ui.giftGrid.transform.GetChild(i).SetActive(i < rewardIds.Length);
    }

    var index = 0;
    for (var i = 0; i < rewardIds.Length; i++)
    {
      SetRewardItem(ui.giftGrid.transform.GetChild(index), rewardIds[i], rewardNums[i], isGetReward);
      index++;
    }

    AdjustGiftNodeSize(rewardIds.Length);
  }

  /// <summary>
  /// 根据格子个数计算真实值
  /// </summary>
  private void AdjustGiftNodeSize(int elemCount)
  {
    if (bubbleRt == null)
    {
      bubbleRt = ui.giftBubbleNode.Find("#Bg").GetComponent<RectTransform>();
    }

    // Width covers every cell and the gaps between them plus a fixed 40 margin. For example, cells
    // 100 wide with spacing 10 and 3 rewards give 300 + 20 + 40 = 360.
    var width = ui.giftGrid.cellSize.x * elemCount + ui.giftGrid.spacing.x * (elemCount - 1) + 40;

    bubbleRt.sizeDelta = new Vector2(width, bubbleRt.sizeDelta.y);
  }

  #endregion

  #region UI OnClick

  private void OnClickInfo()
  {
    string descText = GameEntity.LanguageCtrl.GetById(cfg.Desc);

    GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>(a =>
    {
      a.InitView(SprintActCfgHelper.Consts.InfoTitle, descText);
    });
  }

  private void OnClickMySelfGift()
  {
    // The icon toggles the bubble; the transparent button set up in OnAwake only closes it.
    isShowGiftNode = !isShowGiftNode;
    RefreshGiftNode();
  }

  #endregion

  #region EventBinding

  /// <summary>
  /// A score change redraws only the player's own row, not the ranking list.
  /// </summary>
  [EventBinding("SprintAct_RankScore_Change")]
  private void OnNeedRefreshMyself(BaseEventArgs args)
  {
    RefreshMyInfoNode();
  }

  [EventBinding("SprintAct_RankScore_Distribute")]
  private void OnGetRankInfo(BaseEventArgs args)
  {
    SetRankInfoDataAndTryUpdateMainSV2();
  }

  [EventBinding("SprintAct_State_Change")]
  private void OnStateChange(BaseEventArgs args)
  {
    // Any state other than Open closes the window, whichever tab is showing.
    if (actInfo.State != SprintActState.Open)
    {
      ToCloseWindow();
    }
  }

  #endregion
}
