using UnityEngine;
using UnityEngine.UI;

/*此文件为自动生成，请勿更改*/
public class uiUIHallowmasBossRankingRewardItem : MonoBehaviour
{
	public Image RewardItemIcon;
	public MyText RewardItemCount;
	private void Awake()
	{
		RewardItemIcon = transform.Find("RewardItemIcon").GetComponent<Image>();
		RewardItemCount = transform.Find("RewardItemCount").GetComponent<MyText>();
	}
}
