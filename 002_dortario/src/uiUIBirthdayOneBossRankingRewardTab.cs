/*
 * Holds references to the tab's two background states and their labels, resolved in Awake from
 * child paths. The controller fills both labels with the same text and toggles the backgrounds.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIBirthdayOneBossRankingRewardTab : MonoBehaviour 
{  
	public Image ActiveBackground;
	public MyText ActiveTabText_MyText;
	public ContentSizeFitter ActiveTabText_ContentSizeFitter;
	public ButtonPress InActiveBackground;
	public MyText InActiveTabText_MyText;
	public ContentSizeFitter InActiveTabText_ContentSizeFitter;
    private void Awake()
    {
		ActiveBackground = this.transform.Find("ActiveBackground").GetComponent<Image>();
		ActiveTabText_MyText = this.transform.Find("ActiveBackground/ActiveTabText").GetComponent<MyText>();
		ActiveTabText_ContentSizeFitter = this.transform.Find("ActiveBackground/ActiveTabText").GetComponent<ContentSizeFitter>();
		// Only the inactive background is a ButtonPress; its click listener is what raises the
		// tab-changed event.
		InActiveBackground = this.transform.Find("InActiveBackground").GetComponent<ButtonPress>();
		InActiveTabText_MyText = this.transform.Find("InActiveBackground/InActiveTabText").GetComponent<MyText>();
		InActiveTabText_ContentSizeFitter = this.transform.Find("InActiveBackground/InActiveTabText").GetComponent<ContentSizeFitter>();
    }
 }
