/*
 * Binds an attribute line's children in Awake. 'Bg' and 'Bg/AttrName' are each looked up twice, so
 * both the visual component and the layout component of each node are available to
 * UIDressedEquipAttrItem's layout rebuild.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIDressedEquipAttrItem:MonoBehaviour
{
 public Image Bg_Image;
public HorizontalLayoutGroup Bg_HorizontalLayoutGroup;
public MyText AttrName_MyText;
public ContentSizeFitter AttrName_ContentSizeFitter;
public MyText AttrValue;
 void Awake(){
 this.Bg_Image = ( transform.Find("Bg") ).GetComponent<Image>();
this.Bg_HorizontalLayoutGroup = ( transform.Find("Bg") ).GetComponent<HorizontalLayoutGroup>();
this.AttrName_MyText = ( transform.Find("Bg/AttrName") ).GetComponent<MyText>();
this.AttrName_ContentSizeFitter = ( transform.Find("Bg/AttrName") ).GetComponent<ContentSizeFitter>();
this.AttrValue = ( transform.Find("Bg/AttrValue") ).GetComponent<MyText>();
 }
}
