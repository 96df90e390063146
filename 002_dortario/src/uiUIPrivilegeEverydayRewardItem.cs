/*
 * Binds the daily reward view on wake: an Add image, and the RewardGroup whose children act as
 * reward slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrivilegeEverydayRewardItem: MonoBehaviour
{
	public Image Add;
	public RectTransform RewardGroup;

	void Awake()
	{
		Add = transform.Find("Add").GetComponent<Image>();
		RewardGroup = transform.Find("RewardGroup").GetComponent<RectTransform>();
	}
}
