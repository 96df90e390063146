using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using DG.Tweening;

public class uiUIArenaSeasonRewardItem : MonoBehaviour
{

	public Image imgBg;
	public Image imgRankIcon;
	public MyText txtRank;
	public HorizontalLayoutGroup tranRewardList;
	public Image imgLine;
	public ButtonPress btnGet;


	void Awake()
	{
		imgBg = transform.Find("imgBg").GetComponent<Image>();
		imgRankIcon = transform.Find("imgBg/imgRankIcon").GetComponent<Image>();
		txtRank = transform.Find("imgBg/txtRank").GetComponent<MyText>();
		tranRewardList = transform.Find("imgBg/tranRewardList").GetComponent<HorizontalLayoutGroup>();
		imgLine = transform.Find("imgBg/imgLine").GetComponent<Image>();
		btnGet = transform.Find("imgBg/btnGet").GetComponent<ButtonPress>();
	}
}
