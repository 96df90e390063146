/*
 * Looks up a first-time reward's button, icon, amount text and received overlay by path in Awake,
 * for UIDungeonFirstTimeReward.
 */
using UnityEngine.UI;
using UnityEngine;
using Dortario.Game;
using Spine.Unity;
using DG.Tweening;

public class uiUIDungeonFirstTimeReward: MonoBehaviour
{
	public ButtonPress Button;
	public Image Icon;
	public MyText Number;
	public Image ReceivedArea;

	void Awake()
	{
		Button = transform.Find("Button").GetComponent<ButtonPress>();
		Icon = transform.Find("Button/Icon").GetComponent<Image>();
		Number = transform.Find("Button/Number").GetComponent<MyText>();
		// UIDungeonFirstTimeReward reads this node's activeSelf to tell whether the reward was
		// received.
		ReceivedArea = transform.Find("Button/ReceivedArea").GetComponent<Image>();
	}
}
