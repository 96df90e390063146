/// <summary>
/// Binds one rank row's widgets by path in Awake, all below the imgRankItemBg child, so
/// UIWeeklyRankItem can reach them as fields. A renamed or moved node makes Find return null and
/// the GetComponent call throw.
/// </summary>
public class uiUIWeeklyRankItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image imgRankItemBg;
    public MyText txtRank;
    public UnityEngine.RectTransform CommonPlayerItem;
    public MyText txtPlayerName;
    public UnityEngine.UI.Image scoreBg;
    public MyText scoreTxt;
    public UnityEngine.UI.Image imgRewardBoxBg;
    public ButtonPress btnRewardBox;
    private void Awake()
    {
        this.imgRankItemBg = this.transform.Find("imgRankItemBg").GetComponent<UnityEngine.UI.Image>();
        this.txtRank = this.transform.Find("imgRankItemBg/txtRank").GetComponent<MyText>();
        // The node name includes the trailing "#", and Find matches it literally.
        this.CommonPlayerItem = this.transform.Find("imgRankItemBg/CommonPlayerItem#").GetComponent<UnityEngine.RectTransform>();
        this.txtPlayerName = this.transform.Find("imgRankItemBg/txtPlayerName").GetComponent<MyText>();
        this.scoreBg = this.transform.Find("imgRankItemBg/scoreBg").GetComponent<UnityEngine.UI.Image>();
        this.scoreTxt = this.transform.Find("imgRankItemBg/scoreBg/scoreTxt").GetComponent<MyText>();
        this.imgRewardBoxBg = this.transform.Find("imgRankItemBg/imgRewardBoxBg").GetComponent<UnityEngine.UI.Image>();
        // The reward button is nested inside its background image. That background is the one
        // recoloured for the self row.
        this.btnRewardBox = this.transform.Find("imgRankItemBg/imgRewardBoxBg/btnRewardBox").GetComponent<ButtonPress>();
    }
}
