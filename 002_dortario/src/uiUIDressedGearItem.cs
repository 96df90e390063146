/*
 * Binds the gear slot prefab's children for UIDressedGearItem, resolving each path in Awake. A
 * missing path makes the chained GetComponent call throw.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class uiUIDressedGearItem:MonoBehaviour
{
 public ButtonPress Btn;
public Image SlotBg;
public ImageColorMask GlowBg;
public SkeletonGraphic spineGlow;
public MyText txtSlotId;
public Image imgArrow;
public Image selected_Image;
public Image ImgGearBg;
public Image imgGear;
public Image imgLock;
public MyText txtGearLv;
/// <summary>
/// Item, ImgGearBg_0, img and txtSlotId_0 come from the separate 'Item_0' node. The _0 suffix keeps
/// them apart from the nodes of the same name under SlotBg.
/// </summary>
public Image Item;
public Image ImgGearBg_0;
public Image img;
public MyText txtSlotId_0;
public RectTransform HasGearNode;
public RectTransform NoGearNode;
 void Awake(){
 this.Btn = ( transform.Find("#imgBg/Btn") ).GetComponent<ButtonPress>();
this.SlotBg = ( transform.Find("#imgBg/Btn/SlotBg") ).GetComponent<Image>();
this.GlowBg = ( transform.Find("#imgBg/Btn/SlotBg/GlowBg") ).GetComponent<ImageColorMask>();
this.spineGlow = ( transform.Find("#imgBg/Btn/SlotBg/GlowBg/spineGlow") ).GetComponent<SkeletonGraphic>();
this.txtSlotId = ( transform.Find("#imgBg/Btn/SlotBg/txtSlotId") ).GetComponent<MyText>();
this.imgArrow = ( transform.Find("#imgBg/Btn/SlotBg/imgArrow") ).GetComponent<Image>();
this.selected_Image = ( transform.Find("#imgBg/Btn/SlotBg/selected_Image") ).GetComponent<Image>();
this.ImgGearBg = ( transform.Find("#imgBg/Btn/SlotBg/HasGearNode/ImgGearBg") ).GetComponent<Image>();
this.imgGear = ( transform.Find("#imgBg/Btn/SlotBg/HasGearNode/imgGear") ).GetComponent<Image>();
this.imgLock = ( transform.Find("#imgBg/Btn/SlotBg/HasGearNode/imgLock") ).GetComponent<Image>();
// txtGearLv is a child of imgLock, not a direct child of HasGearNode.
this.txtGearLv = ( transform.Find("#imgBg/Btn/SlotBg/HasGearNode/imgLock/txtGearLv") ).GetComponent<MyText>();
this.Item = ( transform.Find("Item_0") ).GetComponent<Image>();
this.ImgGearBg_0 = ( transform.Find("Item_0/ImgGearBg") ).GetComponent<Image>();
this.img = ( transform.Find("Item_0/img") ).GetComponent<Image>();
this.txtSlotId_0 = ( transform.Find("Item_0/txtSlotId") ).GetComponent<MyText>();
// HasGearNode and NoGearNode are bound last, but each Find searches from this transform, so the
// order of lookups does not matter.
this.HasGearNode = ( transform.Find("#imgBg/Btn/SlotBg/HasGearNode") ).GetComponent<RectTransform>();
this.NoGearNode = ( transform.Find("#imgBg/Btn/SlotBg/NoGearNode") ).GetComponent<RectTransform>();
 }
}
