/*
 * Binds the detail window's prefab parts to public fields when Unity runs Awake. Each child is
 * looked up by a path relative to this object's transform, and the wanted component is cached so
 * UISupervisorCharacterDetailsWindow can use it. Every path must match the prefab hierarchy.
 * Transform.Find returns null for a missing path, and the GetComponent call after it then throws a
 * NullReferenceException.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorCharacterDetailsWindow : MonoBehaviour
{
	/// <summary>
	/// Public fields filled by Awake; they stay null until Awake has run.
	/// </summary>
	public ButtonPress CloseBtn;
	public MyText SupervisorName;
	public Image QualityBG_Image;
	public UIGradient QualityBG_UIGradient;
	public Mask QualityBG_Mask;
	public Image AttributeTitleBG;
	public MyText AttributeTitleText;
	public MyText AttributeLineText;
	public Image AttributeLine1;
	public Image AttributeLine2;
	public MyText AttributeLineText2;
	public Image AttributeLine12;
	public Image AttributeLine22;
	public RectTransform AttributeGroup;
	public Image AttributeTitleBG2;
	public MyText AttributeTitleText2;
	public VerticalLayoutGroup RareStatsGroup;
	public ButtonPress AttributeTipsBtn;
	public Image SkillTitleBG;
	public MyText SkillTitleText;
	public HorizontalLayoutGroup SkillGroup;
	public Image Character;
	public ButtonPress Job;
	public MyText Level;
	public HorizontalLayoutGroup UISupervisorStars_HorizontalLayoutGroup;
	public ContentSizeFitter UISupervisorStars_ContentSizeFitter;
	public LayoutElement UISupervisorStars_LayoutElement;
	public Image PieceIconBg;
	public Image PieceHead;
	public MyText PieceNum;
	public RectTransform AttributeTips;
	public ButtonPress AttributeTipsCloseBtn;
	public RectTransform UISupervisorSkillTips;
	public RectTransform JobTips;
	public MyText JobTipsText;
	public ButtonPress JobTipsCloseBtn;

    private void Awake()
    {
		var tempCloseBtn = base.transform.Find("#BG/CloseBtn");
		CloseBtn = tempCloseBtn.GetComponent<ButtonPress>();

		var tempSupervisorName = base.transform.Find("#BG/#TitleBG/SupervisorName");
		SupervisorName = tempSupervisorName.GetComponent<MyText>();

		// One node supplies three components: the Image, the gradient the window recolours per
		// quality, and the Mask.
		var tempQualityBG = base.transform.Find("#BG/QualityBG");
		QualityBG_Image = tempQualityBG.GetComponent<Image>();
		QualityBG_UIGradient = tempQualityBG.GetComponent<UIGradient>();
		QualityBG_Mask = tempQualityBG.GetComponent<Mask>();

		var tempAttributeTitleBG = base.transform.Find("#BG/QualityBG/#Attribute/#Title/AttributeTitleBG");
		AttributeTitleBG = tempAttributeTitleBG.GetComponent<Image>();

		var tempAttributeTitleText = base.transform.Find("#BG/QualityBG/#Attribute/#Title/AttributeTitleText");
		AttributeTitleText = tempAttributeTitleText.GetComponent<MyText>();

		var tempAttributeLineText = base.transform.Find("#BG/QualityBG/#Attribute/AttributeLineText");
		AttributeLineText = tempAttributeLineText.GetComponent<MyText>();

		// The two line images for each line text sit under that text's node, so they move with it.
		var tempAttributeLine1 = base.transform.Find("#BG/QualityBG/#Attribute/AttributeLineText/AttributeLine1");
		AttributeLine1 = tempAttributeLine1.GetComponent<Image>();

		var tempAttributeLine2 = base.transform.Find("#BG/QualityBG/#Attribute/AttributeLineText/AttributeLine2");
		AttributeLine2 = tempAttributeLine2.GetComponent<Image>();

		var tempAttributeLineText2 = base.transform.Find("#BG/QualityBG/#Attribute/AttributeLineText2");
		AttributeLineText2 = tempAttributeLineText2.GetComponent<MyText>();

		var tempAttributeLine12 = base.transform.Find("#BG/QualityBG/#Attribute/AttributeLineText2/AttributeLine12");
		AttributeLine12 = tempAttributeLine12.GetComponent<Image>();

		var tempAttributeLine22 = base.transform.Find("#BG/QualityBG/#Attribute/AttributeLineText2/AttributeLine22");
		AttributeLine22 = tempAttributeLine22.GetComponent<Image>();

		// The window wraps each child of this group in an attribute helper, so the prefab's child
		// count sets how many helpers exist.
		var tempAttributeGroup = base.transform.Find("#BG/QualityBG/#Attribute/AttributeGroup#");
		AttributeGroup = tempAttributeGroup.GetComponent<RectTransform>();

		var tempAttributeTitleBG2 = base.transform.Find("#BG/QualityBG/#Attribute2/#Title/AttributeTitleBG2");
		AttributeTitleBG2 = tempAttributeTitleBG2.GetComponent<Image>();

		var tempAttributeTitleText2 = base.transform.Find("#BG/QualityBG/#Attribute2/#Title/AttributeTitleText2");
		AttributeTitleText2 = tempAttributeTitleText2.GetComponent<MyText>();

		// Children of this group become the rare-bonus slots, filled from the first one.
		var tempRareStatsGroup = base.transform.Find("#BG/QualityBG/#Attribute2/RareStatsGroup#");
		RareStatsGroup = tempRareStatsGroup.GetComponent<VerticalLayoutGroup>();

		var tempAttributeTipsBtn = base.transform.Find("#BG/QualityBG/#Attribute2/AttributeTipsBtn");
		AttributeTipsBtn = tempAttributeTipsBtn.GetComponent<ButtonPress>();

		var tempSkillTitleBG = base.transform.Find("#BG/QualityBG/#Skill/#Title/SkillTitleBG");
		SkillTitleBG = tempSkillTitleBG.GetComponent<Image>();

		var tempSkillTitleText = base.transform.Find("#BG/QualityBG/#Skill/#Title/SkillTitleText");
		SkillTitleText = tempSkillTitleText.GetComponent<MyText>();

		// Children of this group become the skill slots, one per configured skill.
		var tempSkillGroup = base.transform.Find("#BG/QualityBG/#Skill/SkillGroup#");
		SkillGroup = tempSkillGroup.GetComponent<HorizontalLayoutGroup>();

		var tempCharacter = base.transform.Find("#BG/QualityBG/Character");
		Character = tempCharacter.GetComponent<Image>();

		// The job icon is a button; the window reads the Image on this same object to set the
		// icon.
		var tempJob = base.transform.Find("#BG/QualityBG/#/Job");
		Job = tempJob.GetComponent<ButtonPress>();

		Level = base.transform.Find("#BG/QualityBG/#StarAndLevel/Level").GetComponent<MyText>();

		// Three layout components are cached from the star group node; the window passes its
		// GameObject to UISupervisorStars.
		var tempUISupervisorStars = base.transform.Find("#BG/QualityBG/#StarAndLevel/#StarGroup/UISupervisorStars");
		UISupervisorStars_HorizontalLayoutGroup = tempUISupervisorStars.GetComponent<HorizontalLayoutGroup>();
		UISupervisorStars_ContentSizeFitter = tempUISupervisorStars.GetComponent<ContentSizeFitter>();
		UISupervisorStars_LayoutElement = tempUISupervisorStars.GetComponent<LayoutElement>();

		var tempPieceIconBg = base.transform.Find("#BG/QualityBG/#StarAndLevel/#CostGroup/PieceIconBg");
		PieceIconBg = tempPieceIconBg.GetComponent<Image>();

		var tempPieceHead = base.transform.Find("#BG/QualityBG/#StarAndLevel/#CostGroup/PieceIconBg/#PieceHeadMask/PieceHead");
		PieceHead = tempPieceHead.GetComponent<Image>();

		var tempPieceNum = base.transform.Find("#BG/QualityBG/#StarAndLevel/#CostGroup/PieceNum");
		PieceNum = tempPieceNum.GetComponent<MyText>();

		// Both tip panels sit directly under #BG, separate from the card, and the window toggles
		// them with SetActive.
		var tempAttributeTips = base.transform.Find("#BG/AttributeTips");
		AttributeTips = tempAttributeTips.GetComponent<RectTransform>();

		var tempAttributeTipsCloseBtn = base.transform.Find("#BG/AttributeTips/AttributeTipsCloseBtn");
		AttributeTipsCloseBtn = tempAttributeTipsCloseBtn.GetComponent<ButtonPress>();

		// Only the RectTransform is kept; the window wraps its GameObject in
		// UISupervisorSkillTips.
		UISupervisorSkillTips = base.transform.Find("#BG/UISupervisorSkillTips#").GetComponent<RectTransform>();

		var tempJobTips = base.transform.Find("#BG/JobTips");
		JobTips = tempJobTips.GetComponent<RectTransform>();

		var tempJobTipsText = base.transform.Find("#BG/JobTips/#Bg/JobTipsText");
		JobTipsText = tempJobTipsText.GetComponent<MyText>();

		var tempJobTipsCloseBtn = base.transform.Find("#BG/JobTips/JobTipsCloseBtn");
		JobTipsCloseBtn = tempJobTipsCloseBtn.GetComponent<ButtonPress>();

    }
}
