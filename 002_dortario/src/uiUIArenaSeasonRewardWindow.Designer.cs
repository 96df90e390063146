using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using DG.Tweening;

public class uiUIArenaSeasonRewardWindow : MonoBehaviour
{

	public Button btn_close;
	public Transform tf_reward;
	public MyText txt_title;
	public Image gameICon;
	public MyText txt_overTime;
	public ScrollRect rank_scrollRect;
	public Transform CommonPlayerItem;
	public Image img_score;
	public MyText txt_score;
	public MyText txt_name;
	public MyText txt_worldLevel;
	public Image img_rank;
	public MyText txt_rank;
	public ButtonPress btnLeft;
	public ButtonPress btnRight;
	public MyText txtArenaName_MyText;
	public Transform tranCurPos;


	void Awake()
	{
		btn_close = transform.Find("#bg/btn_close").GetComponent<Button>();
		tf_reward = transform.Find("#bg/tf_reward");
		txt_title = transform.Find("#bg/txt_title").GetComponent<MyText>();
		gameICon = transform.Find("#bg/gameICon").GetComponent<Image>();
		txt_overTime = transform.Find("#bg/txt_overTime").GetComponent<MyText>();
		rank_scrollRect = transform.Find("#bg/rank_scrollRect").GetComponent<ScrollRect>();
		CommonPlayerItem = transform.Find("#bg/CommonPlayerItem");
		img_score = transform.Find("#bg/CommonPlayerItem/main/txt_scroe/img_score").GetComponent<Image>();
		txt_score = transform.Find("#bg/CommonPlayerItem/main/txt_scroe").GetComponent<MyText>();
		txt_name = transform.Find("#bg/CommonPlayerItem/main/txt_name").GetComponent<MyText>();
		txt_worldLevel = transform.Find("#bg/CommonPlayerItem/main/txt_worldLevel").GetComponent<MyText>();
		img_rank = transform.Find("#bg/CommonPlayerItem/main/img_rank").GetComponent<Image>();
		txt_rank = transform.Find("#bg/CommonPlayerItem/main/img_rank/txt_rank").GetComponent<MyText>();
		btnLeft = transform.Find("#bg/CommonPlayerItem/main/btnLeft").GetComponent<ButtonPress>();
		btnRight = transform.Find("#bg/CommonPlayerItem/main/btnRight").GetComponent<ButtonPress>();
		txtArenaName_MyText = transform.Find("#bg/CommonPlayerItem/main/txtArenaName").GetComponent<MyText>();
		tranCurPos = transform.Find("#bg/CommonPlayerItem/main/txtArenaName/tranCurPos");
	}
}
