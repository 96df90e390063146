/*
 * Holds a card's view references, found by fixed child paths in Awake. The icon and amount text
 * sit under rewardNode, which follows a bone of the card's Spine skeleton.
 */
using UnityEngine.UI;
using UnityEngine;
using Spine.Unity;

public class uiUIFlipBoxItem : MonoBehaviour
{
	public SkeletonGraphic cardSpine;
	public BoneFollowerGraphic rewardNode;
	public Image rewardIcon;
	public Text awardText;

	private void Awake()
	{
		cardSpine = transform.Find("cardSpine").GetComponent<SkeletonGraphic>();
		rewardNode = transform.Find("rewardNode").GetComponent<BoneFollowerGraphic>();
		rewardIcon = transform.Find("rewardNode/rewardIcon").GetComponent<Image>();
		awardText = transform.Find("rewardNode/awardText").GetComponent<Text>();
	}
}
