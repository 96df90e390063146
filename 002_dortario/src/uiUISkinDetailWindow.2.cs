/*
 * Holds references to the skin detail window's widgets, each found once by its path under this
 * object's transform.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using DG.Tweening;
using MoreMountains.Feedbacks;

public class uiUISkinDetailWindow : MonoBehaviour
{
    public MyText TitleText_MyText;
    public ContentSizeFitter TitleText_ContentSizeFitter;
    public ButtonPress CloseButton;
    public MyText LockText_MyText;
    public ContentSizeFitter LockText_ContentSizeFitter;
    public Image SkinContent;
    public Image Shading;
    public Image CornerIcon;
    public Image CharacterSkin;
    public HorizontalLayoutGroup StarArea;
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
    public ButtonPress GetButton;
    public MyText CurrentTicketText;
    public MyText RequiredTicketText;
    public MyText TipText_MyText;
    public ContentSizeFitter TipText_ContentSizeFitter;
    public HorizontalLayoutGroup ButtonGroup;
    public ButtonPress UseButton;
    public MyText UseText;
    public ButtonPress UpgradeButton;
    public MyText CurrentNumber;
    public MyText RequiredNumber;
    public MyText UpgradeText;
    public ButtonPress btnJumpToActivity;

    /// <summary>
    /// Runs when Unity awakes the component, so the fields are filled only once the object is first
    /// active, and any values set in the inspector are replaced here.
    /// </summary>
    private void Awake()
    {
        // Paths are relative to this transform. Transform.Find returns null for a missing path, so
        // the chained GetComponent then throws and the fields after it stay unassigned; a node
        // lacking the component instead yields null for that field.
        TitleText_MyText = this.transform.Find("#Background/#TopArea/TitleText").GetComponent<MyText>();
        // Same node as the line above: one child supplies a field per component type it carries.
        TitleText_ContentSizeFitter = this.transform.Find("#Background/#TopArea/TitleText").GetComponent<ContentSizeFitter>();
        CloseButton = this.transform.Find("#Background/CloseButton").GetComponent<ButtonPress>();
        LockText_MyText = this.transform.Find("#Background/LockText").GetComponent<MyText>();
        LockText_ContentSizeFitter = this.transform.Find("#Background/LockText").GetComponent<ContentSizeFitter>();
        SkinContent = this.transform.Find("#Background/SkinContent").GetComponent<Image>();
        Shading = this.transform.Find("#Background/SkinContent/Shading").GetComponent<Image>();
        CornerIcon = this.transform.Find("#Background/SkinContent/CornerIcon").GetComponent<Image>();
        CharacterSkin = this.transform.Find("#Background/SkinContent/CharacterSkin").GetComponent<Image>();
        // The trailing '#' is part of the node name as it stands in the hierarchy.
        StarArea = this.transform.Find("#Background/SkinContent/StarArea#").GetComponent<HorizontalLayoutGroup>();
        txtDesc = this.transform.Find("#Background/txtDesc").GetComponent<MyText>();
        // The two SkinInfo blocks mirror each other: key, current value, arrow and target value,
        // with the value and arrow nodes also giving a LayoutElement each.
        SkinInfoKey1 = this.transform.Find("#Background/#SkinInfo1/SkinInfoKey1").GetComponent<MyText>();
        SkinInfoCurrentValue1_MyText = this.transform.Find("#Background/#SkinInfo1/SkinInfoCurrentValue1").GetComponent<MyText>();
        SkinInfoCurrentValue1_LayoutElement = this.transform.Find("#Background/#SkinInfo1/SkinInfoCurrentValue1").GetComponent<LayoutElement>();
        SkinInfoArrowIcon1_Image = this.transform.Find("#Background/#SkinInfo1/SkinInfoArrowIcon1").GetComponent<Image>();
        SkinInfoArrowIcon1_LayoutElement = this.transform.Find("#Background/#SkinInfo1/SkinInfoArrowIcon1").GetComponent<LayoutElement>();
        SkinInfoTargetValue1_MyText = this.transform.Find("#Background/#SkinInfo1/SkinInfoTargetValue1").GetComponent<MyText>();
        SkinInfoTargetValue1_LayoutElement = this.transform.Find("#Background/#SkinInfo1/SkinInfoTargetValue1").GetComponent<LayoutElement>();
        SkinInfoKey2 = this.transform.Find("#Background/#SkinInfo2/SkinInfoKey2").GetComponent<MyText>();
        SkinInfoCurrentValue2_MyText = this.transform.Find("#Background/#SkinInfo2/SkinInfoCurrentValue2").GetComponent<MyText>();
        SkinInfoCurrentValue2_LayoutElement = this.transform.Find("#Background/#SkinInfo2/SkinInfoCurrentValue2").GetComponent<LayoutElement>();
        SkinInfoArrowIcon2_Image = this.transform.Find("#Background/#SkinInfo2/SkinInfoArrowIcon2").GetComponent<Image>();
        SkinInfoArrowIcon2_LayoutElement = this.transform.Find("#Background/#SkinInfo2/SkinInfoArrowIcon2").GetComponent<LayoutElement>();
        SkinInfoTargetValue2_MyText = this.transform.Find("#Background/#SkinInfo2/SkinInfoTargetValue2").GetComponent<MyText>();
        SkinInfoTargetValue2_LayoutElement = this.transform.Find("#Background/#SkinInfo2/SkinInfoTargetValue2").GetComponent<LayoutElement>();
        GetButton = this.transform.Find("#Background/GetButton").GetComponent<ButtonPress>();
        // The ticket texts are children of GetButton, so their paths run through the button and
        // its nested layout nodes.
        CurrentTicketText = this.transform.Find("#Background/GetButton/#Horizontal/#TicketArea/CurrentTicketText").GetComponent<MyText>();
        RequiredTicketText = this.transform.Find("#Background/GetButton/#Horizontal/#TicketArea/RequiredTicketText").GetComponent<MyText>();
        TipText_MyText = this.transform.Find("#Background/TipText").GetComponent<MyText>();
        TipText_ContentSizeFitter = this.transform.Find("#Background/TipText").GetComponent<ContentSizeFitter>();
        // UseButton and UpgradeButton sit inside this horizontal layout group, with their texts
        // found under each button's own path.
        ButtonGroup = this.transform.Find("#Background/ButtonGroup").GetComponent<HorizontalLayoutGroup>();
        UseButton = this.transform.Find("#Background/ButtonGroup/UseButton").GetComponent<ButtonPress>();
        UseText = this.transform.Find("#Background/ButtonGroup/UseButton/UseText").GetComponent<MyText>();
        UpgradeButton = this.transform.Find("#Background/ButtonGroup/UpgradeButton").GetComponent<ButtonPress>();
        // The material counts are nested under UpgradeButton in the same way the ticket counts are
        // nested under GetButton.
        CurrentNumber = this.transform.Find("#Background/ButtonGroup/UpgradeButton/#Horizontal/#MaterialArea/CurrentNumber").GetComponent<MyText>();
        RequiredNumber = this.transform.Find("#Background/ButtonGroup/UpgradeButton/#Horizontal/#MaterialArea/RequiredNumber").GetComponent<MyText>();
        UpgradeText = this.transform.Find("#Background/ButtonGroup/UpgradeButton/UpgradeText").GetComponent<MyText>();
        // Sits directly under the background, outside the button group.
        btnJumpToActivity = this.transform.Find("#Background/btnJumpToActivity").GetComponent<ButtonPress>();
    }
}
