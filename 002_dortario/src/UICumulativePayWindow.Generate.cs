/*
 * Looks up the cumulative top-up window's widgets by fixed paths under the window root when Unity
 * calls Awake. This gives the window logic its close button, time text, preview-reward strip,
 * daily reward node and the vertical list that holds the reward rows.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUICumulativePayWindow : MonoBehaviour
{
	public Image MainContent;
	public ButtonPress BtnClose;
	public Image imgBanner;
	public MyText txtTime;
	public ScrollRect RewardSV;
	public RectMask2D RewardViewport;
	public HorizontalLayoutGroup RewardContent_HorizontalLayoutGroup;
	public ContentSizeFitter RewardContent_ContentSizeFitter;
	public RectTransform DailyRewardNode;
	public RectTransform DailyRewardItem;
	public Image dailyRewardRedDot;
	public Image DailyRewardMask;
	public ScrollRect SV;
	public RectMask2D Viewport;
	public VerticalLayoutGroup Content;
	private void Awake() {
		MainContent = transform.Find("MainContent").GetComponent<Image>();
		BtnClose = transform.Find("MainContent/#Top/BtnClose").GetComponent<ButtonPress>();
		imgBanner = transform.Find("MainContent/#Main/#Top/imgBanner").GetComponent<Image>();
		txtTime = transform.Find("MainContent/#Main/#Top/txtTime").GetComponent<MyText>();
		RewardSV = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV").GetComponent<ScrollRect>();
		RewardViewport = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV/RewardViewport").GetComponent<RectMask2D>();
		// The two RewardContent fields come from the same node, one for its horizontal layout and
		// one for its size fitter; the window parents preview icons under the fitter's transform.
		RewardContent_HorizontalLayoutGroup = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV/RewardViewport/RewardContent").GetComponent<HorizontalLayoutGroup>();
		RewardContent_ContentSizeFitter = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV/RewardViewport/RewardContent").GetComponent<ContentSizeFitter>();
		DailyRewardNode = transform.Find("MainContent/#Main/#Top/DailyRewardNode").GetComponent<RectTransform>();
		// The node name ends in '#' and must match the prefab exactly; the window wraps this
		// existing object as the daily reward icon instead of spawning one.
		DailyRewardItem = transform.Find("MainContent/#Main/#Top/DailyRewardNode/DailyRewardItem#").GetComponent<RectTransform>();
		dailyRewardRedDot = transform.Find("MainContent/#Main/#Top/DailyRewardNode/dailyRewardRedDot").GetComponent<Image>();
		DailyRewardMask = transform.Find("MainContent/#Main/#Top/DailyRewardNode/DailyRewardMask").GetComponent<Image>();
		SV = transform.Find("MainContent/#Main/#/SV").GetComponent<ScrollRect>();
		Viewport = transform.Find("MainContent/#Main/#/SV/Viewport").GetComponent<RectMask2D>();
		Content = transform.Find("MainContent/#Main/#/SV/Viewport/Content").GetComponent<VerticalLayoutGroup>();
	}
}
