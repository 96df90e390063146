/*
 * Holds the floating doorsill row's widgets, resolving each one by a fixed path under
 * imgRankItemBg in Awake. UIDoorsillRankItem uses them to fill in the rank, avatar, level, name
 * and score.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIDoorsillRankItem : MonoBehaviour {
	public Image imgRankItemBg;
	public MyText txtRank;
	public Image imgPlayerHead;
	public MyText txtPlayerLv;
	public MyText txtPlayerName;
	public Image imgScoreIcon;
	public MyText txtScore;

	void Awake() {
		imgRankItemBg = transform.Find("imgRankItemBg").GetComponent<Image>();
		txtRank = transform.Find("imgRankItemBg/txtRank").GetComponent<MyText>();
		// The head image and the level text both sit under the #btnHeadBg child.
		imgPlayerHead = transform.Find("imgRankItemBg/#btnHeadBg/imgPlayerHead").GetComponent<Image>();
		txtPlayerLv = transform.Find("imgRankItemBg/#btnHeadBg/txtPlayerLv").GetComponent<MyText>();
		txtPlayerName = transform.Find("imgRankItemBg/txtPlayerName").GetComponent<MyText>();
		imgScoreIcon = transform.Find("imgRankItemBg/#txt/imgScoreIcon").GetComponent<Image>();
		txtScore = transform.Find("imgRankItemBg/#txt/txtScore").GetComponent<MyText>();
	}
}
