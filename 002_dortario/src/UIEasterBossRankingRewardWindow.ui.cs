/*
 * Binds the Easter boss ranking reward window's view. Awake looks up each public field at a fixed
 * child path under this transform and caches the component found there, for the window logic to
 * use once Awake has run. Awake overwrites every field, so Inspector values are replaced. A
 * missing path makes Find return null, so that GetComponent throws and the later fields stay
 * unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterBossRankingRewardWindow : MonoBehaviour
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
    void Awake()
    {
        var tr = transform;
        CloseButton = tr.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        TabArea = tr.Find("#Content/TabArea").GetComponent<HorizontalLayoutGroup>();
        ContentArea = tr.Find("#Content/ContentArea").GetComponent<Image>();
        MyRankingValue = tr.Find("#Content/#BottomBackground/#MyRankingArea/MyRankingValue").GetComponent<MyText>();
        MyRankingIcon = tr.Find("#Content/#BottomBackground/#MyRankingArea/MyRankingIcon").GetComponent<Image>();
        // AwardArea carries both a layout group and a size fitter, so the same node is looked up
        // twice, once per component.
        AwardArea_HorizontalLayoutGroup = tr.Find("#Content/#BottomBackground/#MyRankingArea/AwardArea").GetComponent<HorizontalLayoutGroup>();
        AwardArea_ContentSizeFitter = tr.Find("#Content/#BottomBackground/#MyRankingArea/AwardArea").GetComponent<ContentSizeFitter>();
        ClaimButton = tr.Find("#Content/#BottomBackground/#MyRankingArea/ClaimButton").GetComponent<ButtonPress>();
        ClaimText = tr.Find("#Content/#BottomBackground/#MyRankingArea/ClaimButton/ClaimText").GetComponent<MyText>();
    }
}
