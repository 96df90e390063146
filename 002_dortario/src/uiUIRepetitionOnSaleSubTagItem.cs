/*
 * Holds the sub page section's widgets. Awake looks up each one by a fixed child path under this
 * object, and a missing path makes it throw. Besides the title, countdown and the two scroll
 * areas, it binds two promotion blocks inside ProductContent's content, each with a tag, a set of
 * icons and a price text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIRepetitionOnSaleSubTagItem : MonoBehaviour {
 public UnityEngine.UI.Image TitleBg;
 public UnityEngine.UI.Image DailyIcon;
 public MyText Title;
 public MyText CountDown;
 public myImageAdjustV5 PromotionItem;
 public myImageAdjustV5 SaleTag;
 public UnityEngine.UI.Image MovementInter;
 public UnityEngine.UI.Image EquipmentInter;
 public UnityEngine.UI.Image FrameworkInter;
 public UnityEngine.UI.Image MysticCoreInter;
 public UnityEngine.UI.Image TalentInter;
 public UnityEngine.UI.Image ExpItemInter;
 public MyText CurrentPrice;
 public myImageAdjustV5 CostTag;
 public myImageAdjustV5 SaleTag2;
 public UnityEngine.UI.Image MovementOnce;
 public UnityEngine.UI.Image EquipmentOnce;
 public UnityEngine.UI.Image FrameworkOnce;
 public UnityEngine.UI.Image MysticCoreOnce;
 public UnityEngine.UI.Image TalentOnce;
 public UnityEngine.UI.Image ExpItemOnce;
 public MyText CurrentPrice2;
 public UnityEngine.UI.ScrollRect ProductContent;
 public UnityEngine.UI.ScrollRect ChildPackContent;
 private void Awake() {
  TitleBg = transform.Find("TitleBg").GetComponent<UnityEngine.UI.Image>();
  DailyIcon = transform.Find("TitleBg/DailyIcon").GetComponent<UnityEngine.UI.Image>();
  Title = transform.Find("TitleBg/Title").GetComponent<MyText>();
  // The CountDown field is bound to the child named "Text". The sub page script reads a
  // Text2DOutline from it in OnAwake.
  CountDown = transform.Find("Text").GetComponent<MyText>();
  PromotionItem = transform.Find("ProductContent/Viewport/Content/PromotionItem").GetComponent<myImageAdjustV5>();
  SaleTag = transform.Find("ProductContent/Viewport/Content/PromotionItem/SaleTag").GetComponent<myImageAdjustV5>();
  // The "1" segment is a literal child name here and in the paths below.
  MovementInter = transform.Find("ProductContent/Viewport/Content/PromotionItem/1/MovementInter").GetComponent<UnityEngine.UI.Image>();
  EquipmentInter = transform.Find("ProductContent/Viewport/Content/PromotionItem/1/EquipmentInter").GetComponent<UnityEngine.UI.Image>();
  FrameworkInter = transform.Find("ProductContent/Viewport/Content/PromotionItem/1/FrameworkInter").GetComponent<UnityEngine.UI.Image>();
  MysticCoreInter = transform.Find("ProductContent/Viewport/Content/PromotionItem/1/MysticCoreInter").GetComponent<UnityEngine.UI.Image>();
  TalentInter = transform.Find("ProductContent/Viewport/Content/PromotionItem/1/TalentInter").GetComponent<UnityEngine.UI.Image>();
  ExpItemInter = transform.Find("ProductContent/Viewport/Content/PromotionItem/1/ExpItemInter").GetComponent<UnityEngine.UI.Image>();
  // CurrentPrice is the child named "1" under CostTag. CostTag itself is bound on the next line.
  CurrentPrice = transform.Find("ProductContent/Viewport/Content/PromotionItem/CostTag/1").GetComponent<MyText>();
  CostTag = transform.Find("ProductContent/Viewport/Content/PromotionItem/CostTag").GetComponent<myImageAdjustV5>();
  SaleTag2 = transform.Find("ProductContent/Viewport/Content/PromotionItem2/SaleTag2").GetComponent<myImageAdjustV5>();
  MovementOnce = transform.Find("ProductContent/Viewport/Content/PromotionItem2/1/MovementOnce").GetComponent<UnityEngine.UI.Image>();
  EquipmentOnce = transform.Find("ProductContent/Viewport/Content/PromotionItem2/1/EquipmentOnce").GetComponent<UnityEngine.UI.Image>();
  FrameworkOnce = transform.Find("ProductContent/Viewport/Content/PromotionItem2/1/FrameworkOnce").GetComponent<UnityEngine.UI.Image>();
  MysticCoreOnce = transform.Find("ProductContent/Viewport/Content/PromotionItem2/1/MysticCoreOnce").GetComponent<UnityEngine.UI.Image>();
  TalentOnce = transform.Find("ProductContent/Viewport/Content/PromotionItem2/1/TalentOnce").GetComponent<UnityEngine.UI.Image>();
  ExpItemOnce = transform.Find("ProductContent/Viewport/Content/PromotionItem2/1/ExpItemOnce").GetComponent<UnityEngine.UI.Image>();
  CurrentPrice2 = transform.Find("ProductContent/Viewport/Content/PromotionItem2/CostTag/1").GetComponent<MyText>();
  // Both fields bind the scroll rect roots. The sub page script creates its group rows and child
  // packs directly under these transforms and toggles ChildPackContent when there are no child
  // packs.
  ProductContent = transform.Find("ProductContent").GetComponent<UnityEngine.UI.ScrollRect>();
  ChildPackContent = transform.Find("ChildPackContent").GetComponent<UnityEngine.UI.ScrollRect>();
 }
}
