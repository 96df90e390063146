// Is UI Prefab

using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Caches the share page's child components by path in Awake, so the paths must match the prefab.
/// </summary>
public class uiUIBirthdayOneShare: MonoBehaviour
{
    public MyText CurrentPropCount;
	public ButtonPress RedeemCodeButton;
	public MyText RedeemLimitText;
	public ButtonPress ShareTipButton;
	public ScrollRect RewardScrollView;
	public ButtonPress InviteButton;
	public MyText MyCodeText;
	/// <summary>
	/// This field is typed as a plain UnityEngine.UI Button rather than ButtonPress, so code using
	/// it works through Button's own API.
	/// </summary>
	public Button CopyCodeButton;
	public MyText InviteCount;
	public Image InviteAwardArea;
	/// <summary>
	/// AwardIcon is a ButtonPress, so the award icon itself can be clicked.
	/// </summary>
	public ButtonPress AwardIcon;
	public MyText AwardCount;

    private void Awake()
    {
        CurrentPropCount = transform.Find("#PropBackground/CurrentPropCount").GetComponent<MyText>();
		RedeemCodeButton = transform.Find("RedeemCodeButton").GetComponent<ButtonPress>();
		RedeemLimitText = transform.Find("RedeemCodeButton/RedeemLimitText").GetComponent<MyText>();
		ShareTipButton = transform.Find("#Title/ShareTipButton").GetComponent<ButtonPress>();
		RewardScrollView = transform.Find("RewardScrollView").GetComponent<ScrollRect>();
		// InviteButton is looked up as a direct child of RewardScrollView rather than inside the
		// scroll content.
		InviteButton = transform.Find("RewardScrollView/InviteButton").GetComponent<ButtonPress>();
		MyCodeText = transform.Find("#MyRedeemCodeArea/#Background/MyCodeText").GetComponent<MyText>();
		CopyCodeButton = transform.Find("#MyRedeemCodeArea/CopyCodeButton").GetComponent<Button>();
		InviteCount = transform.Find("#MyRedeemCodeArea/InviteCount").GetComponent<MyText>();
		InviteAwardArea = transform.Find("#MyRedeemCodeArea/InviteAwardArea").GetComponent<Image>();
		AwardIcon = transform.Find("#MyRedeemCodeArea/InviteAwardArea/AwardIcon").GetComponent<ButtonPress>();
		AwardCount = transform.Find("#MyRedeemCodeArea/InviteAwardArea/AwardCount").GetComponent<MyText>();
    }
}
