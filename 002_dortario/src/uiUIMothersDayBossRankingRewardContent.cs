/// <summary>
/// Finds the countdown text, its size fitter and the scroll view by child name in Awake, for
/// UIMothersDayBossRankingRewardContent.
/// </summary>
public class uiUIMothersDayBossRankingRewardContent : UnityEngine.MonoBehaviour 
{
    public MyText CdText_MyText = null;
    public UnityEngine.UI.ContentSizeFitter CdText_ContentSizeFitter = null;
    public UnityEngine.UI.ScrollRect ScrollView = null;
    private void Awake()
    {
        CdText_MyText = transform.Find("CdText").GetComponent<MyText>();
        CdText_ContentSizeFitter = transform.Find("CdText").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        ScrollView = transform.Find("ScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
    }
}
