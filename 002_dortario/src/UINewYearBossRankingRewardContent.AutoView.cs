/*
 * Caches the ranking reward panel's countdown text and scroll view in Awake by fixed child paths;
 * CdText and ScrollView each supply two components from one node.
 */
using UnityEngine;
public class uiUINewYearBossRankingRewardContent : MonoBehaviour
{
public MyText CdText_MyText;
public UnityEngine.UI.ContentSizeFitter CdText_ContentSizeFitter;
public UnityEngine.UI.ScrollRect ScrollView_ScrollRect;
public UnityEngine.UI.Mask ScrollView_Mask;

private void Awake()
{
this.CdText_MyText = this.transform.Find("CdText").GetComponent<MyText>();
this.CdText_ContentSizeFitter = this.transform.Find("CdText").GetComponent<UnityEngine.UI.ContentSizeFitter>();
this.ScrollView_ScrollRect = this.transform.Find("ScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
this.ScrollView_Mask = this.transform.Find("ScrollView").GetComponent<UnityEngine.UI.Mask>();
}
}
