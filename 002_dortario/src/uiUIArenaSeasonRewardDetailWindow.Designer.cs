using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using DG.Tweening;

public class uiUIArenaSeasonRewardDetailWindow : MonoBehaviour
{

	public Button btn_close;
	public MyText txt_title;
	public Image tf_reaward_1;
	public Image icon;
	public MyText name;
	public MyText desc;
	public Image tf_reaward_2;
	public HorizontalLayoutGroup tf_reward_3_HorizontalLayoutGroup;
	public ContentSizeFitter tf_reward_3_ContentSizeFitter;


	void Awake()
	{
		btn_close = transform.Find("#bg/btn_close").GetComponent<Button>();
		txt_title = transform.Find("#bg/txt_title").GetComponent<MyText>();
		tf_reaward_1 = transform.Find("#bg/#tf_reward/tf_reaward_1").GetComponent<Image>();
		icon = transform.Find("#bg/#tf_reward/tf_reaward_1/#reward_special/icon").GetComponent<Image>();
		name = transform.Find("#bg/#tf_reward/tf_reaward_1/#reward_special/name").GetComponent<MyText>();
		desc = transform.Find("#bg/#tf_reward/tf_reaward_1/#reward_special/desc").GetComponent<MyText>();
		tf_reaward_2 = transform.Find("#bg/#tf_reward/tf_reaward_2").GetComponent<Image>();
		tf_reward_3_HorizontalLayoutGroup = transform.Find("#bg/#tf_reward/#tf_reward_3/tf_reward_3").GetComponent<HorizontalLayoutGroup>();
		tf_reward_3_ContentSizeFitter = transform.Find("#bg/#tf_reward/#tf_reward_3/tf_reward_3").GetComponent<ContentSizeFitter>();
	}
}
