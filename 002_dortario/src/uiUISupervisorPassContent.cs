/*
 * Caches the panel's child widgets, looked up in Awake by fixed hierarchy paths, for
 * UISupervisorPassContent to use through its ui field. Each path must match the prefab names
 * exactly, including the '#' characters. If a node is renamed, Find returns null and the chained
 * GetComponent throws. Some nodes are looked up more than once to collect different components.
 */
using Dortario.Framework;
using UnityEngine.UI;
using UnityEngine;

public class uiUISupervisorPassContent : MonoBehaviour
{
	public UnityEngine.UI.Image Character;
	public MyText PassTitle;
	public MyText countDownText;
	public RectTransform Mid;
	public UnityEngine.UI.Image midRegion;
	public UnityEngine.UI.Image progressBar;
	public UnityEngine.UI.Image expIcon;
	public MyText curLvText;
	public MyText progressBarText;
	public UnityEngine.UI.Image vipLowTitle_Image;
	public PurchaseButton vipLowTitle_PurchaseButton;
	public UnityEngine.UI.Image priceBg2;
	public MyText vipLowPrice;
	public ScrollRect scrollRect;
	public RectTransform rewardList;
	public UnityEngine.UI.Image seperateLine;
	public ButtonPress addIcon;
	public RectTransform nextAwardNode;
	public RectTransform UISuperPassPassRewardItem;
	public UnityEngine.UI.Image hasgainAllNode;
	public ButtonPress TaskBtn;
	public UnityEngine.UI.Image taskRedDot;
	private void Awake()
	{
		Character = base.transform.Find("#Bannar/#Bg/Character").GetComponent<UnityEngine.UI.Image>();

		PassTitle = base.transform.Find("#Bannar/#TitleNode/PassTitle").GetComponent<MyText>();

		countDownText = base.transform.Find("#Bannar/#countDownNode/countDownText").GetComponent<MyText>();

		Mid = base.transform.Find("Mid").GetComponent<RectTransform>();

		midRegion = base.transform.Find("Mid/midRegion").GetComponent<UnityEngine.UI.Image>();

		progressBar = base.transform.Find("Mid/midRegion/#progressNode/progressBar").GetComponent<UnityEngine.UI.Image>();

		expIcon = base.transform.Find("Mid/midRegion/#progressNode/expIcon").GetComponent<UnityEngine.UI.Image>();

		curLvText = base.transform.Find("Mid/midRegion/#progressNode/#bg/curLvText").GetComponent<MyText>();

		progressBarText = base.transform.Find("Mid/midRegion/#progressNode/progressBarText").GetComponent<MyText>();

		vipLowTitle_Image = base.transform.Find("Mid/#rewardTitleNode/vipLowTitle").GetComponent<UnityEngine.UI.Image>();

		// The same vipLowTitle node is found a second time to get its PurchaseButton alongside its
		// Image.
		vipLowTitle_PurchaseButton = base.transform.Find("Mid/#rewardTitleNode/vipLowTitle").GetComponent<PurchaseButton>();

		priceBg2 = base.transform.Find("Mid/#rewardTitleNode/vipLowTitle/priceBg2").GetComponent<UnityEngine.UI.Image>();

		vipLowPrice = base.transform.Find("Mid/#rewardTitleNode/vipLowTitle/priceBg2/vipLowPrice").GetComponent<MyText>();

		scrollRect = base.transform.Find("Mid/scrollRect").GetComponent<ScrollRect>();

		rewardList = base.transform.Find("Mid/scrollRect/#Viewport/rewardList").GetComponent<RectTransform>();

		// The separator is a sibling of rewardList under the viewport, not a child, so it does not
		// scroll with the rows. That is why the content script places it from the content's y.
		seperateLine = base.transform.Find("Mid/scrollRect/#Viewport/seperateLine").GetComponent<UnityEngine.UI.Image>();

		// addIcon is a child of the separator, so it moves with the line.
		addIcon = base.transform.Find("Mid/scrollRect/#Viewport/seperateLine/addIcon").GetComponent<ButtonPress>();

		nextAwardNode = base.transform.Find("Mid/nextAwardNode").GetComponent<RectTransform>();

		// The node name ends with '#', which is part of the lookup path.
		UISuperPassPassRewardItem = base.transform.Find("Mid/nextAwardNode/UISuperPassPassRewardItem#").GetComponent<RectTransform>();

		hasgainAllNode = base.transform.Find("Mid/hasgainAllNode").GetComponent<UnityEngine.UI.Image>();

		TaskBtn = base.transform.Find("TaskBtn").GetComponent<ButtonPress>();

		taskRedDot = base.transform.Find("TaskBtn/taskRedDot").GetComponent<UnityEngine.UI.Image>();
	}
}
