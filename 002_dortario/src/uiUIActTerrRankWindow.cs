/*
 * Holds references to the rank window's widgets for UIActTerrRankWindow, which reads them through
 * its ui field. Awake looks up each widget by a fixed hierarchy path under this object. A child
 * missing from its path makes the chained GetComponent call throw during Awake. The public fields
 * can also be set in the inspector, but Awake overwrites them.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActTerrRankWindow : MonoBehaviour {
	public Image imgTop3ListBg;
	public ButtonPress btnRankReward;
	public ScrollRect cirRankItemList;
	public VerticalLayoutGroup tranRankItemList;
	public RectTransform tranSelfRank;
	public Image imgItemBg;
	public Image imgRankIcon;
	public MyText txtRank;
	public RectTransform CommonPlayerItem;
	public MyText txtPlayerName;
	public Image imgScoreIcon;
	public MyText txtScore;
	public ButtonPress btnRewardBox;
	public GameObject uiUIDoorsillRankItem;

	void Awake() {
		imgTop3ListBg = transform.Find("#bg/imgTop3ListBg").GetComponent<Image>();
		btnRankReward = transform.Find("#bg/btnRankReward").GetComponent<ButtonPress>();
		cirRankItemList = transform.Find("#bg/#listBg/cirRankItemList").GetComponent<ScrollRect>();
		// The layout group sits under the scroll view's viewport, inside the same hierarchy as
		// cirRankItemList.
		tranRankItemList = transform.Find("#bg/#listBg/cirRankItemList/#Viewport/tranRankItemList").GetComponent<VerticalLayoutGroup>();
		tranSelfRank = transform.Find("#bg/#listBg/tranSelfRank").GetComponent<RectTransform>();
		imgItemBg = transform.Find("#bg/#listBg/tranSelfRank/imgItemBg").GetComponent<Image>();
		imgRankIcon = transform.Find("#bg/#listBg/tranSelfRank/imgItemBg/imgRankIcon").GetComponent<Image>();
		txtRank = transform.Find("#bg/#listBg/tranSelfRank/imgItemBg/txtRank").GetComponent<MyText>();
		CommonPlayerItem = transform.Find("#bg/#listBg/tranSelfRank/imgItemBg/CommonPlayerItem#").GetComponent<RectTransform>();
		txtPlayerName = transform.Find("#bg/#listBg/tranSelfRank/imgItemBg/txtPlayerName").GetComponent<MyText>();
		imgScoreIcon = transform.Find("#bg/#listBg/tranSelfRank/imgItemBg/#txt/imgScoreIcon").GetComponent<Image>();
		txtScore = transform.Find("#bg/#listBg/tranSelfRank/imgItemBg/#txt/txtScore").GetComponent<MyText>();
		btnRewardBox = transform.Find("#bg/#listBg/tranSelfRank/imgItemBg/#rewardBox/btnRewardBox").GetComponent<ButtonPress>();
		// Stored as a GameObject rather than a component, because the window passes it to
		// UIDoorsillRankItem.Awake.
		uiUIDoorsillRankItem = transform.Find("#bg/ui#UIDoorsillRankItem").gameObject;
	}
}
