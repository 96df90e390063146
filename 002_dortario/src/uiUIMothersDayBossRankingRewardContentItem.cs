/*
 * Binds the ranking row prefab. Awake finds each child by its path under this transform and caches
 * its component in a public field, and UIMothersDayBossRankingRewardContentItem reads these
 * fields. If a child is renamed or moved in the prefab, Find returns null and the GetComponent
 * call throws.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#pragma warning disable 0219,0414
[AddComponentMenu("")]
public class uiUIMothersDayBossRankingRewardContentItem : MonoBehaviour
{
	public Image Content;
	public MyText RankingText_MyText;
	public ContentSizeFitter RankingText_ContentSizeFitter;
	public Image RankingIcon;
	/// <summary>
	/// The row adds its reward icons under this ScrollRect's content transform.
	/// </summary>
	public ScrollRect ItemArea;
	
	#region Unity
	private void Awake()
	{
		this.Content = this.transform.Find("Content").GetComponent<Image>();
		this.RankingText_MyText = this.transform.Find("Content/RankingText").GetComponent<MyText>();
		this.RankingText_ContentSizeFitter = this.transform.Find("Content/RankingText").GetComponent<ContentSizeFitter>();
		this.RankingIcon = this.transform.Find("Content/RankingIcon").GetComponent<Image>();
		this.ItemArea = this.transform.Find("Content/ItemArea").GetComponent<ScrollRect>();
	}
	#endregion
}
