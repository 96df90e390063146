/// <summary>
/// Binds the player-info bubble's widgets by path in Awake, so the window can position and fill
/// them. Everything hangs under the bg rect that the window moves.
/// </summary>
public class uiUIWeeklyRankPlayerInfoWindow : UnityEngine.MonoBehaviour
{
    public UnityEngine.RectTransform bg;
    public UnityEngine.UI.Image arrowShadowNode;
    public UnityEngine.UI.Image arrowNode;
    public MyText nameTxt;
    public MyText scoreTxt;
    public MyText mapLevelTxt;
    public MyText rankTxt;
    private void Awake()
    {
        this.bg = this.transform.Find("bg").GetComponent<UnityEngine.RectTransform>();
        // The shadow arrow sits directly under bg, and the main arrow under bg/#content. The
        // window sets both X positions.
        this.arrowShadowNode = this.transform.Find("bg/arrowShadowNode").GetComponent<UnityEngine.UI.Image>();
        this.arrowNode = this.transform.Find("bg/#content/arrowNode").GetComponent<UnityEngine.UI.Image>();
        this.nameTxt = this.transform.Find("bg/#content/nameTxt").GetComponent<MyText>();
        this.scoreTxt = this.transform.Find("bg/#content/#scoreBg/scoreTxt").GetComponent<MyText>();
        this.mapLevelTxt = this.transform.Find("bg/#content/#mapBg/mapLevelTxt").GetComponent<MyText>();
        // The path goes through a child literally named "#".
        this.rankTxt = this.transform.Find("bg/#content/#/rankTxt").GetComponent<MyText>();
    }
}
