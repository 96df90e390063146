/*
 * Binds the reward popup's icon, count text and confirm button by child path in Awake.
 * UITurntableRewardWindow fills the first two and listens on the third.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUITurntableRewardWindow : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Image RewardIcon;
	public MyText RewardCount;
	public UnityEngine.UI.Button ConfirmBtn;
	private void Awake()
	{
		this.RewardIcon = base.transform.Find("RewardIcon").GetComponent<UnityEngine.UI.Image>();
		this.RewardCount = base.transform.Find("RewardCount").GetComponent<MyText>();
		this.ConfirmBtn = base.transform.Find("ConfirmBtn").GetComponent<UnityEngine.UI.Button>();
	}
}
