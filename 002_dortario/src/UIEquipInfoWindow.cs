/*
 * Popup that compares a dropped item with what is worn in the same slot. InitView stores the
 * dropped item's EquipInfo, fills the worn-item side first so isDressedEquip is known, passes that
 * flag to the DropEquipItem, then rebuilds the root layout.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIEquipInfoWindow)]
public class UIEquipInfoWindow : UIWindow
{
  [UIViewBinding]
  private uiUIEquipInfoWindow ui;

  CurrEquipItem uiCurrEquipItem = new CurrEquipItem();
  DropEquipItem uiDropEquipItem = new DropEquipItem();

  EquipInfo equipInfo;
  bool isDressedEquip;

  int dropEquipId => equipInfo.slotInfo.BaseEquipId;
  int dropEquipLv => equipInfo.slotInfo.Lv;

  protected override async ETTask OnAwake()
  {
    // Both sub-elements start awakening without being awaited, and the equipment sound plays when
    // the window opens.
    uiCurrEquipItem.Awake(ui.uiCurrEquipItem).Coroutine();
    uiDropEquipItem.Awake(ui.uiDropEquipItem).Coroutine();

    GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.GetEquipment);
  }

  protected override void OnDestroy()
  {
    uiCurrEquipItem.Destroy();
    uiDropEquipItem.Destroy();
  }

  /// <summary>
  /// 初始化装备信息界面
  /// </summary>
  public void InitView(EquipInfo equipInfo, bool isShowDecomposeBtn = true)
  {
    this.equipInfo = equipInfo;
    InitUI(isShowDecomposeBtn);
  }

  private void InitUI(bool isShowDecomposeBtn)
  {
    // Order matters: InitCurrDressedEquipInfo sets isDressedEquip, which InitDropEquipInfo then
    // reads.
    InitCurrDressedEquipInfo();
    InitDropEquipInfo(isShowDecomposeBtn);
    LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ViewRoot.transform as RectTransform);
  }

  private void InitCurrDressedEquipInfo()
  {
    var equipCfg = dropEquipId.GetEquipCfg();
    if (equipCfg != null)
    {
      // On a missing config isDressedEquip keeps its last value, and the worn side is not
      // initialised.
      isDressedEquip = GameEntity.DataCtrl.Equip.IsSlotExistEquip(equipCfg.Slot());
    }

    // 当前装备
    ui.Placeholder.gameObject.SetActive(isDressedEquip);
    if (equipCfg != null)
    {
      uiCurrEquipItem.InitUI(equipCfg.Slot());
    }
  }

  // 掉落装备
  private void InitDropEquipInfo(bool isShowDecomposeBtn)
  {
    // dropEquipId and dropEquipLv both read from the EquipInfo that InitView stored.
    uiDropEquipItem.Init(dropEquipId, dropEquipLv, isDressedEquip, isShowDecomposeBtn);
  }
}
