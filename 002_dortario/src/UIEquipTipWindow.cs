/*
 * Tooltip listing one item's name, quality, level and positive attributes, placed beside the
 * clicked slot. RefreshUI stores the item and the anchor, clears the list, fills the texts and
 * rows, and positions the window last so the placement works on the rebuilt layout. Attribute rows
 * are pooled children of AttrGroup: missing rows are cloned from the first child, and surplus rows
 * are hidden rather than destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine.Events;
using Spine.Unity;


/// <summary>
///  装备信息提示窗口
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIEquipTipWindow)]
public class UIEquipTipWindow : UIWindow
{
  [UIViewBinding] private uiUIEquipTipWindow ui;

  private Text2DOutline qualityOutLine;
  private EquipInfo equipInfo;
  private Transform equipTrans;
  private float tipWidth;
  private List<KeyValuePair<BattleAttributeEnum, double>> attrList = new List<KeyValuePair<BattleAttributeEnum, double>>();
  private int margin=20;  //窗口与屏幕边界间的间隔
  private int heightDiff = 70;   //窗口顶部箭头与底部箭头的高度差
      
      
  protected override async ETTask OnAwake()
  {
    tipWidth = ui.Content_Image.rectTransform.rect.width;
    qualityOutLine = ui.Quality.GetComponent<Text2DOutline>();
    ui.gameObject.AddComponent<WindowAutoCloser>().Init(UIGroupEnum.Tip, this);
  }
  
  protected override void OnDestroy()
  {
  }

  private void ResetData()
  {
    // Cleared on each RefreshUI so the rows of an earlier item are not appended to.
    attrList.Clear();
  }
  
  /// <summary>
  /// 刷新界面
  /// </summary>
  public void RefreshUI(EquipInfo equipInfo, Transform equipTrans)
  {
    this.equipTrans = equipTrans;
    this.equipInfo = equipInfo;
    ResetData();
    RefreshNameAndQuality();
    RefreshAttrInfo();
    SetTipPos();
  }

  private void RefreshNameAndQuality()
  {
    ui.Name.SetText(this.equipInfo.slotInfo.BaseEquipId.GetEquipName());
    var equipQualityCfg = EquipQualityCfgHelper.GetQualityCfg(this.equipInfo.slotInfo.BaseEquipId.GetEquipQuality());
    string qualityName = EquipQualityCfgHelper.GetQualityName(equipQualityCfg.Quality);
    ui.Quality.SetText(qualityName);
    ui.Quality.color = equipQualityCfg.NameColor;
    qualityOutLine.OutlineColor = equipQualityCfg.OutlineColor;
    ui.Lv.SetText($"Lv.{this.equipInfo.slotInfo.Lv}");
  }
  
  /// <summary>
  /// 刷新装备属性
  /// </summary>
  private void RefreshAttrInfo()
  {
    foreach (BattleAttributeEnum em in (BattleAttributeEnum[])System.Enum.GetValues(typeof(BattleAttributeEnum)))
    {
      double value = equipInfo.battleInfo.GetValueByAttribute(em);
      // Zero and negative values are skipped, so an item with no positive attribute hides every
      // row.
      if (value <= 0)
        continue;

      attrList.Add(new KeyValuePair<BattleAttributeEnum, double>(em, value));
    }

    //需要的属性数量和已存在的属性数量
    var allAttLocationTran = ui.AttrGroup.transform;

    //补齐已存在的属性
    int gapCount = attrList.Count - allAttLocationTran.childCount;
    // Example: 5 attributes and 3 rows give gapCount 2, so two copies of child 0 are added; 2
    // attributes and 3 rows give -1, and nothing is cloned. Cloning needs at least one existing
    // child.
    if (gapCount > 0)
    {
      var cloneAttGo = allAttLocationTran.GetChild(0).gameObject;
      for (int i = 0; i < gapCount; i++)
      {
        GameObject.Instantiate(cloneAttGo, allAttLocationTran);
      }
    }

    //生成表单
    for (int i = 0; i < allAttLocationTran.childCount; i++)
    {
      var tran = allAttLocationTran.GetChild(i);
      // Rows past attrList.Count keep their old texts and are only deactivated below.
      if (i < attrList.Count)
      {
        var bztitleBtn = tran.Find("AttrName").GetComponent<Text>();
        bztitleBtn.SetText($"{BattleAttributeCfgHelper.GetAttrName(attrList[i].Key)}：");
        tran.Find("AttrName/Value").GetComponent<Text>().SetText($"{BattleAttributeCfgHelper.GetValueStr(attrList[i].Key, attrList[i].Value)}");
        LayoutRebuilder.ForceRebuildLayoutImmediate(bztitleBtn.rectTransform);
      }

      tran.gameObject.SetActive(i < attrList.Count);
    }
    // Each name text is rebuilt first, then the group, then the content image, so inner sizes
    // settle before outer ones.
    LayoutRebuilder.ForceRebuildLayoutImmediate(allAttLocationTran as RectTransform);
    LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content_Image.rectTransform);
  }

  //根据屏幕大小限定弹窗位置
  private void SetTipPos()
  {
    UICtrl UIComponent= GameEntity.UICtrl;
    Vector3 pos =
      GameEntity.UICtrl.UICamera.GetUISetInsideScreenPos(equipTrans.position, ui.Bg.rectTransform, margin);
    ui.Bg.transform.position = pos;
    
    //设置窗口顶部箭头的x轴坐标与材料框中心x轴坐标相同
    Vector2 equipTransPos = RectTransformUtility.WorldToScreenPoint(
      GameEntity.UICtrl.UICamera, equipTrans.position);
    // The slot's world position is converted to screen space through the UI camera, then to a
    // local point on the UI canvas.
    Vector2 pos2;
    RectTransformUtility.ScreenPointToLocalPointInRectangle(
      UIComponent.UICanvas.transform as RectTransform, equipTransPos,
      UIComponent.UICamera, out pos2);
    Transform arrowTrans = ui.Arrow.transform;
    //箭头方向改变时，箭头需要偏移的高度
    float disanceY = pos2.y + heightDiff;
    var rect = ui.Bg.rectTransform;
    // Only the x of the clamped position is kept; y becomes the slot's canvas y plus heightDiff.
    // For example, a slot at y -300 puts Bg at -230.
    rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, disanceY);
    // The arrow moves to the slot's x and keeps its own y, so it points at the slot even when
    // clamping shifted Bg sideways.
    arrowTrans.position = new Vector3(equipTrans.position.x,arrowTrans.position.y, 0);
  }
}
