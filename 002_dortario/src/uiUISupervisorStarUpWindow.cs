/*
 * Caches the window's child components on wake: Awake fills each public field by finding a child
 * at a fixed hierarchy path and taking one component from it. The paths, including their # marks,
 * must match the prefab's object names exactly. UISupervisorStarUpWindow reads these fields to
 * build its widgets and toggle its panels.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorStarUpWindow : MonoBehaviour
{
    public ButtonPress CloseBtn_ButtonPress;
    public LayoutElement CloseBtn_LayoutElement;
    public HorizontalLayoutGroup UISupervisorStarsFrom;
    public HorizontalLayoutGroup UISupervisorStarsTo;
    public HorizontalLayoutGroup UISupervisorStarsMax;
    public Image Arrow;
    public RectTransform UISupervisorStarUpAttribute_Level;
    public Image Attributes_Image;
    public VerticalLayoutGroup Attributes_VerticalLayoutGroup;
    public VerticalLayoutGroup AttributeGroup;
    public Image SkillArea_Image;
    public VerticalLayoutGroup SkillArea_VerticalLayoutGroup;
    public VerticalLayoutGroup SkillGroup;
    public ButtonPress StarUpBtn_ButtonPress;
    public LayoutElement StarUpBtn_LayoutElement;
    public Image StarUpAble;
    public MyText StarUpText;
    public MyText MaxStar;
    public HorizontalLayoutGroup UISupervisorItemCost;
    public Image BtnMask_Image;
    public LayoutElement BtnMask_LayoutElement;
    /// <summary>
    /// Transform.Find returns null for a path that does not exist, and GetComponent on that null
    /// then throws, so a renamed or moved child breaks Awake at that line.
    /// </summary>
    void Awake()
    {
        // When one path is looked up twice, as with CloseBtn, two components of the same object go
        // into separate fields.
        this.CloseBtn_ButtonPress = this.transform.Find("#BG/CloseBtn").GetComponent<ButtonPress>();
        this.CloseBtn_LayoutElement = this.transform.Find("#BG/CloseBtn").GetComponent<LayoutElement>();
        // The From, To and Max star groups are siblings under #StarArea, together with the Arrow
        // the window toggles.
        this.UISupervisorStarsFrom = this.transform.Find("#BG/#StarArea/UISupervisorStarsFrom#").GetComponent<HorizontalLayoutGroup>();
        this.UISupervisorStarsTo = this.transform.Find("#BG/#StarArea/UISupervisorStarsTo#").GetComponent<HorizontalLayoutGroup>();
        this.UISupervisorStarsMax = this.transform.Find("#BG/#StarArea/UISupervisorStarsMax#").GetComponent<HorizontalLayoutGroup>();
        this.Arrow = this.transform.Find("#BG/#StarArea/Arrow").GetComponent<Image>();
        this.UISupervisorStarUpAttribute_Level = this.transform.Find("#BG/#LevelCap/UISupervisorStarUpAttribute_Level#").GetComponent<RectTransform>();
        this.Attributes_Image = this.transform.Find("#BG/Attributes").GetComponent<Image>();
        this.Attributes_VerticalLayoutGroup = this.transform.Find("#BG/Attributes").GetComponent<VerticalLayoutGroup>();
        // AttributeGroup and SkillGroup are the containers whose child counts decide how many stat
        // and skill rows the window creates.
        this.AttributeGroup = this.transform.Find("#BG/Attributes/AttributeGroup#").GetComponent<VerticalLayoutGroup>();
        this.SkillArea_Image = this.transform.Find("#BG/SkillArea").GetComponent<Image>();
        this.SkillArea_VerticalLayoutGroup = this.transform.Find("#BG/SkillArea").GetComponent<VerticalLayoutGroup>();
        this.SkillGroup = this.transform.Find("#BG/SkillArea/SkillGroup#").GetComponent<VerticalLayoutGroup>();
        this.StarUpBtn_ButtonPress = this.transform.Find("#BG/StarUpBtn").GetComponent<ButtonPress>();
        this.StarUpBtn_LayoutElement = this.transform.Find("#BG/StarUpBtn").GetComponent<LayoutElement>();
        // StarUpAble, StarUpText, MaxStar and the cost group all sit inside the button, which lets
        // the window switch between cost and max-star content on one button.
        this.StarUpAble = this.transform.Find("#BG/StarUpBtn/StarUpAble").GetComponent<Image>();
        this.StarUpText = this.transform.Find("#BG/StarUpBtn/StarUpText").GetComponent<MyText>();
        this.MaxStar = this.transform.Find("#BG/StarUpBtn/MaxStar").GetComponent<MyText>();
        this.UISupervisorItemCost = this.transform.Find("#BG/StarUpBtn/UISupervisorItemCost#").GetComponent<HorizontalLayoutGroup>();
        // BtnMask is the overlay the window shows while the star-up animation plays.
        this.BtnMask_Image = this.transform.Find("#BG/BtnMask").GetComponent<Image>();
        this.BtnMask_LayoutElement = this.transform.Find("#BG/BtnMask").GetComponent<LayoutElement>();
    }
}
