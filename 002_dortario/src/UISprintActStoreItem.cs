/*
 * Renders one entry of a sprint-activity store. An entry is either a convert entry paid for with a
 * prop, or a gift entry bought for cash or claimed free. A SetItem overload stores the activity,
 * the config row and the tab type and builds the reward list. RefreshUI then lays out the reward
 * cells, the title and the button area for that type. Every refresh and event handler reads the
 * fields SetItem sets, so SetItem must run before any of them. Event bindings refresh the entry
 * after purchases, conversions and prop or state changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISprintActStoreItem : UIElement
{
  [UIViewBinding] private uiUISprintActStoreItem ui;
  private SprintAct actinfo;
  private Data_SprintAct_Convert convertData;
  private Data_SprintAct_Gift giftData;
  /// <summary>
  /// Selects whether convertData or giftData is live; the refresh paths read only the row that
  /// matches this type.
  /// </summary>
  private SprintActTabType itemType;
  private Text2DOutline propNumOutline;

  /// <summary>
  /// Rebuilt by SetItem from the row's parallel RewardIds and RewardNums arrays; it fills the
  /// reward cells and also drives the reward animations after a purchase.
  /// </summary>
  private List<BaseRewardItem> dispList = new List<BaseRewardItem>();

  protected override async ETTask OnAwake()
  {
    propNumOutline = ui.propNum.GetComponent<Text2DOutline>();
    ui.btnRedeem.AddListener(OnRedeemBtnClick);
  }

  protected override void OnDestroy()
  {
  }

  public void SetItem(SprintAct actinfo, Data_SprintAct_Convert data)
  {
    this.actinfo = actinfo;
    convertData = data;
    itemType = SprintActTabType.convert;

    if (dispList == null)
    {
      dispList = new List<BaseRewardItem>();
    }

    dispList.Clear();
    dispList = BaseRewardItem.CreateByRewardIds(data.RewardIds, data.RewardNums).ToList();

    RefreshUI();
  }

  public void SetItem(SprintAct actinfo, Data_SprintAct_Gift data)
  {
    this.actinfo = actinfo;
    giftData = data;
    itemType = SprintActTabType.gift;

    if (dispList == null)
    {
      dispList = new List<BaseRewardItem>();
    }

    dispList.Clear();
    dispList = BaseRewardItem.CreateByRewardIds(data.RewardIds, data.RewardNums).ToList();

    RefreshUI();
  }

  #region UIRefresh

  /// <summary>
  /// Reward cells are laid out first, then only the branch matching itemType runs, choosing the
  /// name source and the button layout.
  /// </summary>
  private void RefreshUI()
  {
    RefreshRewardNode();
    if (itemType == SprintActTabType.convert)
    {
      ui.itemName.SetTextID(convertData.ItemName, convertData.id);
      SetConvertBtnNode();
    }

    if (itemType == SprintActTabType.gift)
    {
      ui.itemName.SetTextID(giftData.Name, giftData.Id);
      SetGiftBtnNode();
    }
  }

  private void SetConvertBtnNode()
  {
    // The redeem button shows only while the convert limit allows another conversion; otherwise
    // the sold-out image takes its place, and the cash and free buttons are always hidden for
    // convert entries.
    SetConvertLimit(out var canConvert);
    ui.btnPurchase_Image.SetActive(false);
    ui.btnFree_Image.SetActive(false);
    ui.btnRedeem.SetActive(canConvert);
    ui.imgSoldOut.SetActive(!canConvert);

    ui.imgProp.SetPropSprite((PropsIdEnum) convertData.PropId);
    SetPropNum();

    // Enabled first, then RefreshRedeemRed sets its real state from whether the conversion can be
    // received.
    ui.redeemRed.SetActive(true);
    RefreshRedeemRed();
  }


  private void SetPropNum()
  {
    if (itemType != SprintActTabType.convert)
    {
      return;
    }

    // Shows the cost and compares it with the backpack count of the prop; e.g. a cost of 50 with
    // 30 held gives the dark-red outline and the shortage color, while 50 or more held gives the
    // default outline and white.
    var neededProp = convertData.CostNum;
    ui.propNum.SetText(UnitUtils.ConvertCurrencyFormat(neededProp, 2));

    var enoughProp = GameEntity.BackpackCtrl.GetPropsCount(convertData.PropId) >= neededProp;
    if (enoughProp)
    {
      UIHelper.ResetText2DOutlineColor(propNumOutline);
    }
    else
    {
      UIHelper.SetText2DOutlineColorDarkRed(propNumOutline);
    }

    var colorStr = enoughProp ? "#FFFFFF" : "#D73E3E";
    ColorUtility.TryParseHtmlString(colorStr, out var color);
    ui.propNum.SetColor(color);
  }

  private void RefreshRedeemRed()
  {
    if (itemType != SprintActTabType.convert)
    {
      return;
    }

    var resultActConverts = SprintActCfgHelper.IsConvertCanReceive(convertData, actinfo);
    ui.redeemRed.SetActive(resultActConverts);
  }

  /// <summary>
  /// Day, Act and Infinite limit types are sold for cash through the purchase button, and Free uses
  /// the free button; any other limit type shows neither. Redeem is always hidden for gifts, and
  /// once the buy limit is reached only the sold-out image remains and the price setup is skipped.
  /// </summary>
  private void SetGiftBtnNode()
  {
    //btn结构
    var infinite = giftData.SprintActLimitType == SprintActLimitType.Day ||
                   giftData.SprintActLimitType == SprintActLimitType.Act ||
                   giftData.SprintActLimitType == SprintActLimitType.Infinite;
    SetGiftBuyLimit(out var canBuy);
    ui.btnFree_Image.SetActive((giftData.SprintActLimitType == SprintActLimitType.Free) & canBuy);
    ui.btnPurchase_Image.SetActive(infinite & canBuy);
    ui.imgSoldOut.SetActive(!canBuy);
    ui.btnRedeem.SetActive(false);
    if (!canBuy)
    {
      return;
    }

    // The local price and the button's product come from the same paytag lookup, so the label
    // matches what the button buys.
    if (infinite)
    {
      ui.purchaseValue.SetText(GameEntity.IAPCtrl.GetLocalPrice(
        StoreCfgHelper.GetProductEnumByPaytag(giftData.Paytag)));
      ui.btnPurchase_PurchaseButton.SetProduct(StoreCfgHelper.GetProductEnumByPaytag(giftData.Paytag),
        StorePriceEnum.Cash);
    }
    else if (giftData.SprintActLimitType == SprintActLimitType.Free)
    {
      ui.btnFree_PurchaseButton.SetProduct(StoreCfgHelper.GetProductEnumByPaytag(giftData.Paytag),
        StorePriceEnum.Free);
    }
  }
  
  /// <summary>
  /// A limit of 0 means no cap: the limit text is hidden and canBuy stays true. Otherwise the
  /// purchased count is clamped to the limit for display; e.g. limit 3 with 4 purchases shows 3 and
  /// 3 through SprintAct_4 and sets canBuy to false.
  /// </summary>
  private void SetGiftBuyLimit(out bool canBuy)
  {
    canBuy = true;
    var purchasedTimes = SprintActCfgHelper.GetGiftBuyNum(actinfo, giftData.Id);
    var limitTimes = SprintActCfgHelper.GetGiftLimitNum(actinfo, giftData.Id);
    ui.txtBuyLimit.SetActive(limitTimes > 0);
    if (limitTimes == 0)
    {
      return;
    }

    if (purchasedTimes > limitTimes)
    {
      purchasedTimes = limitTimes;
    }

    if (purchasedTimes >= limitTimes)
    {
      canBuy = false;
    }

    ui.txtBuyLimit.SetTextID("SprintAct_4", purchasedTimes, limitTimes);
  }

  /// <summary>
  /// Follows the same rules as SetGiftBuyLimit, but the count comes from stored convert data keyed
  /// by activity id and the limit from the server activity id; a limit of 0 leaves conversion open
  /// and hides the text.
  /// </summary>
  private void SetConvertLimit(out bool canConvert)
  {
    canConvert = true;
    var convertTimes = GameEntity.DataCtrl.SprintAct.GetConvertCount((int) actinfo.activityId, convertData.id);
    var limitNum = SprintActCfgHelper.GetConvertLimitNum(actinfo.ServerSprintActId, convertData.id);
    ui.txtBuyLimit.SetActive(limitNum > 0);
    if (limitNum == 0)
    {
      return;
    }

    if (convertTimes > limitNum)
    {
      convertTimes = limitNum;
    }

    if (convertTimes >= limitNum)
    {
      canConvert = false;
    }

    ui.txtBuyLimit.SetTextID("SprintAct_4", convertTimes, limitNum);
  }

  /// <summary>
  /// Uses the content grid's children as reward cells, with child 0 as the template, so a grid with
  /// no children shows nothing. Missing cells are cloned, e.g. 2 children and 5 rewards clone 3.
  /// Cells past the reward count are hidden, and the first ones are filled in order.
  /// </summary>
  private void RefreshRewardNode()
  {
    if (ui.content.transform.childCount < 1)
    {
      return;
    }

    if (ui.content.transform.childCount < dispList.Count)
    {
      var count = dispList.Count - ui.content.transform.childCount;
      //先补充
      for (var i = 0; i < count; ++i)
      {
        GameObject.Instantiate(ui.content.transform.GetChild(0), ui.content.transform);
      }
    }

    //先隐藏所有奖励的展示
    for (var i = 0; i < ui.content.transform.childCount; ++i)
    {
      ui.content.transform.GetChild(i).SetActive(i < dispList.Count);
    }

    //展示新的奖励内容
    var count2 = 0;
    foreach (var item in dispList)
    {
      SetRewardItem(ui.content.transform.GetChild(count2), item);
      count2++;
    }
  }

  /// <summary>
  /// 设置奖励
  /// </summary>
  /// <param name="isGet">是否领取，领取了就显示领取的图标</param>
  private void SetRewardItem(Transform tf, BaseRewardItem item, bool isGet = false)
  {
    // Each cell must contain these child paths, or the lookups fail.
    var button = tf.GetComponent<ButtonPress>();
    var printNode = tf.Find("#Bg/PrintNode").GetComponent<RectTransform>();
    var printBgImage = tf.Find("#Bg/PrintNode/printBg").GetComponent<Image>();
    var printIconImage = tf.Find("#Bg/PrintNode/printBg/printIcon").GetComponent<Image>();
    var propNode = tf.Find("#Bg/PropNode").GetComponent<RectTransform>();
    var propImage = tf.Find("#Bg/PropNode/prop").GetComponent<Image>();
    var numt = tf.Find("#Bg/txtCount").GetComponent<MyText>();
    var maskGet = tf.Find("maskGet").GetComponent<Image>();

    // Old listeners are cleared so that a reused cell only reacts with its current reward.
    button.RemoveAllListeners();
    button.AddListener(() => { item.OnClick(tf); });
    // Blueprint rewards use the print node with background and icon sprites; every other type
    // shows a single prop sprite.
    if (item.RewardType == RewardTypeEnum.Blueprint)
    {
      printNode.SetActive(true);
      propNode.SetActive(false);

      printBgImage.SetSpritePath(item.IconBgPath);
      printIconImage.SetSpritePath(item.IconPath);
    }
    else
    {
      printNode.SetActive(false);
      propNode.SetActive(true);

      propImage.SetSpritePath(item.IconPath);
    }

    numt.SetCurrencyCountText(item.AwardPropCount);
    // RefreshRewardNode never passes isGet, so the received mask stays hidden on store cells.
    maskGet.SetActive(isGet);
  }

  #endregion UIRefresh

  #region UIEvent

  /// <summary>
  /// Only when TryConvertSprintActProp reports success does every shown reward play its animation,
  /// starting from the redeem button.
  /// </summary>
  private void OnRedeemBtnClick()
  {
    if (GameEntity.SprintActCtrl.TryConvertSprintActProp(actinfo, convertData.id))
    {
      foreach (var element in dispList)
      {
        element.RewardGet(true, 1, ui.btnRedeem.GetComponent<RectTransform>().position, default, true);
      }
    }
  }

  #endregion UIEvent

  #region EventBindingMethod

  [EventBinding(nameof(GameEventDefines.SprintAct_GiftBuy_Success))]
  [EventBinding(nameof(GameEventDefines.SprintAct_Convert_Success))]
  void OnGiftBuySuccess(BaseEventArgs args)
  {
    // Skipped while the entry is inactive in the hierarchy, so hidden entries do not redraw.
    if (gameObject == null || !gameObject.activeInHierarchy)
      return;
    RefreshUI();
  }

  [EventBinding(nameof(GameEventDefines.SprintAct_Convert_Success))]
  [EventBinding(nameof(GameEventDefines.SprintAct_Prop_Change))]
  [EventBinding(nameof(GameEventDefines.SprintAct_State_Change))]
  [EventBinding(nameof(GameEventDefines.SprintAct_GiftBuy_Success))]
  void OnNeedRefreshReddot(BaseEventArgs args)
  {
    // Runs without an activity check, but both calls return early for gift entries, so only
    // convert entries change here.
    RefreshRedeemRed();
    SetPropNum();
  }

  [EventBinding(nameof(GameEventDefines.SprintAct_GiftBuy_Success))]
  void OnBySuccess(BaseEventArgs args)
  {
    // Reacts only to a purchase whose string parameter equals this gift's paytag, so other entries
    // on the page ignore it.
    if (args is EventArgsOne<string> parambuySuccess && itemType == SprintActTabType.gift &&
        parambuySuccess.param1 == giftData.Paytag)
    {
      var printList = new List<PrintInfo>();
      var count = 0;
      foreach (var element in dispList)
      {
        // count sums Count over rewards whose AwardPropId is 701. A blueprint whose PrintId equals
        // the random print id replaces count with its own Count, and every other blueprint adds
        // its PrintInfo to printList.
        if (element.AwardPropId == 701)
        {
          count += (int) element.Count;
        }

        if (element is BlueprintRewardItem bItem)
        {
          if (bItem.PrintId == BlueprintCfgHelper.GetRandomPrintId())
          {
            //Random
            count = (int) bItem.Count;
          }
          else
          {
            printList.Add(bItem.PrintInfo);
          }
        }

        element.RewardGet(true, 1, ui.btnPurchase_PurchaseButton.GetComponent<RectTransform>().position, default, true);
      }

      // The blueprint tracking event is sent only when count is positive or at least one specific
      // print was collected.
      if (count > 0 || printList.Count != 0)
      {
        GameEntity.EventTrackCtrl.Event_blueprint_get(ETGetBlueprintType.get6, count, printList, false);
      }
    }
  }

  #endregion EventBindingMethod
}
