/*
 * Holds the widgets of the skin detail display prefab, found in Awake by hierarchy path below this
 * object's transform. UISkinDetailDisplayWindow reads every field through its ui field. A node
 * that supplies both a MyText and a LayoutElement is looked up by the same path twice, once per
 * component.
 */
using UnityEngine;
using Dortario.Framework; using UnityEngine.UI; using DG.Tweening;
public class uiUISkinDetailDisplayWindow:MonoBehaviour {
 public MyText TitleText_MyText;
 public ContentSizeFitter TitleText_ContentSizeFitter;
 public ButtonPress CloseButton;
 public Image SkinContent;
 public Image Shading;
 public Image CornerIcon;
 public Image CharacterSkin;
 public MyText txtDesc;
 public MyText SkinInfoKey1;
 public MyText SkinInfoCurrentValue1_MyText;
 public LayoutElement SkinInfoCurrentValue1_LayoutElement;
 public Image SkinInfoArrowIcon1_Image;
 public LayoutElement SkinInfoArrowIcon1_LayoutElement;
 public MyText SkinInfoTargetValue1_MyText;
 public LayoutElement SkinInfoTargetValue1_LayoutElement;
 public MyText SkinInfoKey2;
 public MyText SkinInfoCurrentValue2_MyText;
 public LayoutElement SkinInfoCurrentValue2_LayoutElement;
 public Image SkinInfoArrowIcon2_Image;
 public LayoutElement SkinInfoArrowIcon2_LayoutElement;
 public MyText SkinInfoTargetValue2_MyText;
 public LayoutElement SkinInfoTargetValue2_LayoutElement;
 /// <summary>
 /// Paths are relative to this object and use the prefab's literal node names, including the
 /// leading "#". If a node is renamed or moved, Transform.Find returns null and the GetComponent
 /// call on it throws.
 /// </summary>
 void Awake(){
TitleText_MyText=transform.Find("#Background/#TopArea/TitleText").GetComponent<MyText>();
TitleText_ContentSizeFitter=transform.Find("#Background/#TopArea/TitleText").GetComponent<ContentSizeFitter>();
CloseButton=transform.Find("#Background/CloseButton").GetComponent<ButtonPress>();
SkinContent=transform.Find("#Background/SkinContent").GetComponent<Image>();
Shading=transform.Find("#Background/SkinContent/Shading").GetComponent<Image>();
CornerIcon=transform.Find("#Background/SkinContent/CornerIcon").GetComponent<Image>();
CharacterSkin=transform.Find("#Background/SkinContent/CharacterSkin").GetComponent<Image>();
txtDesc=transform.Find("#Background/txtDesc").GetComponent<MyText>();
// Rows 1 and 2 have the same layout under #SkinInfo1 and #SkinInfo2. The display window fills each
// row's key and current value and hides its arrow and target value.
SkinInfoKey1=transform.Find("#Background/#SkinInfo1/SkinInfoKey1").GetComponent<MyText>();
SkinInfoCurrentValue1_MyText=transform.Find("#Background/#SkinInfo1/SkinInfoCurrentValue1").GetComponent<MyText>();
SkinInfoCurrentValue1_LayoutElement=transform.Find("#Background/#SkinInfo1/SkinInfoCurrentValue1").GetComponent<LayoutElement>();
SkinInfoArrowIcon1_Image=transform.Find("#Background/#SkinInfo1/SkinInfoArrowIcon1").GetComponent<Image>();
SkinInfoArrowIcon1_LayoutElement=transform.Find("#Background/#SkinInfo1/SkinInfoArrowIcon1").GetComponent<LayoutElement>();
SkinInfoTargetValue1_MyText=transform.Find("#Background/#SkinInfo1/SkinInfoTargetValue1").GetComponent<MyText>();
SkinInfoTargetValue1_LayoutElement=transform.Find("#Background/#SkinInfo1/SkinInfoTargetValue1").GetComponent<LayoutElement>();
SkinInfoKey2=transform.Find("#Background/#SkinInfo2/SkinInfoKey2").GetComponent<MyText>();
SkinInfoCurrentValue2_MyText=transform.Find("#Background/#SkinInfo2/SkinInfoCurrentValue2").GetComponent<MyText>();
SkinInfoCurrentValue2_LayoutElement=transform.Find("#Background/#SkinInfo2/SkinInfoCurrentValue2").GetComponent<LayoutElement>();
SkinInfoArrowIcon2_Image=transform.Find("#Background/#SkinInfo2/SkinInfoArrowIcon2").GetComponent<Image>();
SkinInfoArrowIcon2_LayoutElement=transform.Find("#Background/#SkinInfo2/SkinInfoArrowIcon2").GetComponent<LayoutElement>();
SkinInfoTargetValue2_MyText=transform.Find("#Background/#SkinInfo2/SkinInfoTargetValue2").GetComponent<MyText>();
SkinInfoTargetValue2_LayoutElement=transform.Find("#Background/#SkinInfo2/SkinInfoTargetValue2").GetComponent<LayoutElement>();
}}
