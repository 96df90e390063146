/*
 * Shows a dropped piece of equipment next to the item worn in the same slot, and lets the player
 * discard it or wear it. OnAwake wires both buttons and the attribute scroll view once. Each Init
 * then loads the dropped item's config and stats and finds the worn item in that slot, and
 * RefreshUI fills the texts, the power difference and the attribute rows. The scroll view fetches
 * rows through OnUpdateAttrInfo, which reads attrList and attrInfoDic as the latest RefreshUI left
 * them. Both buttons close UIEquipInfoWindow and report the choice to GameEntity.Loot and
 * GameEntity.Equip, asking first when the player would give up the stronger item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Dortario.Framework;
using Dortario.PB;
using Spine.Unity;
using UnityEngine.Rendering;
using CircularScrollView;


public class DropEquipItem : UIElement
{
  [UIViewBinding]
  private uiDropEquipItem ui;

  private List<BattleAttributeEnum> attrList = new List<BattleAttributeEnum>(); // 属性列表
  private Dictionary<BattleAttributeEnum, double> attrInfoDic = new Dictionary<BattleAttributeEnum, double>(); // 属性信息
  /// <summary>
  /// Holds one wrapper per scroll-view cell object, so a reused cell is awoken only once.
  /// ClearOldData leaves it alone because the cells outlive each Init.
  /// </summary>
  private Dictionary<GameObject, UIDropEquipAttrItem> attrItemDic = new Dictionary<GameObject, UIDropEquipAttrItem>(); // 属性Item信息

  private int equipId; // 装备id
  private Data_BaseEquip equipCfg; // 装备配置
  private EquipInfo equipInfo = default; // 装备信息
  private EquipInfo dressedEquipInfo = default; // 当前装备中的装备信息

  private CircularScrollView.UICircularScrollView circularScrollView;

  private UIStarsItem starsItem;

  readonly Color Color_PowerOffset_Positive = ColorUtils.HexToColor("65F13A");
  readonly Color Color_PowerOutline_Positive = ColorUtils.HexToColor("205C0E");
  readonly Color Color_PowerOffset_Negative = ColorUtils.HexToColor("F6574B");
  readonly Color Color_PowerOutline_Negative = ColorUtils.HexToColor("711811");

  protected override async ETTask OnAwake()
  {
    ui.DiscardBtn.onClick.AddListener(OnDiscardBtnClick);
    ui.DressBtn.onClick.AddListener(OnDressBtnClick);
    InitCircularScrollView();
  }

  protected override void OnDestroy()
  {
    // starsItem is created lazily in RefreshStarsUI, so it is still null if no refresh reached
    // that step.
    starsItem?.Destroy();
  }

  /// <summary>
  /// 初始化
  /// </summary>
  /// <param name="equipId">装备Id</param>
  /// <param name="equipLv">装备等级</param>
  /// <param name="isDressedEquip">是否已穿戴装备</param>
  /// <param name="isShowDecomposeBtn">是否展示分解按钮</param>
  public void Init(int equipId, int equipLv, bool isDressedEquip, bool isShowDecomposeBtn)
  {
    // Clearing first stops repeated Init calls from listing attributes twice. Without it,
    // attrInfoDic.Add would throw on an attribute that is already present.
    ClearOldData();
    this.equipId = equipId;
    this.equipCfg = equipId.GetEquipCfg();
    this.equipInfo = equipId.GetEquipInfo(equipLv);
    // equipId and equipInfo are already replaced at this point. With no config the method returns
    // before RefreshUI, so the lists stay empty and the texts still show the previous item.
    if (equipCfg == null)
    {
      Debug.Log($"[DropEquipItem] 装备配置不存在：id={equipId}");
      return;
    }

    if (GameEntity.DataCtrl.Equip.TryGetEquipSlotInfoBySlot(equipCfg.Slot(), out var equipSlotInfo))
      dressedEquipInfo = equipSlotInfo.BaseEquipId.GetEquipInfo(equipSlotInfo.Lv);
    else
      dressedEquipInfo = default;
    RefreshUI(isDressedEquip, isShowDecomposeBtn);
  }

  private void ClearOldData()
  {
    attrList.Clear();
    attrInfoDic.Clear();
  }

  private void InitCircularScrollView()
  {
    circularScrollView = ui.AttrList_ScrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
    circularScrollView.m_Spacing = new Vector2(0, 11);
    circularScrollView.Init(OnUpdateAttrInfo);
  }

  /// <summary>
  /// 刷新UI
  /// </summary>
  private void RefreshUI(bool isDressedEquip, bool isShowDecomposeBtn)
  {
    Data_EquipQuality equipQualityCfg = EquipQualityCfgHelper.GetQualityCfg(equipCfg.Quality);
    if (equipQualityCfg == null)
    {
      Debug.Log($"[CurrEquipItem] 装备品质配置不存在：Quality={equipCfg.Quality}");
      return;
    }

    ui.TopDesc.SetTextID(isDressedEquip ? "UIEquipInfoWindow_2" : "UIEquipInfoWindow_3");
    ui.Name.SetText(equipId.GetEquipName());
    ui.QualityBox.SetSpritePath(equipQualityCfg.BgPath);
    ui.Icon.SetSpritePath(equipCfg.IconPath());
    ui.Level.SetText($"Lv.{equipInfo.slotInfo.Lv}");
    ui.DiscardBtn.gameObject.SetActive(isShowDecomposeBtn);
    LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ButtonGroup.transform as RectTransform);
    // Starts without awaiting. On the first refresh the stars are set only after UIStarsItem.Awake
    // finishes, which can be after RefreshUI has returned.
    RefreshStarsUI().Coroutine();

    // 战斗力加成数值
    double power0 = dressedEquipInfo.battleInfo.Power;
    double power1 = equipInfo.battleInfo.Power;
    // Example: worn power 1500 and dropped 1200 give -300, shown as "-" plus 300 in currency
    // format with the negative colour pair. A difference of exactly 0 counts as positive and shows
    // "+".
    double increment = power1 - power0;
    bool isPositive = increment >= 0;
    ui.Increment.SetText((isPositive ? "+" : "-") + System.Math.Abs(increment).ConvertCurrencyFormat());
    ui.Increment.SetColor(isPositive ? Color_PowerOffset_Positive : Color_PowerOffset_Negative);
    ui.Increment.GetComponent<Text2DOutline>().OutlineColor = isPositive ? Color_PowerOutline_Positive : Color_PowerOutline_Negative;

    // An attribute is listed when either item has a positive value for it, but the dropped item's
    // value is what gets stored. So worn 10 against dropped 0 lists the attribute with value 0.
    foreach (BattleAttributeEnum em in (BattleAttributeEnum[])System.Enum.GetValues(typeof(BattleAttributeEnum)))
    {
      double currAttrValue = dressedEquipInfo.battleInfo.GetValueByAttribute(em);
      double dropAttrValue = equipInfo.battleInfo.GetValueByAttribute(em);
      if (dropAttrValue <= 0 && currAttrValue <= 0)
        continue;

      attrList.Add(em);
      attrInfoDic.Add(em, dropAttrValue);
    }

    circularScrollView.ShowList(attrList.Count);

    async ETTask RefreshStarsUI()
    {
      if (starsItem == null)
      {
        starsItem = new UIStarsItem();
        await starsItem.Awake(ui.Stars.gameObject);
      }
      starsItem.SetStar(equipQualityCfg.StarNum);
      LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Stars.transform as RectTransform);
    }
  }
  
  //--- CircularScrollView ---//
  private void OnUpdateAttrInfo(GameObject cell, int index)
  {
    // The callback's index is treated as one-based: index 1 reads attrList[0], and index
    // attrList.Count reads the last entry.
    index--;
    if (!attrItemDic.TryGetValue(cell, out UIDropEquipAttrItem item))
    {
      cell.transform.SetLocalPositionZ(0);
      item = new UIDropEquipAttrItem();
      item.Awake(cell);
      attrItemDic.Add(cell, item);
    }

    bool isDressEquiped = GameEntity.DataCtrl.Equip.IsSlotExistEquip(equipCfg.Slot());
    // Example with an item worn: dropped 5 against worn 8 gives isIncrease false and isDecrease
    // true. Dropped 8 against worn 5 gives true and false, and equal non-zero values give false
    // for both.
    bool isIncrease = !isDressEquiped || attrInfoDic[attrList[index]] > dressedEquipInfo.battleInfo.GetValueByAttribute(attrList[index]);
    bool isDecrease = isDressEquiped && attrInfoDic[attrList[index]] < dressedEquipInfo.battleInfo.GetValueByAttribute(attrList[index]) ||
      attrInfoDic[attrList[index]] == 0; // 已穿戴装备且掉落装备属性更低，或者掉落装备属性为0
    attrItemDic[cell].UpdateAttrInfo(attrList[index], attrInfoDic[attrList[index]], isIncrease, isDecrease);
  }

  private void OnDiscardBtnClick()
  {
    void DecomposeEquip()
    {
      GameEntity.UICtrl.CloseWindow<UIEquipInfoWindow>();
      GameEntity.Loot.LootEndWithDropEquip(equipInfo.slotInfo);
    }

    //战力比穿戴中高，提示
    if (dressedEquipInfo.battleInfo.Power < equipInfo.battleInfo.Power)
    {
      GameEntity.TipCtrl.CommonTipBox(GameEntity.LanguageCtrl.GetById("Tips_27"),
        GameEntity.LanguageCtrl.GetById("Tips_28"),
        GameEntity.LanguageCtrl.GetById("Common_39"),
        GameEntity.LanguageCtrl.GetById("Common_44"),
        DecomposeEquip, btnOneColor: UICommonNotification.BtnColor.Red);
    }
    else
    {
      DecomposeEquip();
    }
  }

  private void OnDressBtnClick()
  {
    // The slot is looked up again here. The worn item's slot info, not the dropped item's, goes to
    // LootEndWithDropEquip before the dropped item is dressed.
    if (GameEntity.DataCtrl.Equip.TryGetEquipSlotInfoBySlot(equipCfg.Slot(), out var dressedEquipSlotInfo))
    {
      //战力比穿戴中低，提示
      if (dressedEquipInfo.battleInfo.Power > equipInfo.battleInfo.Power)
      {
        GameEntity.TipCtrl.CommonTipBox(GameEntity.LanguageCtrl.GetById("Tips_29"),
          GameEntity.LanguageCtrl.GetById("Tips_30"),
          GameEntity.LanguageCtrl.GetById("Common_7"),
          GameEntity.LanguageCtrl.GetById("Common_44"),
          () =>
          {
            GameEntity.UICtrl.CloseWindow<UIEquipInfoWindow>();
            GameEntity.Loot.LootEndWithDropEquip(dressedEquipSlotInfo);
            GameEntity.Equip.Dress(equipInfo.slotInfo);
          }, btnOneColor: UICommonNotification.BtnColor.Red);
      }
      else
      {
        GameEntity.UICtrl.CloseWindow<UIEquipInfoWindow>();
        GameEntity.Loot.LootEndWithDropEquip(dressedEquipSlotInfo);
        GameEntity.Equip.Dress(equipInfo.slotInfo);
      }
    }
    else
    {
      GameEntity.UICtrl.CloseWindow<UIEquipInfoWindow>();
      GameEntity.Loot.LootEnd();
      GameEntity.Equip.Dress(equipInfo.slotInfo);
    }
  }
}
