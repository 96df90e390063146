/*
 * Holds references to the manager list item's child widgets, looked up by fixed hierarchy paths in
 * Awake, for UIManagerDirItem to drive.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIManagerDirItem : MonoBehaviour
{
	public ButtonPress BtnBg;
	public Image UpNodeBg;
	public MyText SkillName;
	public Image SkillIconBg;
	public Image SkillIconBg2;
	public Image SkillIcon;
	public Image ManagerIcon;
	public MyText ManagerName;
	public MyText ManagerLv;
	public Image ProgressNode;
	public RectMask2D ProgressBar;
	public MyText PieceNum;
	public Image UpgradeIcon;
	public Image LockNode;
	public Image New;
	public Image orangeArrow;
	void Awake()
	{
		// Each path must match the prefab: Transform.Find returns null for a missing child, and
		// the GetComponent call on it then throws. SkillIcon sits inside SkillIconBg2, and
		// ProgressBar is a RectMask2D whose width sets the visible fill. UpgradeIcon lies inside
		// ProgressNode, so hiding the node hides it too.
		BtnBg = transform.Find("BtnBg").GetComponent<ButtonPress>();
		UpNodeBg = transform.Find("BtnBg/#UpNode/UpNodeBg").GetComponent<Image>();
		SkillName = transform.Find("BtnBg/#UpNode/UpNodeBg/SkillName").GetComponent<MyText>();
		SkillIconBg = transform.Find("BtnBg/#UpNode/SkillIconBg").GetComponent<Image>();
		SkillIconBg2 = transform.Find("BtnBg/#UpNode/SkillIconBg2").GetComponent<Image>();
		SkillIcon = transform.Find("BtnBg/#UpNode/SkillIconBg2/SkillIcon").GetComponent<Image>();
		ManagerIcon = transform.Find("BtnBg/#MainNode/ManagerIcon").GetComponent<Image>();
		ManagerName = transform.Find("BtnBg/#MainNode/ManagerName").GetComponent<MyText>();
		ManagerLv = transform.Find("BtnBg/#MainNode/ManagerLv").GetComponent<MyText>();
		ProgressNode = transform.Find("BtnBg/#MainNode/ProgressNode").GetComponent<Image>();
		ProgressBar = transform.Find("BtnBg/#MainNode/ProgressNode/ProgressBar").GetComponent<RectMask2D>();
		PieceNum = transform.Find("BtnBg/#MainNode/ProgressNode/PieceNum").GetComponent<MyText>();
		UpgradeIcon = transform.Find("BtnBg/#MainNode/ProgressNode/UpgradeIcon").GetComponent<Image>();
		LockNode = transform.Find("BtnBg/#MainNode/LockNode").GetComponent<Image>();
		New = transform.Find("BtnBg/#MainNode/New").GetComponent<Image>();
		orangeArrow = transform.Find("BtnBg/#MainNode/orangeArrow").GetComponent<Image>();
	}
}
