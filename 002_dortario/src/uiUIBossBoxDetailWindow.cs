/*
 * Holds references to the boss-box detail window's child components, filled in Awake by looking
 * each one up under this transform by hierarchy path. Every path must match the prefab, because
 * when Find returns null the GetComponent call on it throws. Names such as "#Top", "#boxShadow"
 * and "WatchAdBtn#" include the '#' as part of the object name. Two nodes are read twice for
 * different components: imgBg and tranOtherReward each give an Image and a VerticalLayoutGroup.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI操作脚本，此文件会被覆盖
/// </summary>
public class uiUIBossBoxDetailWindow : MonoBehaviour
{
	// Attention: editor code snippet, DO NOT modify!!! 
	public UnityEngine.UI.Image imgBg_Image;
	public UnityEngine.UI.VerticalLayoutGroup imgBg_VerticalLayoutGroup;
	public MyText txtBoxName;
	public ButtonPress btnClose;
	public UnityEngine.UI.Image imgBoxIcon;
	public UnityEngine.UI.VerticalLayoutGroup tranProbabilityList;
	public UnityEngine.UI.Image tranOtherReward_Image;
	public UnityEngine.UI.VerticalLayoutGroup tranOtherReward_VerticalLayoutGroup;
	/// <summary>
	/// The path segment must match the prefab's node name exactly as spelled here.
	/// </summary>
	public UnityEngine.UI.GridLayoutGroup tranOhterRewardList;
	public RectTransform Bottom;
	public Button BuyBtn;
	public Image CostIcon;
	public MyText CostCount;
	public VideoButton WatchAdBtn;
	/// <summary>
	/// The countdown text lives under this pressable area, so both paths share the CountDownArea
	/// node.
	/// </summary>
	public ButtonPress CountDownArea;
	public MyText CountDown;


	/// <summary>
	/// Runs when Unity wakes the object, so these references are filled only after that.
	/// </summary>
	void Awake(){
		imgBg_Image = transform.Find("imgBg").GetComponent<UnityEngine.UI.Image>();
		imgBg_VerticalLayoutGroup = transform.Find("imgBg").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		txtBoxName = transform.Find("imgBg/#Top/#titleBg/txtBoxName").GetComponent<MyText>();
		btnClose = transform.Find("imgBg/#Top/btnClose").GetComponent<ButtonPress>();
		imgBoxIcon = transform.Find("imgBg/#Top/#boxShadow/imgBoxIcon").GetComponent<UnityEngine.UI.Image>();
		tranProbabilityList = transform.Find("imgBg/tranProbabilityList").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		tranOtherReward_Image = transform.Find("imgBg/tranOtherReward").GetComponent<UnityEngine.UI.Image>();
		tranOtherReward_VerticalLayoutGroup = transform.Find("imgBg/tranOtherReward").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		tranOhterRewardList = transform.Find("imgBg/tranOtherReward/tranOhterRewardList").GetComponent<UnityEngine.UI.GridLayoutGroup>();
		Bottom = transform.Find("imgBg/Bottom").GetComponent<RectTransform>();
		BuyBtn = transform.Find("imgBg/Bottom/BuyBtn").GetComponent<Button>();
		CostIcon = transform.Find("imgBg/Bottom/BuyBtn/CostIcon").GetComponent<Image>();
		CostCount = transform.Find("imgBg/Bottom/BuyBtn/CostCount").GetComponent<MyText>();
		WatchAdBtn = transform.Find("imgBg/Bottom/WatchAdBtn#").GetComponent<VideoButton>();
		CountDownArea = transform.Find("imgBg/Bottom/CountDownArea").GetComponent<ButtonPress>();
		CountDown = transform.Find("imgBg/Bottom/CountDownArea/CountDown").GetComponent<MyText>();
	}
}
