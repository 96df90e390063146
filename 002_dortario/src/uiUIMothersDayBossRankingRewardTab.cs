/*
 * Binds the tab prefab's children to fields in Awake by path lookup. Two sibling backgrounds each
 * hold a label, and UIMothersDayBossRankingRewardTab shows exactly one of them through
 * ChangeState.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#pragma warning disable 0219,0414
[AddComponentMenu("")]
public class uiUIMothersDayBossRankingRewardTab : MonoBehaviour
{
	public Image ActiveBackground;
	public MyText ActiveTabText_MyText;
	public ContentSizeFitter ActiveTabText_ContentSizeFitter;
	public ButtonPress InActiveBackground;
	public MyText InActiveTabText_MyText;
	public ContentSizeFitter InActiveTabText_ContentSizeFitter;
	
	#region Unity
	private void Awake()
	{
		this.ActiveBackground = this.transform.Find("ActiveBackground").GetComponent<Image>();
		this.ActiveTabText_MyText = this.transform.Find("ActiveBackground/ActiveTabText").GetComponent<MyText>();
		this.ActiveTabText_ContentSizeFitter = this.transform.Find("ActiveBackground/ActiveTabText").GetComponent<ContentSizeFitter>();
		// Only the inactive background is a ButtonPress, so only a tab that is not currently
		// selected can be clicked to raise the tab-change event.
		this.InActiveBackground = this.transform.Find("InActiveBackground").GetComponent<ButtonPress>();
		this.InActiveTabText_MyText = this.transform.Find("InActiveBackground/InActiveTabText").GetComponent<MyText>();
		this.InActiveTabText_ContentSizeFitter = this.transform.Find("InActiveBackground/InActiveTabText").GetComponent<ContentSizeFitter>();
	}
	#endregion
}
