/*
 * Binds the horizontal layout group whose children the immediate-reward element uses as slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrivilegeRewardItem: MonoBehaviour
{
	public HorizontalLayoutGroup RewardGroup;
	
	void Awake()
	{
		RewardGroup = transform.Find("RewardGroup").GetComponent<HorizontalLayoutGroup>();
	}
}
