/*
 * Holds the reward tier widgets: description, reward slot row, claim button with its red dot, the
 * not-met marker and the claimed label. Awake finds each one by path.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIGrowthPackRewardItem : MonoBehaviour
{
	public MyText txtDesc;
	public HorizontalLayoutGroup RewardItemParents;
	public ButtonPress BtnClaim;
	public Image imgRedDot;
	public Image BtnUncomplete;
	public MyText txtClaimed;

	void Awake()
	{
		txtDesc = transform.Find("#TopBg/txtDesc").GetComponent<MyText>();
		RewardItemParents = transform.Find("RewardItemParents#").GetComponent<HorizontalLayoutGroup>();
		BtnClaim = transform.Find("BtnClaim").GetComponent<ButtonPress>();
		// Because the dot is a child of BtnClaim, hiding the button hides the dot too.
		imgRedDot = transform.Find("BtnClaim/imgRedDot").GetComponent<Image>();
		BtnUncomplete = transform.Find("BtnUncomplete").GetComponent<Image>();
		txtClaimed = transform.Find("txtClaimed").GetComponent<MyText>();
	}
}
