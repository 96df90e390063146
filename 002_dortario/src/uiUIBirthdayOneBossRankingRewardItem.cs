/*
 * Holds references to a reward item's clickable background, icon and number text, resolved in
 * Awake from child paths under "Background".
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIBirthdayOneBossRankingRewardItem : MonoBehaviour 
{  
	public ButtonPress Background;
	public Image Icon;
	public MyText Number_MyText;
	public ContentSizeFitter Number_ContentSizeFitter;
    private void Awake()
    {
		Background = this.transform.Find("Background").GetComponent<ButtonPress>();
		Icon = this.transform.Find("Background/Icon").GetComponent<Image>();
		Number_MyText = this.transform.Find("Background/Number").GetComponent<MyText>();
		Number_ContentSizeFitter = this.transform.Find("Background/Number").GetComponent<ContentSizeFitter>();
    }
 }
