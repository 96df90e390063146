/*
 * Finds the ranking reward content's countdown text and scroll view by path in Unity's Awake. The
 * scroll view's GameObject also carries the UICircularScrollView that the element uses.
 */
using UnityEngine;

public class uiUIChristmasBossRankingRewardContent : MonoBehaviour
{
	public MyText CdText_MyText;
	public UnityEngine.UI.ContentSizeFitter CdText_ContentSizeFitter;
	public UnityEngine.UI.ScrollRect ScrollView_ScrollRect;
	public UnityEngine.UI.Mask ScrollView_Mask;


	void Awake()
	{
		var tmpRectTransform = transform;
		CdText_MyText = tmpRectTransform.Find("CdText").GetComponent<MyText>();
		CdText_ContentSizeFitter = tmpRectTransform.Find("CdText").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		ScrollView_ScrollRect = tmpRectTransform.Find("ScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
		ScrollView_Mask = tmpRectTransform.Find("ScrollView").GetComponent<UnityEngine.UI.Mask>();
	}
}
