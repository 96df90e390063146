/*
 * Holds references to the parts of the rank reward window, filled by child path in Unity's Awake:
 * the countdown text, the reward list, the self-rank panel with its rank icon, name, score and
 * player widget host, and the close button. Each path must match the prefab hierarchy, since a
 * missing child makes GetComponent throw.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
public class uiUIActTerrRankRewardWindow : MonoBehaviour
{
	public Image imgBg;
	public MyText txtCountDown;
	/// <summary>
	/// Declared as a ScrollRect; the window takes the circular scroll view component from this same
	/// object.
	/// </summary>
	public ScrollRect cirRewardList;
	public VerticalLayoutGroup tranRewardList;
	public RectTransform tranSelfRank;
	public Image imgItemBg;
	public Image imgRankIcon;
	public MyText txtRank;
	public RectTransform CommonPlayerItem;
	public MyText txtPlayerName;
	public Image imgScoreIcon;
	public MyText txtScore;
	public ButtonPress btnClose;

	#region 脚本工具生成的代码
	private void Awake()
	{
		imgBg = transform.Find("imgBg").GetComponent<Image>();
		txtCountDown = transform.Find("imgBg/txtCountDown").GetComponent<MyText>();
		cirRewardList = transform.Find("imgBg/cirRewardList").GetComponent<ScrollRect>();
		tranRewardList = transform.Find("imgBg/cirRewardList/#Viewport/tranRewardList").GetComponent<VerticalLayoutGroup>();
		tranSelfRank = transform.Find("imgBg/tranSelfRank").GetComponent<RectTransform>();
		imgItemBg = transform.Find("imgBg/tranSelfRank/imgItemBg").GetComponent<Image>();
		imgRankIcon = transform.Find("imgBg/tranSelfRank/imgItemBg/imgRankIcon").GetComponent<Image>();
		txtRank = transform.Find("imgBg/tranSelfRank/imgItemBg/txtRank").GetComponent<MyText>();
		CommonPlayerItem = transform.Find("imgBg/tranSelfRank/imgItemBg/CommonPlayerItem#").GetComponent<RectTransform>();
		txtPlayerName = transform.Find("imgBg/tranSelfRank/imgItemBg/txtPlayerName").GetComponent<MyText>();
		imgScoreIcon = transform.Find("imgBg/tranSelfRank/imgItemBg/#txt/imgScoreIcon").GetComponent<Image>();
		txtScore = transform.Find("imgBg/tranSelfRank/imgItemBg/#txt/txtScore").GetComponent<MyText>();
		btnClose = transform.Find("imgBg/btnClose").GetComponent<ButtonPress>();
	}
	#endregion
}
