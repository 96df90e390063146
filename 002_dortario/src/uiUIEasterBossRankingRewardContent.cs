/*
 * Holds the ranking reward content's countdown text and scroll view, found by path in Awake from
 * the direct children CdText and ScrollView.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterBossRankingRewardContent : MonoBehaviour
{
    public MyText CdText_MyText;
    public ContentSizeFitter CdText_ContentSizeFitter;
    public ScrollRect ScrollView;
    private void Awake()
    {
        CdText_MyText =  transform.Find("CdText").GetComponent<MyText>();
        CdText_ContentSizeFitter =  transform.Find("CdText").GetComponent<ContentSizeFitter>();
        ScrollView =  transform.Find("ScrollView").GetComponent<ScrollRect>();

    }
}
