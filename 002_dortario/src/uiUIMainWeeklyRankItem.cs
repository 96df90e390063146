/*
 * Binds the weekly-rank icon's view: Awake finds each child by its path under this object and
 * caches the component in a public field for UIMainWeeklyRankItem. A renamed or moved child makes
 * Find return null, and the GetComponent call then throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainWeeklyRankItem : MonoBehaviour
{
	public ButtonPress BtnEnter;
	/// <summary>
	/// The red dot is toggled only through SetActive by its owner.
	/// </summary>
	public ButtonPress Reddot;
	public RectTransform rankNode;
	public MyText txtRank;
	public Image imgGetRewardBubble;
	public MyText getRewardTxt;
	public ButtonPress btnGetRewardBubble;
	public Image ScoreAddNode_Image;
	public CanvasGroup ScoreAddNode_CanvasGroup;
	public MyText txtAddCount;
	public Image imgCountDownBg;
	public MyText txtCountDown;
	
	void Awake()
	{
		BtnEnter = transform.Find("BtnEnter").GetComponent<ButtonPress>();
		Reddot = transform.Find("BtnEnter/Reddot").GetComponent<ButtonPress>();
		rankNode = transform.Find("BtnEnter/rankNode").GetComponent<RectTransform>();
		txtRank = transform.Find("BtnEnter/rankNode/#/txtRank").GetComponent<MyText>();
		imgGetRewardBubble = transform.Find("imgGetRewardBubble").GetComponent<Image>();
		getRewardTxt = transform.Find("imgGetRewardBubble/getRewardTxt").GetComponent<MyText>();
		btnGetRewardBubble = transform.Find("imgGetRewardBubble/btnGetRewardBubble").GetComponent<ButtonPress>();
		// Both fields come from the same ScoreAddNode object; the CanvasGroup drives the fade and
		// its transform drives the movement.
		ScoreAddNode_Image = transform.Find("ScoreAddNode").GetComponent<Image>();
		ScoreAddNode_CanvasGroup = transform.Find("ScoreAddNode").GetComponent<CanvasGroup>();
		txtAddCount = transform.Find("ScoreAddNode/txtAddCount").GetComponent<MyText>();
		imgCountDownBg = transform.Find("imgCountDownBg").GetComponent<Image>();
		txtCountDown = transform.Find("imgCountDownBg/txtCountDown").GetComponent<MyText>();
	}
}
