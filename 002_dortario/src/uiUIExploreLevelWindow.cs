/*
 * Holds the widget references for the explore level window, grouped as the top rank display, the
 * centre rate list and the bottom upgrade controls. Awake fills each public field by a fixed path
 * under Bg, and the window code then reads and toggles them through its ui field. The fields are
 * assigned in Awake, so anything set on them in the Inspector is replaced.
 */
using System;
using UnityEngine.UI;

public class uiUIExploreLevelWindow : UnityEngine.MonoBehaviour
{
	public Image Bg_Image;
	public VerticalLayoutGroup Bg_VerticalLayoutGroup;
	public Button CloseBtn;
	/// <summary>
	/// Shown when the rank is not max, and its opposite, imgMaxRank, shows at max; the window
	/// toggles the two together.
	/// </summary>
	public UnityEngine.RectTransform tranNotMaxRank; 
	public MyText CurrRank; 
	public Image imgMaxRank;
	public MyText txtMaxRank; 
	public VerticalLayoutGroup Center;
	public MyText Max_MyText;
	public LayoutElement Max_LayoutElement;
	public VerticalLayoutGroup RateList;
	/// <summary>
	/// NotMax is a child of RateList, and the window creates its drop-rate rows under RateList's
	/// transform at run time.
	/// </summary>
	public LayoutElement NotMax;
	public MyText CurrLevel;
	public MyText NextLevel;
	public VerticalLayoutGroup Bottom;
	/// <summary>
	/// Shown only when the rank is neither max nor upgrading. It holds the three upgrade buttons
	/// and the hint text.
	/// </summary>
	public UnityEngine.RectTransform UpgradeArea;
	public Button UpgradeBtn;
	public Button UpgradeCostNotEnoughBtn;
	public Button UpgradeCostDiamondBtn;
	/// <summary>
	/// Lives inside the diamond button, and its outline is greyed or reset together with that
	/// button.
	/// </summary>
	public MyText UpgradeCostValue;
	public MyText txtIsEnableUpgrade;
	/// <summary>
	/// Shown while an upgrade runs. It holds the progress bar, the countdown, the ad button and the
	/// two finish buttons.
	/// </summary>
	public UnityEngine.RectTransform UpgradingArea;
	public Image ProgressBar_Image;
	/// <summary>
	/// The Image and the RectMask2D sit on the same ProgressBar object. The mask's right padding
	/// clips the Progress child to show how far the upgrade has gone.
	/// </summary>
	public RectMask2D ProgressBar_RectMask2D;
	public Image Progress;
	public MyText CountDown;
	public VideoButton WatchAdBtn;
	public UnityEngine.RectTransform WatchAdArea;
	/// <summary>
	/// Nested in the ad button. It shows the speed-up amount, for example "-1m".
	/// </summary>
	public MyText SubTime;
	public UnityEngine.RectTransform UseTicketArea;
	public Button ImmediateCompleteBtn;
	/// <summary>
	/// Only one of this label and GreyCostValue is updated on each refresh, matching whichever
	/// finish button is visible.
	/// </summary>
	public MyText ImmediateCompleteCostValue;
	public Button NotEnoughBtn;
	public MyText GreyCostValue;
	/// <summary>
	/// Shown when the rank is at max.
	/// </summary>
	public UnityEngine.RectTransform LevelMax;
    
    private void Awake()
    {
        // Bg and Bg/Center/Max are each looked up twice so that two component types can be read
        // from the same object. A path that does not match the prefab makes the chained
        // GetComponent call throw.
        Bg_Image = this.transform.Find("Bg").GetComponent<Image>();
        Bg_VerticalLayoutGroup = this.transform.Find("Bg").GetComponent<VerticalLayoutGroup>();
        CloseBtn = this.transform.Find("Bg/#Top/CloseBtn").GetComponent<Button>();
        tranNotMaxRank = this.transform.Find("Bg/#Top/tranNotMaxRank").GetComponent<UnityEngine.RectTransform>();
        CurrRank = this.transform.Find("Bg/#Top/tranNotMaxRank/#CurRank/CurrRank").GetComponent<MyText>();
        imgMaxRank = this.transform.Find("Bg/#Top/imgMaxRank").GetComponent<Image>();
        txtMaxRank = this.transform.Find("Bg/#Top/imgMaxRank/txtMaxRank").GetComponent<MyText>();
        Center = this.transform.Find("Bg/Center").GetComponent<VerticalLayoutGroup>();
        Max_MyText = this.transform.Find("Bg/Center/Max").GetComponent<MyText>();
        Max_LayoutElement = this.transform.Find("Bg/Center/Max").GetComponent<LayoutElement>();
        RateList = this.transform.Find("Bg/Center/RateList").GetComponent<VerticalLayoutGroup>();
        NotMax = this.transform.Find("Bg/Center/RateList/NotMax").GetComponent<LayoutElement>();
        CurrLevel = this.transform.Find("Bg/Center/RateList/NotMax/#Content/#Left/CurrLevel").GetComponent<MyText>();
        NextLevel = this.transform.Find("Bg/Center/RateList/NotMax/#Content/#Right/NextLevel").GetComponent<MyText>();
        Bottom = this.transform.Find("Bg/Bottom").GetComponent<VerticalLayoutGroup>();
        UpgradeArea = this.transform.Find("Bg/Bottom/UpgradeArea").GetComponent<UnityEngine.RectTransform>();
        UpgradeBtn = this.transform.Find("Bg/Bottom/UpgradeArea/UpgradeBtn").GetComponent<Button>();
        UpgradeCostNotEnoughBtn = this.transform.Find("Bg/Bottom/UpgradeArea/UpgradeCostNotEnoughBtn").GetComponent<Button>();
        UpgradeCostDiamondBtn = this.transform.Find("Bg/Bottom/UpgradeArea/UpgradeCostDiamondBtn").GetComponent<Button>();
        UpgradeCostValue = this.transform.Find("Bg/Bottom/UpgradeArea/UpgradeCostDiamondBtn/#/UpgradeCostValue").GetComponent<MyText>();
        txtIsEnableUpgrade = this.transform.Find("Bg/Bottom/UpgradeArea/txtIsEnableUpgrade").GetComponent<MyText>();
        UpgradingArea = this.transform.Find("Bg/Bottom/UpgradingArea").GetComponent<UnityEngine.RectTransform>();
        ProgressBar_Image = this.transform.Find("Bg/Bottom/UpgradingArea/ProgressBar").GetComponent<Image>();
        ProgressBar_RectMask2D = this.transform.Find("Bg/Bottom/UpgradingArea/ProgressBar").GetComponent<RectMask2D>();
        Progress = this.transform.Find("Bg/Bottom/UpgradingArea/ProgressBar/Progress").GetComponent<Image>();
        CountDown = this.transform.Find("Bg/Bottom/UpgradingArea/CountDown").GetComponent<MyText>();
        WatchAdBtn = this.transform.Find("Bg/Bottom/UpgradingArea/WatchAdBtn").GetComponent<VideoButton>();
        WatchAdArea = this.transform.Find("Bg/Bottom/UpgradingArea/WatchAdBtn/#btn/WatchAdArea").GetComponent<UnityEngine.RectTransform>();
        SubTime = this.transform.Find("Bg/Bottom/UpgradingArea/WatchAdBtn/#btn/WatchAdArea/SubTime").GetComponent<MyText>();
        UseTicketArea = this.transform.Find("Bg/Bottom/UpgradingArea/WatchAdBtn/#btn/UseTicketArea").GetComponent<UnityEngine.RectTransform>();
        ImmediateCompleteBtn = this.transform.Find("Bg/Bottom/UpgradingArea/ImmediateCompleteBtn").GetComponent<Button>();
        ImmediateCompleteCostValue = this.transform.Find("Bg/Bottom/UpgradingArea/ImmediateCompleteBtn/ImmediateCompleteCostValue").GetComponent<MyText>();
        NotEnoughBtn = this.transform.Find("Bg/Bottom/UpgradingArea/NotEnoughBtn").GetComponent<Button>();
        GreyCostValue = this.transform.Find("Bg/Bottom/UpgradingArea/NotEnoughBtn/GreyCostValue").GetComponent<MyText>();
        LevelMax = this.transform.Find("Bg/Bottom/LevelMax").GetComponent<UnityEngine.RectTransform>();
    }
}
