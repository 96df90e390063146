using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

/// <summary>
/// Holds references to the ranking-reward window's controls, resolved in Awake from paths under
/// "#Content". The own-rank row, its award area and the claim button sit under
/// ContentArea/#MyRankingArea.
/// </summary>
public class uiUIBirthdayOneBossRankingRewardWindow : MonoBehaviour 
{  
	public ButtonPress CloseButton;
	public HorizontalLayoutGroup TabArea;
	/// <summary>
	/// ContentArea is both the parent of the own-rank row and the transform under which the
	/// controller creates the content element.
	/// </summary>
	public Image ContentArea;
	public MyText MyRankingValue;
	public Image MyRankingIcon;
	public HorizontalLayoutGroup AwardArea_HorizontalLayoutGroup;
	public ContentSizeFitter AwardArea_ContentSizeFitter;
	public ButtonPress ClaimButton;
	public MyText ClaimText;
    private void Awake()
    {
		CloseButton = this.transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
		TabArea = this.transform.Find("#Content/TabArea").GetComponent<HorizontalLayoutGroup>();
		ContentArea = this.transform.Find("#Content/ContentArea").GetComponent<Image>();
		MyRankingValue = this.transform.Find("#Content/ContentArea/#MyRankingArea/MyRankingValue").GetComponent<MyText>();
		MyRankingIcon = this.transform.Find("#Content/ContentArea/#MyRankingArea/MyRankingIcon").GetComponent<Image>();
		AwardArea_HorizontalLayoutGroup = this.transform.Find("#Content/ContentArea/#MyRankingArea/AwardArea").GetComponent<HorizontalLayoutGroup>();
		AwardArea_ContentSizeFitter = this.transform.Find("#Content/ContentArea/#MyRankingArea/AwardArea").GetComponent<ContentSizeFitter>();
		ClaimButton = this.transform.Find("#Content/ContentArea/#MyRankingArea/ClaimButton").GetComponent<ButtonPress>();
		// ClaimText is a child of ClaimButton; the controller changes its outline colour along
		// with the button sprite.
		ClaimText = this.transform.Find("#Content/ContentArea/#MyRankingArea/ClaimButton/ClaimText").GetComponent<MyText>();
    }
 }
