/*
 * Holds the parts of the ranking reward window prefab, found in Awake by fixed paths under
 * "#Content". The tab area and the content area are parents for elements the window creates at
 * runtime. The own-rank text, icon, award area and claim button all sit under
 * "#Content/#MyRankingArea". If a path no longer matches the prefab, the GetComponent call on the
 * null result throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIChristmasBossRankingRewardWindow : MonoBehaviour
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
        CloseButton = transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        TabArea = transform.Find("#Content/TabArea").GetComponent<HorizontalLayoutGroup>();
        // ContentArea is used only for its transform, as the parent of the content element.
        ContentArea = transform.Find("#Content/ContentArea").GetComponent<Image>();
        MyRankingValue = transform.Find("#Content/#MyRankingArea/MyRankingValue").GetComponent<MyText>();
        MyRankingIcon = transform.Find("#Content/#MyRankingArea/MyRankingIcon").GetComponent<Image>();
        AwardArea_HorizontalLayoutGroup = transform.Find("#Content/#MyRankingArea/AwardArea").GetComponent<HorizontalLayoutGroup>();
        AwardArea_ContentSizeFitter = transform.Find("#Content/#MyRankingArea/AwardArea").GetComponent<ContentSizeFitter>();
        ClaimButton = transform.Find("#Content/#MyRankingArea/ClaimButton").GetComponent<ButtonPress>();
        // ClaimText is a child of ClaimButton, so hiding the button hides its text too.
        ClaimText = transform.Find("#Content/#MyRankingArea/ClaimButton/ClaimText").GetComponent<MyText>();
    }
}
