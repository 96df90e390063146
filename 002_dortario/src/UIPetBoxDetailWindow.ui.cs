/*
 * Binds the detail window's controls in Awake by looking each one up by its path under this
 * transform. imgBg and tranOtherReward each supply two components from the same object. The paths,
 * including the '#' segments and the 'WatchAdBtn#' name, must match the prefab hierarchy exactly,
 * or Find returns null and the GetComponent call on it throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetBoxDetailWindow : MonoBehaviour
{
    public Image imgBg_Image;
	public VerticalLayoutGroup imgBg_VerticalLayoutGroup;
		public MyText txtBoxName;
	public ButtonPress btnClose;
	public Image imgBoxIcon;
	/// <summary>
	/// Parent of the odds rows; UpdateBgHeight reads its rect height after a rebuild.
	/// </summary>
	public VerticalLayoutGroup tranProbabilityList;
	public Image tranOtherReward_Image;
	public VerticalLayoutGroup tranOtherReward_VerticalLayoutGroup;
	public GridLayoutGroup tranOhterRewardList;
	/// <summary>
	/// Shown or hidden as a whole by UpdateBottom in the window.
	/// </summary>
	public RectTransform Bottom;
	public Button BuyBtn;
		public Image CostIcon;
		public MyText CostCount;
	public VideoButton WatchAdBtn;
	/// <summary>
	/// UIPetBoxDetailWindow only toggles this object's active state and writes the remaining time
	/// into CountDown.
	/// </summary>
	public ButtonPress CountDownArea;
		public MyText CountDown;

	void Awake()
    {
        imgBg_Image = this.transform.Find("imgBg").GetComponent<Image>();
		imgBg_VerticalLayoutGroup = this.transform.Find("imgBg").GetComponent<VerticalLayoutGroup>();
				txtBoxName = this.transform.Find("imgBg/#Top/#titleBg/txtBoxName").GetComponent<MyText>();
		btnClose = this.transform.Find("imgBg/#Top/btnClose").GetComponent<ButtonPress>();
		imgBoxIcon = this.transform.Find("imgBg/#Top/#boxShadow/imgBoxIcon").GetComponent<Image>();
		tranProbabilityList = this.transform.Find("imgBg/tranProbabilityList").GetComponent<VerticalLayoutGroup>();
		tranOtherReward_Image = this.transform.Find("imgBg/tranOtherReward").GetComponent<Image>();
		tranOtherReward_VerticalLayoutGroup = this.transform.Find("imgBg/tranOtherReward").GetComponent<VerticalLayoutGroup>();
		tranOhterRewardList = this.transform.Find("imgBg/tranOtherReward/tranOhterRewardList").GetComponent<GridLayoutGroup>();
		Bottom = this.transform.Find("imgBg/Bottom").GetComponent<RectTransform>();
		BuyBtn = this.transform.Find("imgBg/Bottom/BuyBtn").GetComponent<Button>();
				CostIcon = this.transform.Find("imgBg/Bottom/BuyBtn/CostIcon").GetComponent<Image>();
				CostCount = this.transform.Find("imgBg/Bottom/BuyBtn/CostCount").GetComponent<MyText>();
		WatchAdBtn = this.transform.Find("imgBg/Bottom/WatchAdBtn#").GetComponent<VideoButton>();
		CountDownArea = this.transform.Find("imgBg/Bottom/CountDownArea").GetComponent<ButtonPress>();
				CountDown = this.transform.Find("imgBg/Bottom/CountDownArea/CountDown").GetComponent<MyText>();
    }
}
