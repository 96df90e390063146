/*
 * Holds the widgets of one activity pass award cell and looks each one up in Awake by a path
 * relative to the cell's root. These are the award background button with its border, corner icon,
 * award icon, count and time texts, claim button, mask, VIP badge and multiplier number. They also
 * include the progress slider with its fill and level marker. UIActivityPassAwardItem binds to
 * these fields and changes their sprites, texts and visibility.
 */
using BehaviorDesigner.Runtime;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class uiUIActivityPassAwardItem : MonoBehaviour
{
    /************************************导出代码开始************************************/
	/// <summary>
	/// AwardBackground
	/// </summary>
	public ButtonPress AwardBackground;
	/// <summary>
	/// AwardBackground/Border
	/// </summary>
	public Image Border;
	/// <summary>
	/// AwardBackground/CornerIcon
	/// </summary>
	public Image CornerIcon;
	/// <summary>
	/// AwardBackground/AwardIcon
	/// </summary>
	public Image AwardIcon;
	/// <summary>
	/// AwardBackground/AwardCount
	/// </summary>
	public MyText AwardCount;
	/// <summary>
	/// AwardBackground/txtTimeCount
	/// </summary>
	public MyText txtTimeCount;
	/// <summary>
	/// AwardBackground/ReceiveButton
	/// </summary>
	public ButtonPress ReceiveButton;
	/// <summary>
	/// AwardBackground/itemMask
	/// </summary>
	public Image itemMask;
	/// <summary>
	/// AwardBackground/VipIcon
	/// </summary>
	public ButtonPress VipIcon;
	/// <summary>
	/// AwardBackground/NumberButton
	/// </summary>
	public ButtonPress NumberButton;
	/// <summary>
	/// AwardBackground/NumberButton/Number
	/// </summary>
	public MyText Number;
	/// <summary>
	/// ProgressBar
	/// </summary>
	public Slider ProgressBar;
	/// <summary>
	/// ProgressBar/Filler
	/// </summary>
	public Image Filler;
	/// <summary>
	/// ProgressBar/Level
	/// </summary>
	public Image Level;
	/// <summary>
	/// ProgressBar/Level/LevelText
	/// </summary>
	public MyText LevelText_MyText;
	/// <summary>
	/// ProgressBar/Level/LevelText
	/// </summary>
	public ContentSizeFitter LevelText_ContentSizeFitter;
    /************************************导出代码结束************************************/

    private void Awake()
    {
		// Unlike the window view, these paths have no "#Content" prefix. A missing node makes
		// GetComponent run on null and throw.
		AwardBackground = transform.Find("AwardBackground").GetComponent<ButtonPress>();
		Border = transform.Find("AwardBackground/Border").GetComponent<Image>();
		CornerIcon = transform.Find("AwardBackground/CornerIcon").GetComponent<Image>();
		AwardIcon = transform.Find("AwardBackground/AwardIcon").GetComponent<Image>();
		AwardCount = transform.Find("AwardBackground/AwardCount").GetComponent<MyText>();
		txtTimeCount = transform.Find("AwardBackground/txtTimeCount").GetComponent<MyText>();
		ReceiveButton = transform.Find("AwardBackground/ReceiveButton").GetComponent<ButtonPress>();
		itemMask = transform.Find("AwardBackground/itemMask").GetComponent<Image>();
		// VipIcon and NumberButton are ButtonPress components, so both the badge and the
		// multiplier number are clickable.
		VipIcon = transform.Find("AwardBackground/VipIcon").GetComponent<ButtonPress>();
		NumberButton = transform.Find("AwardBackground/NumberButton").GetComponent<ButtonPress>();
		Number = transform.Find("AwardBackground/NumberButton/Number").GetComponent<MyText>();
		// The slider and its fill and level marker live beside AwardBackground, not under it.
		ProgressBar = transform.Find("ProgressBar").GetComponent<Slider>();
		Filler = transform.Find("ProgressBar/Filler").GetComponent<Image>();
		Level = transform.Find("ProgressBar/Level").GetComponent<Image>();
		// The LevelText node carries both a text and a ContentSizeFitter, hence two fields for one
		// node.
		LevelText_MyText = transform.Find("ProgressBar/Level/LevelText").GetComponent<MyText>();
		LevelText_ContentSizeFitter = transform.Find("ProgressBar/Level/LevelText").GetComponent<ContentSizeFitter>();
    }
}
