/*
 * Holds references to one free-reward row's widgets, found by fixed child paths in Awake.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUIFreeRewardItem:UnityEngine.MonoBehaviour
{
	public Image RewardIcon;
	public MyText Desc;
	public Slider ProgressBar;
	public Button ReceiveBtn;
	public MyText Count;
	public Image RedDot;
	public Button NotCanReceive;
	public MyText NotCanReceiveCount;

	private void Awake()
	{
		RewardIcon = transform.Find("RewardIcon").GetComponent<Image>();
		Desc = transform.Find("Desc").GetComponent<MyText>();
		ProgressBar = transform.Find("ProgressBar").GetComponent<Slider>();
		ReceiveBtn = transform.Find("ReceiveBtn").GetComponent<Button>();
		// Count and RedDot are children of ReceiveBtn, so hiding that button hides them as well.
		Count = transform.Find("ReceiveBtn/Count").GetComponent<MyText>();
		RedDot = transform.Find("ReceiveBtn/RedDot").GetComponent<Image>();
		NotCanReceive = transform.Find("NotCanReceive").GetComponent<Button>();
		NotCanReceiveCount = transform.Find("NotCanReceive/NotCanReceiveCount").GetComponent<MyText>();
	}
}
