/*
 * Binds the ranking reward window prefab. Awake looks up each child by its path under this
 * transform and caches the component that UIMothersDayBossRankingRewardWindow uses: the close and
 * claim buttons, the tab and content parents, and the own-rank display. Path segments starting
 * with '#' are literal object names, so the prefab hierarchy has to keep them unchanged.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#pragma warning disable 0219,0414
[AddComponentMenu("")]
public class uiUIMothersDayBossRankingRewardWindow : MonoBehaviour
{
	public ButtonPress CloseButton;
	public HorizontalLayoutGroup TabArea;
	public Image ContentArea;
	public MyText MyRankingValue;
	public Image MyRankingIcon;
	public HorizontalLayoutGroup AwardArea_HorizontalLayoutGroup;
	public ContentSizeFitter AwardArea_ContentSizeFitter;
	public ButtonPress ClaimButton;
	public MyText ClaimText;
	
	#region Unity
	private void Awake()
	{
		this.CloseButton = this.transform.Find("#Background/CloseButton").GetComponent<ButtonPress>();
		// Tabs are created as children of this layout group, and the content element as a child of
		// ContentArea.
		this.TabArea = this.transform.Find("#Background/TabArea").GetComponent<HorizontalLayoutGroup>();
		this.ContentArea = this.transform.Find("#Background/ContentArea").GetComponent<Image>();
		this.MyRankingValue = this.transform.Find("#Background/#BottomBackground/#MyRankingBackground/MyRankingValue").GetComponent<MyText>();
		this.MyRankingIcon = this.transform.Find("#Background/#BottomBackground/#MyRankingBackground/MyRankingIcon").GetComponent<Image>();
		// One AwardArea object provides both a layout group and a size fitter. The window parents
		// its own-reward icons to this transform.
		this.AwardArea_HorizontalLayoutGroup = this.transform.Find("#Background/#BottomBackground/#MyRankingBackground/AwardArea").GetComponent<HorizontalLayoutGroup>();
		this.AwardArea_ContentSizeFitter = this.transform.Find("#Background/#BottomBackground/#MyRankingBackground/AwardArea").GetComponent<ContentSizeFitter>();
		this.ClaimButton = this.transform.Find("#Background/#BottomBackground/#MyRankingBackground/ClaimButton").GetComponent<ButtonPress>();
		// The claim text must also carry a Text2DOutline component, because RefreshClaimButton
		// changes its outline colour.
		this.ClaimText = this.transform.Find("#Background/#BottomBackground/#MyRankingBackground/ClaimButton/ClaimText").GetComponent<MyText>();
	}
	#endregion
}
