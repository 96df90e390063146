/*
 * Caches the parts of the level-up detail window. Awake looks up each fixed child path under this
 * transform and stores that child's component in a public field, so other code can use the fields
 * instead of searching the hierarchy. The paths must match the prefab's hierarchy. If a path is
 * missing, Find returns null and the GetComponent call on it throws, stopping the lookups that
 * come after it. Bg, CurLevel and NextLevel each supply two components taken from the same object.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class uiUIBlueprintLevelUpDetailWindow : MonoBehaviour
{
	public UnityEngine.UI.Image Bg_Image;
	public UnityEngine.UI.VerticalLayoutGroup Bg_VerticalLayoutGroup;
	public ButtonPress CloseBtn;
	public UnityEngine.RectTransform Center;
	public MyText CurLevel_MyText;
	public UnityEngine.UI.ContentSizeFitter CurLevel_ContentSizeFitter;
	public MyText NextLevel_MyText;
	public UnityEngine.UI.ContentSizeFitter NextLevel_ContentSizeFitter;
	public UnityEngine.UI.Image Arrow;
	public UnityEngine.RectTransform Bottom;
	public UnityEngine.RectTransform NeedStone;
	public UnityEngine.UI.Image Icon;
	public MyText Count;
	public UnityEngine.UI.Slider ExpProgress;
	public MyText ExpValue;
	public ButtonPress PromotionBtn;
	public MyText PromotionBtnDesc;
	/// <summary>
	/// The fields are only filled once Unity has called Awake on this component.
	/// </summary>
	void Awake()
	{
		Bg_Image = ((Component)transform.Find("Bg")).GetComponent<UnityEngine.UI.Image>();
		Bg_VerticalLayoutGroup = ((Component)transform.Find("Bg")).GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		CloseBtn = ((Component)transform.Find("Bg/#TitleNode/CloseBtn")).GetComponent<ButtonPress>();
		Center = ((Component)transform.Find("Bg/Center")).GetComponent<UnityEngine.RectTransform>();
		CurLevel_MyText = ((Component)transform.Find("Bg/Center/#Bg/CurLevel")).GetComponent<MyText>();
		CurLevel_ContentSizeFitter = ((Component)transform.Find("Bg/Center/#Bg/CurLevel")).GetComponent<UnityEngine.UI.ContentSizeFitter>();
		NextLevel_MyText = ((Component)transform.Find("Bg/Center/#Bg/NextLevel")).GetComponent<MyText>();
		NextLevel_ContentSizeFitter = ((Component)transform.Find("Bg/Center/#Bg/NextLevel")).GetComponent<UnityEngine.UI.ContentSizeFitter>();
		Arrow = ((Component)transform.Find("Bg/Center/#Bg/Arrow")).GetComponent<UnityEngine.UI.Image>();
		Bottom = ((Component)transform.Find("Bg/Bottom")).GetComponent<UnityEngine.RectTransform>();
		NeedStone = ((Component)transform.Find("Bg/Bottom/NeedStone")).GetComponent<UnityEngine.RectTransform>();
		Icon = ((Component)transform.Find("Bg/Bottom/NeedStone/Icon")).GetComponent<UnityEngine.UI.Image>();
		Count = ((Component)transform.Find("Bg/Bottom/NeedStone/Count")).GetComponent<MyText>();
		// ExpProgress is a Slider, and ExpValue is its child label.
		ExpProgress = ((Component)transform.Find("Bg/Bottom/ExpProgress")).GetComponent<UnityEngine.UI.Slider>();
		ExpValue = ((Component)transform.Find("Bg/Bottom/ExpProgress/ExpValue")).GetComponent<MyText>();
		PromotionBtn = ((Component)transform.Find("Bg/Bottom/PromotionBtn")).GetComponent<ButtonPress>();
		PromotionBtnDesc = ((Component)transform.Find("Bg/Bottom/PromotionBtn/PromotionBtnDesc")).GetComponent<MyText>();
	}
}
