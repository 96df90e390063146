/*
 * Holds one ranking reward row's widgets, found by path under the Content child in Awake.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterBossRankingRewardContentItem : MonoBehaviour
{
    public Image Content;
    public MyText RankingText_MyText;
    public ContentSizeFitter RankingText_ContentSizeFitter;
    public Image RankingIcon;
    public ScrollRect ItemArea;
    private void Awake()
    {
        Content =  transform.Find("Content").GetComponent<Image>();
        RankingText_MyText =  transform.Find("Content/RankingText").GetComponent<MyText>();
        RankingText_ContentSizeFitter =  transform.Find("Content/RankingText").GetComponent<ContentSizeFitter>();
        RankingIcon =  transform.Find("Content/RankingIcon").GetComponent<Image>();
        // ItemArea's content transform is the parent that the row creates its reward icons under.
        ItemArea =  transform.Find("Content/ItemArea").GetComponent<ScrollRect>();

    }
}
