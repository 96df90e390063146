/*
 * Holds the parts of a ranking reward row prefab, which the row element reads through its ui
 * field. Awake finds each part by a fixed child path under "Content". Because Awake assigns every
 * public field, any value set in the inspector is replaced. If a path no longer matches the
 * prefab, Find returns null and the GetComponent call on it throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIChristmasBossRankingRewardContentItem : MonoBehaviour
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
        Content = transform.Find("Content").GetComponent<Image>();
        RankingText_MyText = transform.Find("Content/RankingText").GetComponent<MyText>();
        // RankingText and ItemArea each supply two components from the same child object.
        RankingText_ContentSizeFitter = transform.Find("Content/RankingText").GetComponent<ContentSizeFitter>();
        RankingIcon = transform.Find("Content/RankingIcon").GetComponent<Image>();
        Line = transform.Find("Content/Line").GetComponent<Image>();
        ItemArea_HorizontalLayoutGroup = transform.Find("Content/ItemArea").GetComponent<HorizontalLayoutGroup>();
        ItemArea_ContentSizeFitter = transform.Find("Content/ItemArea").GetComponent<ContentSizeFitter>();
    }
}
