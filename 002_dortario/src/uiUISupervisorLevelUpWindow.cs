/*
 * Caches references to the widgets of the supervisor level-up window. Awake looks up each child by
 * a fixed path relative to this transform, mostly under "#BG" and "#BG/QualityBG", and stores the
 * component that matches the field's type. Other code can use these fields only after Awake has
 * run. Several fields read different components from one node; for example, QualityBG supplies an
 * Image, a UIGradient and a Mask, so all three belong to the same object. Any value set on these
 * public fields in the Inspector is replaced in Awake.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using dortario.game;

/// <summary>
/// 此文件由工具自动生成，可被覆盖，修改需谨慎
/// </summary>
public class uiUISupervisorLevelUpWindow : MonoBehaviour
{
    /// <summary>关闭</summary>
    public ButtonPress CloseBtn;
    /// <summary>主管名字</summary>
    public MyText SupervisorName;
    /// <summary>质量背景结构#</summary>
    public Image QualityBG_Image;
    /// <summary>
    /// Gradient component on the same QualityBG node as QualityBG_Image.
    /// </summary>
    public UIGradient QualityBG_UIGradient;
    /// <summary>
    /// Mask on the QualityBG node, which is the parent of the attribute, skill, level-up animation,
    /// star and piece-cost widgets.
    /// </summary>
    public Mask QualityBG_Mask;
    /// <summary>属性标题背景框</summary>
    public Image AttributeTitleBG;
    /// <summary>属性</summary>
    public MyText AttributeTitleText;
    /// <summary>工作效率:</summary>
    public MyText AttributeLineText;
    /// <summary>分割线（100%）</summary>
    public Image AttributeLine1;
    /// <summary>分割线（100%）</summary>
    public Image AttributeLine2;
    /// <summary>稀有催化:</summary>
    public MyText AttributeLineText2;
    /// <summary>分割线（100%）</summary>
    public Image AttributeLine12;
    /// <summary>分割线（100%）</summary>
    public Image AttributeLine22;
    /// <summary>
    /// Container found at "AttributeGroup#" inside the first attribute block, kept as a plain
    /// RectTransform.
    /// </summary>
    public RectTransform AttributeGroup;
    /// <summary>属性标题背景框（副）</summary>
    public Image AttributeTitleBG2;
    /// <summary>属性</summary>
    public MyText AttributeTitleText2;
    /// <summary>
    /// Vertical layout inside the second attribute block, a sibling of AttributeTipsBtn.
    /// </summary>
    public VerticalLayoutGroup RareStatsGroup;
    /// <summary>主管职责说明(左上圆按钮)</summary>
    public ButtonPress AttributeTipsBtn;
    /// <summary>标题背景框</summary>
    public Image SkillTitleBG;
    /// <summary>能力</summary>
    public MyText SkillTitleText;
    /// <summary>
    /// Horizontal layout found at "SkillGroup#" under the "#Skill" block.
    /// </summary>
    public HorizontalLayoutGroup SkillGroup;
    /// <summary>
    /// Spine graphic whose child "Character" supplies both Character_Image and
    /// Character_BoneFollowerGraphic.
    /// </summary>
    public SkeletonGraphic LevelUpAnim;
    public Image Character_Image;
    /// <summary>
    /// Follower component on the Character node, which sits under LevelUpAnim in the hierarchy.
    /// </summary>
    public BoneFollowerGraphic Character_BoneFollowerGraphic;
    /// <summary>职业</summary>
    public ButtonPress Job;
    /// <summary>Lv.1</summary>
    public MyText Level;
    /// <summary>
    /// These three fields read different layout components from the same UISupervisorStars node
    /// under "#StarGroup".
    /// </summary>
    public HorizontalLayoutGroup UISupervisorStars_HorizontalLayoutGroup;
    public ContentSizeFitter UISupervisorStars_ContentSizeFitter;
    public LayoutElement UISupervisorStars_LayoutElement;
    /// <summary>升星按钮</summary>
    public ButtonPress StarUpBtn_ButtonPress;
    /// <summary>
    /// Layout element on the StarUpBtn node, the same node as StarUpBtn_ButtonPress.
    /// </summary>
    public LayoutElement StarUpBtn_LayoutElement;
    /// <summary>升星可按钮</summary>
    public Image StarUpAble;
    /// <summary>箭头</summary>
    public Image Image;
    /// <summary>红点</summary>
    public Image StarUpRedDot;
    /// <summary>主管碎片图标背景框</summary>
    public Image PieceIconBg;
    /// <summary>主管碎片图标</summary>
    public Image PieceHead;
    /// <summary>0/10</summary>
    public MyText PieceNum;
    /// <summary>属性解释</summary>
    public RectTransform AttributeTips;
    /// <summary>关闭(X型按钮)</summary>
    public ButtonPress AttributeTipsCloseBtn;
    /// <summary>职业说明</summary>
    public RectTransform JobTips;
    /// <summary>
    /// Text found under the "#Bg" child of the JobTips panel.
    /// </summary>
    public MyText JobTipsText;
    /// <summary>关闭(X型按钮)</summary>
    public ButtonPress JobTipsCloseBtn;
    /// <summary>升级消耗</summary>
    public Image CostGroup_Image;
    /// <summary>
    /// Layout group and size fitter on the same "CostGroup#" node as CostGroup_Image, directly
    /// under "#BG" rather than under QualityBG.
    /// </summary>
    public HorizontalLayoutGroup CostGroup_HorizontalLayoutGroup;
    public ContentSizeFitter CostGroup_ContentSizeFitter;
    /// <summary>升级按钮</summary>
    public ButtonPress LevelUpBtn;
    /// <summary>升级可按钮</summary>
    public Image LevelUpAble;
    /// <summary>随从进行升级操作</summary>
    public MyText LevelUpText;
    /// <summary>红点</summary>
    public Image LevelUpRedDot;
    /// <summary>MaxLevel</summary>
    public MyText MaxLevel;
    /// <summary>升</summary>
    public ButtonPress LevelUpToStarUpBtn;
    /// <summary>升</summary>
    public Image LevelUpToStarUpRedDot;
    /// <summary>升</summary>
    public ButtonPress GoToShopBtn;
    /// <summary>
    /// Tips container at "UISupervisorSkillTips#" directly under "#BG".
    /// </summary>
    public RectTransform UISupervisorSkillTips;

    /// <summary>
    /// Each lookup calls Transform.Find with a path relative to this object and then GetComponent.
    /// Find returns null when a path is missing, so renaming or moving a node in the prefab makes
    /// the next GetComponent call throw, which stops Awake at that line and leaves the later fields
    /// unset.
    /// </summary>
    private void Awake()
    {
        CloseBtn = transform.Find("#BG/CloseBtn").GetComponent<ButtonPress>();
        SupervisorName = transform.Find("#BG/#TitleBG/SupervisorName").GetComponent<MyText>();
        QualityBG_Image = transform.Find("#BG/QualityBG").GetComponent<Image>();
        QualityBG_UIGradient = transform.Find("#BG/QualityBG").GetComponent<UIGradient>();
        QualityBG_Mask = transform.Find("#BG/QualityBG").GetComponent<Mask>();
        AttributeTitleBG = transform.Find("#BG/QualityBG/#Attribute/#Title/AttributeTitleBG").GetComponent<Image>();
        AttributeTitleText = transform.Find("#BG/QualityBG/#Attribute/#Title/AttributeTitleText").GetComponent<MyText>();
        AttributeLineText = transform.Find("#BG/QualityBG/#Attribute/AttributeLineText").GetComponent<MyText>();
        AttributeLine1 = transform.Find("#BG/QualityBG/#Attribute/AttributeLineText/AttributeLine1").GetComponent<Image>();
        AttributeLine2 = transform.Find("#BG/QualityBG/#Attribute/AttributeLineText/AttributeLine2").GetComponent<Image>();
        AttributeLineText2 = transform.Find("#BG/QualityBG/#Attribute/AttributeLineText2").GetComponent<MyText>();
        AttributeLine12 = transform.Find("#BG/QualityBG/#Attribute/AttributeLineText2/AttributeLine12").GetComponent<Image>();
        AttributeLine22 = transform.Find("#BG/QualityBG/#Attribute/AttributeLineText2/AttributeLine22").GetComponent<Image>();
        AttributeGroup = transform.Find("#BG/QualityBG/#Attribute/AttributeGroup#").GetComponent<RectTransform>();
        AttributeTitleBG2 = transform.Find("#BG/QualityBG/#Attribute2/#Title/AttributeTitleBG2").GetComponent<Image>();
        AttributeTitleText2 = transform.Find("#BG/QualityBG/#Attribute2/#Title/AttributeTitleText2").GetComponent<MyText>();
        RareStatsGroup = transform.Find("#BG/QualityBG/#Attribute2/RareStatsGroup#").GetComponent<VerticalLayoutGroup>();
        AttributeTipsBtn = transform.Find("#BG/QualityBG/#Attribute2/AttributeTipsBtn").GetComponent<ButtonPress>();
        SkillTitleBG = transform.Find("#BG/QualityBG/#Skill/#Title/SkillTitleBG").GetComponent<Image>();
        SkillTitleText = transform.Find("#BG/QualityBG/#Skill/#Title/SkillTitleText").GetComponent<MyText>();
        SkillGroup = transform.Find("#BG/QualityBG/#Skill/SkillGroup#").GetComponent<HorizontalLayoutGroup>();
        LevelUpAnim = transform.Find("#BG/QualityBG/LevelUpAnim").GetComponent<SkeletonGraphic>();
        Character_Image = transform.Find("#BG/QualityBG/LevelUpAnim/Character").GetComponent<Image>();
        Character_BoneFollowerGraphic = transform.Find("#BG/QualityBG/LevelUpAnim/Character").GetComponent<BoneFollowerGraphic>();
        // This path passes through a child named only "#" inside QualityBG.
        Job = transform.Find("#BG/QualityBG/#/Job").GetComponent<ButtonPress>();
        Level = transform.Find("#BG/QualityBG/#StarAndLevel/Level").GetComponent<MyText>();
        UISupervisorStars_HorizontalLayoutGroup = transform.Find("#BG/QualityBG/#StarAndLevel/#StarGroup/UISupervisorStars").GetComponent<HorizontalLayoutGroup>();
        UISupervisorStars_ContentSizeFitter = transform.Find("#BG/QualityBG/#StarAndLevel/#StarGroup/UISupervisorStars").GetComponent<ContentSizeFitter>();
        UISupervisorStars_LayoutElement = transform.Find("#BG/QualityBG/#StarAndLevel/#StarGroup/UISupervisorStars").GetComponent<LayoutElement>();
        StarUpBtn_ButtonPress = transform.Find("#BG/QualityBG/#StarAndLevel/#StarGroup/StarUpBtn").GetComponent<ButtonPress>();
        StarUpBtn_LayoutElement = transform.Find("#BG/QualityBG/#StarAndLevel/#StarGroup/StarUpBtn").GetComponent<LayoutElement>();
        StarUpAble = transform.Find("#BG/QualityBG/#StarAndLevel/#StarGroup/StarUpBtn/StarUpAble").GetComponent<Image>();
        // The field named Image is the arrow nested inside StarUpAble, under the StarUpBtn node.
        Image = transform.Find("#BG/QualityBG/#StarAndLevel/#StarGroup/StarUpBtn/StarUpAble/Image").GetComponent<Image>();
        StarUpRedDot = transform.Find("#BG/QualityBG/#StarAndLevel/#StarGroup/StarUpBtn/StarUpRedDot").GetComponent<Image>();
        PieceIconBg = transform.Find("#BG/QualityBG/#StarAndLevel/#CostGroup/PieceIconBg").GetComponent<Image>();
        // PieceHead sits under the "#PieceHeadMask" child of PieceIconBg.
        PieceHead = transform.Find("#BG/QualityBG/#StarAndLevel/#CostGroup/PieceIconBg/#PieceHeadMask/PieceHead").GetComponent<Image>();
        PieceNum = transform.Find("#BG/QualityBG/#StarAndLevel/#CostGroup/PieceNum").GetComponent<MyText>();
        // AttributeTips and JobTips sit directly under "#BG", outside QualityBG, and each holds
        // its own close button as a child.
        AttributeTips = transform.Find("#BG/AttributeTips").GetComponent<RectTransform>();
        AttributeTipsCloseBtn = transform.Find("#BG/AttributeTips/AttributeTipsCloseBtn").GetComponent<ButtonPress>();
        JobTips = transform.Find("#BG/JobTips").GetComponent<RectTransform>();
        JobTipsText = transform.Find("#BG/JobTips/#Bg/JobTipsText").GetComponent<MyText>();
        JobTipsCloseBtn = transform.Find("#BG/JobTips/JobTipsCloseBtn").GetComponent<ButtonPress>();
        CostGroup_Image = transform.Find("#BG/CostGroup#").GetComponent<Image>();
        CostGroup_HorizontalLayoutGroup = transform.Find("#BG/CostGroup#").GetComponent<HorizontalLayoutGroup>();
        CostGroup_ContentSizeFitter = transform.Find("#BG/CostGroup#").GetComponent<ContentSizeFitter>();
        // The level-up button's children supply LevelUpAble, LevelUpText and LevelUpRedDot.
        LevelUpBtn = transform.Find("#BG/LevelUpBtn").GetComponent<ButtonPress>();
        LevelUpAble = transform.Find("#BG/LevelUpBtn/LevelUpAble").GetComponent<Image>();
        LevelUpText = transform.Find("#BG/LevelUpBtn/LevelUpText").GetComponent<MyText>();
        LevelUpRedDot = transform.Find("#BG/LevelUpBtn/LevelUpRedDot").GetComponent<Image>();
        MaxLevel = transform.Find("#BG/MaxLevel").GetComponent<MyText>();
        LevelUpToStarUpBtn = transform.Find("#BG/LevelUpToStarUpBtn").GetComponent<ButtonPress>();
        LevelUpToStarUpRedDot = transform.Find("#BG/LevelUpToStarUpBtn/LevelUpToStarUpRedDot").GetComponent<Image>();
        GoToShopBtn = transform.Find("#BG/GoToShopBtn").GetComponent<ButtonPress>();
        UISupervisorSkillTips = transform.Find("#BG/UISupervisorSkillTips#").GetComponent<RectTransform>();
    }
}
