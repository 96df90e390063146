/*
 * Holds the free-reward window's close button, the row container, the receive-all button and its
 * red dot.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUIFreeRewardWindow:UnityEngine.MonoBehaviour
{
	public Button CloseBtn;
	public VerticalLayoutGroup RewardGroup;
	public Button ReceiveAllBtn;
	public Image RedDot;

	private void Awake()
	{
		CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
		RewardGroup = transform.Find("#Bg/#scrollrect/#/RewardGroup").GetComponent<VerticalLayoutGroup>();
		ReceiveAllBtn = transform.Find("#Bg/ReceiveAllBtn").GetComponent<Button>();
		RedDot = transform.Find("#Bg/ReceiveAllBtn/RedDot").GetComponent<Image>();
	}
}
