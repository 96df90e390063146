/*
 * Finds twenty controls of an arena season reward view from fixed child paths in Awake and exposes
 * them as public fields for other code to read; nothing here handles input or sets content.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

using System.Runtime.CompilerServices;

public class uiUIArenaSeasonRewardWindow : MonoBehaviour
{
	public Button btn_close;
	public MyText txt_overTime;
	public VerticalLayoutGroup tf_reward;
	public RectTransform myRankItem;
	public Image img_bg;
	public Image img_rank;
	public MyText txt_rank;
	public RectTransform CommonPlayerItem;
	public MyText txt_name;
	public Image img_score;
	public MyText txt_score;
	public Image tranCurPos;
	public MyText txtArenaName_MyText;
	public ContentSizeFitter txtArenaName_ContentSizeFitter;
	public TextSetMaxWidth txtArenaName_TextSetMaxWidth;
	public Image imgStar1;
	public Image imgStar2;
	public Image imgStar3;
	public ButtonPress btnLeft;
	public ButtonPress btnRight;

	/// <summary>
	/// Each path is relative to this transform, so the prefab hierarchy must match these strings.
	/// If a node is missing, Find returns null and the chained GetComponent throws; if only the
	/// component is missing, the field is left null.
	/// </summary>
	private void Awake()
	{
		btn_close = transform.Find("#bg/btn_close").GetComponent<Button>();
		txt_overTime = transform.Find("#bg/#/txt_overTime").GetComponent<MyText>();
		tf_reward = transform.Find("#bg/#/#scroll_rewad/#Viewport/tf_reward").GetComponent<VerticalLayoutGroup>();
		myRankItem = transform.Find("#bg/#/myRankItem").GetComponent<RectTransform>();
		// The rank row's children are nested under img_bg inside myRankItem.
		img_bg = transform.Find("#bg/#/myRankItem/img_bg").GetComponent<Image>();
		img_rank = transform.Find("#bg/#/myRankItem/img_bg/img_rank").GetComponent<Image>();
		txt_rank = transform.Find("#bg/#/myRankItem/img_bg/txt_rank").GetComponent<MyText>();
		CommonPlayerItem = transform.Find("#bg/#/myRankItem/img_bg/CommonPlayerItem#").GetComponent<RectTransform>();
		txt_name = transform.Find("#bg/#/myRankItem/img_bg/txt_name").GetComponent<MyText>();
		img_score = transform.Find("#bg/#/myRankItem/img_bg/#txt/img_score").GetComponent<Image>();
		txt_score = transform.Find("#bg/#/myRankItem/img_bg/#txt/txt_score").GetComponent<MyText>();
		tranCurPos = transform.Find("#bg/#arenaBg/tranCurPos").GetComponent<Image>();
		// The txtArenaName node is read three times, once for each component type.
		txtArenaName_MyText = transform.Find("#bg/#arenaBg/txtArenaName").GetComponent<MyText>();
		txtArenaName_ContentSizeFitter = transform.Find("#bg/#arenaBg/txtArenaName").GetComponent<ContentSizeFitter>();
		txtArenaName_TextSetMaxWidth = transform.Find("#bg/#arenaBg/txtArenaName").GetComponent<TextSetMaxWidth>();
		// The star images are children of the arena name text, so they move with it.
		imgStar1 = transform.Find("#bg/#arenaBg/txtArenaName/imgStar1").GetComponent<Image>();
		imgStar2 = transform.Find("#bg/#arenaBg/txtArenaName/imgStar2").GetComponent<Image>();
		imgStar3 = transform.Find("#bg/#arenaBg/txtArenaName/imgStar3").GetComponent<Image>();
		// The left and right buttons are ButtonPress components, while btn_close is a plain
		// UnityEngine.UI Button.
		btnLeft = transform.Find("#bg/btnLeft").GetComponent<ButtonPress>();
		btnRight = transform.Find("#bg/btnRight").GetComponent<ButtonPress>();
	}

}
