/*
 * Holds the store window's widgets, found by hierarchy path in Awake. These are the top currency
 * bar, the title and banner area, two scroll views with their content roots, and the tab row whose
 * children become tabs in order.
 */
using CircularScrollView;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUISprintActStoreWindow : MonoBehaviour
{
    public Image CoinsTarget;
    public Text TotalCoins;
    public ButtonPress Btn;
    public Image DiamondsTarget;
    public Text TotalDiamonds;
    public ButtonPress btnClose;
    public MyText sprintName;
    public ButtonPress btnInfo;
    public RectTransform bannerNode;
    public Image bannerImg;
    public MyText countDownText;
    public ScrollRect ScrollRect0;
    public RectTransform Content0;
    public ScrollRect ScrollRect1;
    public RectTransform Content1;
    public HorizontalLayoutGroup tabNode;

	void Awake()
	{
		// The '#' segments are literal child names in the prefab path, so every segment must match
		// exactly. A missing node makes Find return null, and the following GetComponent call then
		// throws.
		CoinsTarget = transform.Find("#TopNode/#/#/#PropNode/CoinsTarget").GetComponent<Image>();
		TotalCoins = transform.Find("#TopNode/#/#/#PropNode/TotalCoins").GetComponent<Text>();
		Btn = transform.Find("#TopNode/#/#/#DiamondNode/Btn").GetComponent<ButtonPress>();
		DiamondsTarget = transform.Find("#TopNode/#/#/#DiamondNode/Btn/DiamondsTarget").GetComponent<Image>();
		TotalDiamonds = transform.Find("#TopNode/#/#/#DiamondNode/Btn/TotalDiamonds").GetComponent<Text>();
		btnClose = transform.Find("#Bg/btnClose").GetComponent<ButtonPress>();
		sprintName = transform.Find("#Bg/#titleNode/sprintName").GetComponent<MyText>();
		btnInfo = transform.Find("#Bg/#titleNode/btnInfo").GetComponent<ButtonPress>();
		bannerNode = transform.Find("#Bg/#mainNode/bannerNode").GetComponent<RectTransform>();
		bannerImg = transform.Find("#Bg/#mainNode/bannerNode/bannerImg").GetComponent<Image>();
		countDownText = transform.Find("#Bg/#mainNode/bannerNode/#/countDownText").GetComponent<MyText>();
		// ScrollRect0 and ScrollRect1 pair with tab 0 and tab 1, and their content roots sit under
		// a mask node.
		ScrollRect0 = transform.Find("#Bg/#mainNode/ScrollRect0").GetComponent<ScrollRect>();
		Content0 = transform.Find("#Bg/#mainNode/ScrollRect0/#Mask/Content0").GetComponent<RectTransform>();
		ScrollRect1 = transform.Find("#Bg/#mainNode/ScrollRect1").GetComponent<ScrollRect>();
		Content1 = transform.Find("#Bg/#mainNode/ScrollRect1/#Mask/Content1").GetComponent<RectTransform>();
		// The window binds its tabs to this node's children by index, so child order sets tab
		// order.
		tabNode = transform.Find("#Bg/tabNode").GetComponent<HorizontalLayoutGroup>();
	}
}
