/*
 * MonoBehaviour that holds the ranking row's child components, resolved in Awake from transform
 * paths under "Content". The controller element reads these fields. A renamed or moved child makes
 * Find return null, and the GetComponent call after it then throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIBirthdayOneBossRankingRewardContentItem : MonoBehaviour 
{  
	public Image Content;
	public MyText RankingText_MyText;
	public ContentSizeFitter RankingText_ContentSizeFitter;
	public Image RankingIcon;
	public Image Line;
	public HorizontalLayoutGroup ItemArea_HorizontalLayoutGroup;
	public ContentSizeFitter ItemArea_ContentSizeFitter;
    private void Awake()
    {
		Content = this.transform.Find("Content").GetComponent<Image>();
		RankingText_MyText = this.transform.Find("Content/RankingText").GetComponent<MyText>();
		// The RankingText and ItemArea nodes each carry two components, fetched through separate
		// Find calls on the same path.
		RankingText_ContentSizeFitter = this.transform.Find("Content/RankingText").GetComponent<ContentSizeFitter>();
		RankingIcon = this.transform.Find("Content/RankingIcon").GetComponent<Image>();
		Line = this.transform.Find("Content/Line").GetComponent<Image>();
		ItemArea_HorizontalLayoutGroup = this.transform.Find("Content/ItemArea").GetComponent<HorizontalLayoutGroup>();
		ItemArea_ContentSizeFitter = this.transform.Find("Content/ItemArea").GetComponent<ContentSizeFitter>();
    }
 }
