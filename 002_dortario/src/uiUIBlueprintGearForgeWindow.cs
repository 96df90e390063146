/*
 * Binds the forge window's texts, icon, affix container, buttons and recommend badge by child path
 * in Awake. Content is the parent that the created affix rows go into. Recommend sits under
 * DressBtn, so hiding the dress button also hides the badge.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
public class uiUIBlueprintGearForgeWindow : MonoBehaviour
{
	public RectTransform lightAnim;
	public MyText GearName;
	public MyText QualityName;
	public Image GearIcon;
	public MyText Level;
	public MyText txtAddExp;
	public VerticalLayoutGroup Content;
	public MyText TxtIsHigherDressed;
	public ButtonPress ConfirmBtn;
	public ButtonPress DressBtn;
	public HorizontalLayoutGroup Recommend;

	private void Awake()
	{
		lightAnim = transform.Find("lightAnim").GetComponent<RectTransform>();
		GearName = transform.Find("GearName").GetComponent<MyText>();
		QualityName = transform.Find("QualityName").GetComponent<MyText>();
		GearIcon = transform.Find("GearIcon").GetComponent<Image>();
		Level = transform.Find("Level").GetComponent<MyText>();
		txtAddExp = transform.Find("#exp/txtAddExp").GetComponent<MyText>();
		Content = transform.Find("#AffixList/#/Content").GetComponent<VerticalLayoutGroup>();
		TxtIsHigherDressed = transform.Find("TxtIsHigherDressed").GetComponent<MyText>();
		ConfirmBtn = transform.Find("#/ConfirmBtn").GetComponent<ButtonPress>();
		DressBtn = transform.Find("#/DressBtn").GetComponent<ButtonPress>();
		Recommend = transform.Find("#/DressBtn/Recommend").GetComponent<HorizontalLayoutGroup>();
	}
}
