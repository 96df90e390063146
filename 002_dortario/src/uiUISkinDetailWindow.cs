/*
 * Holds every widget of the skin detail prefab, collected in Awake through a UIReferenceCollector
 * built on this transform. Lookups are keyed by node name rather than by path. UISkinDetailWindow
 * reads these fields through its ui field. Where one node supplies two components, such as
 * TitleText or LockText, the same name is fetched once per component type.
 */
using UnityEngine;
using Dortario.Framework; using UnityEngine.UI; using DG.Tweening; using Coffee.UIExtensions;
public class uiUISkinDetailWindow:MonoBehaviour {
 public MyText TitleText_MyText;
 public ContentSizeFitter TitleText_ContentSizeFitter;
 public ButtonPress CloseButton;
 public Image SkinContent;
 public Image Shading;
 public Image CornerIcon;
 public Image CharacterSkin;
 public MyText txtDesc;
 public UIParticle UnlockEffect;
 public MyText LockText_MyText;
 public LayoutElement LockText_LayoutElement;
 public RectTransform StarArea;
 public Image Star1;
 public Image Star2;
 public Image Star3;
 public Image Star4;
 public Image Star5;
 public Image NegativeScreen;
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
 public RectTransform ButtonGroup;
 public ButtonPress UseButton;
 public MyText UseText;
 public ButtonPress UpgradeButton;
 public MyText UpgradeText;
 public MyText CurrentNumber;
 public MyText RequiredNumber;
 public ButtonPress GetButton;
 public MyText GetButtonText;
 public MyText CurrentTicketText;
 public MyText RequiredTicketText;
 public ButtonPress btnJumpToActivity;
 public MyText TipText_MyText;
 public LayoutElement TipText_LayoutElement;
 /// <summary>
 /// The collector is built once per Awake. Each key is a node name, unlike the path lookups of the
 /// display window's view, so renaming a node means changing its key here.
 /// </summary>
 void Awake(){ var rc=new UIReferenceCollector(transform);
TitleText_MyText=rc.Get<MyText>("TitleText");
TitleText_ContentSizeFitter=rc.Get<ContentSizeFitter>("TitleText");
CloseButton=rc.Get<ButtonPress>("CloseButton");
SkinContent=rc.Get<Image>("SkinContent");
Shading=rc.Get<Image>("Shading");
CornerIcon=rc.Get<Image>("CornerIcon");
CharacterSkin=rc.Get<Image>("CharacterSkin");
txtDesc=rc.Get<MyText>("txtDesc");
UnlockEffect=rc.Get<UIParticle>("UnlockEffect");
LockText_MyText=rc.Get<MyText>("LockText");
LockText_LayoutElement=rc.Get<LayoutElement>("LockText");
// StarArea is the parent whose children the window indexes and clones as star slots.
StarArea=rc.Get<RectTransform>("StarArea");
Star1=rc.Get<Image>("Star1");
Star2=rc.Get<Image>("Star2");
Star3=rc.Get<Image>("Star3");
Star4=rc.Get<Image>("Star4");
Star5=rc.Get<Image>("Star5");
NegativeScreen=rc.Get<Image>("NegativeScreen");
SkinInfoKey1=rc.Get<MyText>("SkinInfoKey1");
SkinInfoCurrentValue1_MyText=rc.Get<MyText>("SkinInfoCurrentValue1");
SkinInfoCurrentValue1_LayoutElement=rc.Get<LayoutElement>("SkinInfoCurrentValue1");
SkinInfoArrowIcon1_Image=rc.Get<Image>("SkinInfoArrowIcon1");
SkinInfoArrowIcon1_LayoutElement=rc.Get<LayoutElement>("SkinInfoArrowIcon1");
SkinInfoTargetValue1_MyText=rc.Get<MyText>("SkinInfoTargetValue1");
SkinInfoTargetValue1_LayoutElement=rc.Get<LayoutElement>("SkinInfoTargetValue1");
SkinInfoKey2=rc.Get<MyText>("SkinInfoKey2");
SkinInfoCurrentValue2_MyText=rc.Get<MyText>("SkinInfoCurrentValue2");
SkinInfoCurrentValue2_LayoutElement=rc.Get<LayoutElement>("SkinInfoCurrentValue2");
SkinInfoArrowIcon2_Image=rc.Get<Image>("SkinInfoArrowIcon2");
SkinInfoArrowIcon2_LayoutElement=rc.Get<LayoutElement>("SkinInfoArrowIcon2");
SkinInfoTargetValue2_MyText=rc.Get<MyText>("SkinInfoTargetValue2");
SkinInfoTargetValue2_LayoutElement=rc.Get<LayoutElement>("SkinInfoTargetValue2");
// The window toggles ButtonGroup as a whole for locked and unlocked roles, while GetButton and
// btnJumpToActivity are toggled on their own.
ButtonGroup=rc.Get<RectTransform>("ButtonGroup");
UseButton=rc.Get<ButtonPress>("UseButton");
UseText=rc.Get<MyText>("UseText");
UpgradeButton=rc.Get<ButtonPress>("UpgradeButton");
UpgradeText=rc.Get<MyText>("UpgradeText");
CurrentNumber=rc.Get<MyText>("CurrentNumber");
RequiredNumber=rc.Get<MyText>("RequiredNumber");
// GetButton with its ticket counts, and btnJumpToActivity with TipText, are the acquisition
// controls that only a locked role can show.
GetButton=rc.Get<ButtonPress>("GetButton");
GetButtonText=rc.Get<MyText>("GetButtonText");
CurrentTicketText=rc.Get<MyText>("CurrentTicketText");
RequiredTicketText=rc.Get<MyText>("RequiredTicketText");
btnJumpToActivity=rc.Get<ButtonPress>("btnJumpToActivity");
TipText_MyText=rc.Get<MyText>("TipText");
TipText_LayoutElement=rc.Get<LayoutElement>("TipText");
}}
