/*
 * View holder for one sprint task row. Awake caches components from fixed child paths for
 * UISprintActTaskItem. progresBar is resized relative to progressBg to show progress. The children
 * of content serve as the reward-cell template and its clones.
 */
using UnityEngine;
using UnityEngine.UI;


///<summary>
///UISprintActTaskItem 
///</sunmary>
public class uiUISprintActTaskItem : MonoBehaviour
{
	public MyText taskName;
	public Image progressBg;
	public Image progresBar;
	public MyText progressText;
	/// <summary>
	/// imgSoldOut marks a claimed task; the row script hides both buttons while it is shown.
	/// </summary>
	public Image imgSoldOut;
	public MyText txtSoldOut;
	public ButtonPress btnRedeem;
	public Image redeemRed;
	public ButtonPress btnJump;
	public ScrollRect scrollRect;
	public RectMask2D mask2D;
	/// <summary>
	/// Its first child is cloned as the reward-cell template, so the prefab must keep at least one.
	/// </summary>
	public GridLayoutGroup content;

	/// <summary>
	/// A renamed or moved child makes the lookup fail and throw in Awake.
	/// </summary>
	private void Awake()
	{
		taskName = transform.Find("#titleNode/taskName").GetComponent<MyText>();
		progressBg = transform.Find("#titleNode/progressBg").GetComponent<Image>();
		progresBar = transform.Find("#titleNode/progressBg/progresBar").GetComponent<Image>();
		progressText = transform.Find("#titleNode/progressBg/progressText").GetComponent<MyText>();
		imgSoldOut = transform.Find("#btnNode/imgSoldOut").GetComponent<Image>();
		txtSoldOut = transform.Find("#btnNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
		btnRedeem = transform.Find("#btnNode/btnRedeem").GetComponent<ButtonPress>();
		redeemRed = transform.Find("#btnNode/btnRedeem/redeemRed").GetComponent<Image>();
		btnJump = transform.Find("#btnNode/btnJump").GetComponent<ButtonPress>();
		scrollRect = transform.Find("scrollRect").GetComponent<ScrollRect>();
		mask2D = transform.Find("scrollRect/mask2D").GetComponent<RectMask2D>();
		content = transform.Find("scrollRect/mask2D/content").GetComponent<GridLayoutGroup>();
	}
}
