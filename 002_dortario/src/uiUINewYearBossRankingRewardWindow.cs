/*
 * Binds the ranking reward window prefab's children by path in Awake. These are the close button,
 * the tab and content areas that receive created elements, and the my-ranking area's rank text,
 * rank icon, reward row and claim button. The paths must match the prefab hierarchy, including the
 * nodes prefixed with #.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUINewYearBossRankingRewardWindow: MonoBehaviour
{
    public ButtonPress CloseButton;
    public HorizontalLayoutGroup TabArea;
    public Image ContentArea;
    public MyText MyRankingValue;
    public Image MyRankingIcon;
    public HorizontalLayoutGroup AwardArea_HorizontalLayoutGroup;
    public ContentSizeFitter AwardArea_ContentSizeFitter;
    public ButtonPress ClaimButton;
    public MyText ClaimText;

    private void Awake()
    {
        this.CloseButton = base.transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        this.TabArea = base.transform.Find("#Content/TabArea").GetComponent<HorizontalLayoutGroup>();
        this.ContentArea = base.transform.Find("#Content/ContentArea").GetComponent<Image>();
        this.MyRankingValue = base.transform.Find("#Content/#MyRankingArea/MyRankingValue").GetComponent<MyText>();
        this.MyRankingIcon = base.transform.Find("#Content/#MyRankingArea/MyRankingIcon").GetComponent<Image>();
        // Both fields point at the same AwardArea node, whose transform is the parent for created
        // reward icons.
        this.AwardArea_HorizontalLayoutGroup = base.transform.Find("#Content/#MyRankingArea/AwardArea").GetComponent<HorizontalLayoutGroup>();
        this.AwardArea_ContentSizeFitter = base.transform.Find("#Content/#MyRankingArea/AwardArea").GetComponent<ContentSizeFitter>();
        this.ClaimButton = base.transform.Find("#Content/#MyRankingArea/ClaimButton").GetComponent<ButtonPress>();
        this.ClaimText = base.transform.Find("#Content/#MyRankingArea/ClaimButton/ClaimText").GetComponent<MyText>();
    }
}
