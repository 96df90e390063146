/*
 * Shows one equipment slot as a button, either with the equipped item's quality background, icon
 * and stars or with a tinted empty look and the slot's own icon. Slot info comes from the player's
 * equip data through Init and UpdateUI, or from a server EquipSlotData through
 * UpdateInfoByEquipSlotData. Either way it is kept in slotInfo for OnClick, which opens
 * UIEquipTipWindow anchored to this item.
 */
using UnityEngine;
using ET;
using Dortario.Framework;
using UnityEngine.UI;
using Dortario.PB;
using Spine.Unity;
using DG.Tweening;

/// <summary>
///  装备栏中装备组件
/// </summary>
public class UIEquipSlotItem : UIElement
{
  [UIViewBinding]
  private uiUIEquipSlotItem ui;

  public EquipSlot Slot { get; private set; }

  private EquipSlotInfo slotInfo;
  private UIStarsItem starItem;
  private const string animName = "start";
  /// <summary>
  /// Shared default assigned when the server data is null, so slotInfo does not keep an earlier
  /// item.
  /// </summary>
  private static readonly EquipSlotInfo emptyInfo = default;

  protected override async ETTask OnAwake()
  {
    starItem = new UIStarsItem();
    starItem.Awake(transform.Find("Btn/#UIStarsItem#").gameObject);

    // 绑定点击事件
    ui.Btn.AddListener(OnClick);
  }

  protected override void OnDestroy()
  {
    starItem.Destroy();
  }

  /// <summary>
  /// 实例化一个装备栏ui，但不含装备信息（如邮件，礼包等）
  /// </summary>
  /// <param name="slot">装备部位</param>
  public void Init(EquipSlot slot)
  {
    this.Slot = slot;
    UpdateUI();
  }

  /// <summary>
  /// 刷新装备界面
  /// </summary>
  public void UpdateUI()
  {
    // The lookup writes straight into slotInfo, which OnClick reads later.
    if (GameEntity.DataCtrl.Equip.TryGetEquipSlotInfoBySlot(this.Slot, out this.slotInfo))
    {
      DrawHasEquipUI();
    }
    else
    {
      DrawNoEquipUI();
    }
  }

  /// <summary>
  /// 通过服务器的装备结构体，刷新装备界面，邮件，礼包用
  /// </summary>
  public void UpdateInfoByEquipSlotData(int slot, EquipSlotData data)
  {
    this.Slot = (EquipSlot)slot;
    if (data == null)
    {
      this.slotInfo = emptyInfo;
      DrawNoEquipUI();
    }
    else
    {
      this.slotInfo = GameEntity.DataCtrl.Equip.GetEquipSlotInfoByEquipSlotData(slot, data);
      DrawHasEquipUI();
    }
  }

  private void DrawHasEquipUI()
  {
    starItem.SetActivatedState(true);
    EquipQuality equipQuality = this.slotInfo.BaseEquipId.GetEquipQuality();
    string bgPath = EquipQualityCfgHelper.GetQualityBgPath(equipQuality);
    string equipIconPath = this.slotInfo.BaseEquipId.GetEquipIconPath();
    // Colours are reset to full white because DrawNoEquipUI tints both images. Without this, an
    // item that goes from empty to equipped would stay tinted.
    ui.imgBg.SetColor(new Color(1, 1, 1, 1));
    ui.imgBg.SetSpritePath(bgPath);
    ui.imgEquip.SetColor(new Color(1, 1, 1, 1));
    ui.imgEquip.SetSpritePath(equipIconPath);
    starItem.SetStar(equipQuality.GetStar());
  }

  private void DrawNoEquipUI()
  {
    ui.imgBg.SetColor(new Color(0.7411765f, 0.67058825f, 0.53333336f, 1));
    ui.imgBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Explore/Common/Img_ItemBox0_2.png");
    ui.imgEquip.SetColor(new Color(0.6431373f, 0.57254905f, 0.44313726f, 1.0f));
    ui.imgEquip.SetSpritePath(EquipSlotCfgHelper.GetSlotIconPath(this.Slot));
    starItem.SetActivatedState(false);
  }

  private void OnClick()
  {
    // A zero id or a zero level counts as no item, so clicking such a slot opens nothing.
    if (this.slotInfo.BaseEquipId == 0 || this.slotInfo.Lv == 0)
    {
      return;
    }
    var equipInfo = this.slotInfo.GetEquipInfo();
    GameEntity.UICtrl.OpenWindow<UIEquipTipWindow>((win) => { win.RefreshUI(equipInfo, this.transform); });
  }

  public void PlayAnim()
  {
    ui.spineDress.gameObject.SetActive(true);
    // Plays the animation once on track 0 without looping, and hides the object again when it
    // completes.
    ui.spineDress.Play(animName, 0, false).OnComplete(entry =>
    {
      ui.spineDress.gameObject.SetActive(false);
    });
  }
}
