/*
 * Caches the boss detail window's child components by path under "#Bg" in Awake, grouped as
 * profile, level record, boss data, reward chests and fight button. CloseBtn is a plain Button, so
 * its listener goes through onClick, while the other buttons are ButtonPress. The shadow node
 * supplies both an Image and a BoneFollowerGraphic, and txtPower supplies both a MyText and a
 * ContentSizeFitter.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// UI操作脚本，此文件会被覆盖
/// </summary>
public class uiUIBossDetailWindow : MonoBehaviour
{
	// Attention: editor code snippet, DO NOT modify!!! 
	public UnityEngine.UI.Button CloseBtn;
	public RectTransform BossProfile;
	public UnityEngine.UI.Image shadow_Image;
	/// <summary>
	/// Re-initialized after the portrait skeleton loads, so it follows the new bones.
	/// </summary>
	public BoneFollowerGraphic shadow_BoneFollowerGraphic;
	public SkeletonGraphic spineMonster;
	public MyText BossName;
	public MyText txtDanger;
	public MyText txtSafe;
	public HorizontalLayoutGroup BestAttrList_HorizontalLayoutGroup;
	/// <summary>
	/// Its transform's children are the best-attribute tags that are shown or hidden for each boss.
	/// </summary>
	public ContentSizeFitter BestAttrList_ContentSizeFitter;
	public MyText LevelNum;
	/// <summary>
	/// Rebuilt after the power text changes so the panel fits the new width.
	/// </summary>
	public HorizontalLayoutGroup powerPanel;
	public MyText txtPower_MyText;
	public ContentSizeFitter txtPower_ContentSizeFitter;
	public UnityEngine.UI.Image BossData;
	public ButtonPress InfoBtn;
	/// <summary>
	/// Needs at least six children, one per shown attribute.
	/// </summary>
	public UnityEngine.UI.GridLayoutGroup DataGrid;
	public UnityEngine.UI.Image Reward;
	/// <summary>
	/// Opens the box detail for the regular chest; chestRight opens it for the ad chest.
	/// </summary>
	public ButtonPress chestLeft;
	public ButtonPress chestRight;
	public ButtonPress FightBtn;


	void Awake(){
		// Path segments beginning with '#' are node names as written, as in "#Bg" and the bare "#"
		// nodes.
		CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
		BossProfile = transform.Find("#Bg/BossProfile").GetComponent<RectTransform>();
		shadow_Image = transform.Find("#Bg/BossProfile/#/shadow").GetComponent<UnityEngine.UI.Image>();
		shadow_BoneFollowerGraphic = transform.Find("#Bg/BossProfile/#/shadow").GetComponent<BoneFollowerGraphic>();
		spineMonster = transform.Find("#Bg/BossProfile/#/spineMonster").GetComponent<SkeletonGraphic>();
		BossName = transform.Find("#Bg/BossProfile/#ItemOnRight/#NameTxtParent/BossName").GetComponent<MyText>();
		txtDanger = transform.Find("#Bg/BossProfile/#ItemOnRight/#NameTxtParent/txtDanger").GetComponent<MyText>();
		txtSafe = transform.Find("#Bg/BossProfile/#ItemOnRight/#NameTxtParent/txtSafe").GetComponent<MyText>();
		BestAttrList_HorizontalLayoutGroup = transform.Find("#Bg/BossProfile/#ItemOnRight/BestAttrList").GetComponent<HorizontalLayoutGroup>();
		BestAttrList_ContentSizeFitter = transform.Find("#Bg/BossProfile/#ItemOnRight/BestAttrList").GetComponent<ContentSizeFitter>();
		LevelNum = transform.Find("#Bg/BossProfile/#ItemOnRight/#LevelInfo/LevelNum").GetComponent<MyText>();
		powerPanel = transform.Find("#Bg/BossProfile/#ItemOnRight/#LevelInfo/#RightPanel/#PowerNode/powerPanel").GetComponent<HorizontalLayoutGroup>();
		txtPower_MyText = transform.Find("#Bg/BossProfile/#ItemOnRight/#LevelInfo/#RightPanel/#PowerNode/powerPanel/txtPower").GetComponent<MyText>();
		txtPower_ContentSizeFitter = transform.Find("#Bg/BossProfile/#ItemOnRight/#LevelInfo/#RightPanel/#PowerNode/powerPanel/txtPower").GetComponent<ContentSizeFitter>();
		BossData = transform.Find("#Bg/BossData").GetComponent<UnityEngine.UI.Image>();
		InfoBtn = transform.Find("#Bg/BossData/InfoBtn").GetComponent<ButtonPress>();
		DataGrid = transform.Find("#Bg/BossData/DataGrid").GetComponent<UnityEngine.UI.GridLayoutGroup>();
		Reward = transform.Find("#Bg/Reward").GetComponent<UnityEngine.UI.Image>();
		chestLeft = transform.Find("#Bg/Reward/#/chestLeft").GetComponent<ButtonPress>();
		chestRight = transform.Find("#Bg/Reward/#/chestRight").GetComponent<ButtonPress>();
		FightBtn = transform.Find("#Bg/FightBtn").GetComponent<ButtonPress>();
	}
}
