/*
 * Looks up the children of the reward entry by path in Awake and stores their components for
 * UIDungeonDetailReward. Every path must match the prefab hierarchy, otherwise Find returns null
 * and the GetComponent call throws.
 */
using UnityEngine.UI;
using UnityEngine;
using Dortario.Game;
using Spine.Unity;
using DG.Tweening;

public class uiUIDungeonDetailReward: MonoBehaviour
{
	public ButtonPress RewardButton;
	public Image CanReceiveNode;
	public Image RewardIcon;
	public MyText RewardNumber;
	public Image ReceivedNode;
	public Image RedDot;
	public SkeletonGraphic Spine;
	public MyText RewardScore;

	void Awake()
	{
		RewardButton = transform.Find("RewardButton").GetComponent<ButtonPress>();
		CanReceiveNode = transform.Find("RewardButton/CanReceiveNode").GetComponent<Image>();
		RewardIcon = transform.Find("RewardButton/RewardIcon").GetComponent<Image>();
		RewardNumber = transform.Find("RewardButton/RewardNumber").GetComponent<MyText>();
		ReceivedNode = transform.Find("RewardButton/ReceivedNode").GetComponent<Image>();
		RedDot = transform.Find("RewardButton/RedDot").GetComponent<Image>();
		Spine = transform.Find("RewardButton/Spine").GetComponent<SkeletonGraphic>();
		// RewardScore sits outside RewardButton, so it stays visible whatever state the button's
		// child nodes are in.
		RewardScore = transform.Find("RewardScore").GetComponent<MyText>();
	}
}
