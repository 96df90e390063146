/// <summary>
/// Binds a podium item's widgets by path in Awake for UIWeeklyRankTop3Item. The spine effects and
/// button are direct children of the item, while the head widget, self badge and score parts are
/// nested. A wrong path makes the GetComponent call throw.
/// </summary>
public class uiUIWeeklyRankTop3Item : UnityEngine.MonoBehaviour
{
    public Spine.Unity.SkeletonGraphic spineHeadBg;
    public UnityEngine.UI.Image imgHeadBg;
    public UnityEngine.RectTransform CommonPlayerItem;
    public UnityEngine.UI.Image imgIsSelf;
    public Spine.Unity.SkeletonGraphic spineChestBg;
    public ButtonPress BtnChest;
    public MyText nameTxt;
    /// <summary>
    /// The group holding icon and score is the rect that PlayAnimation scales to zero and back.
    /// </summary>
    public UnityEngine.RectTransform group;
    public UnityEngine.UI.Image icon;
    public MyText scoreTxt;
    private void Awake()
    {
        // Both spine nodes are SkeletonGraphic components, the UI-canvas renderer from Spine's
        // Unity runtime.
        this.spineHeadBg = this.transform.Find("spineHeadBg").GetComponent<Spine.Unity.SkeletonGraphic>();
        this.imgHeadBg = this.transform.Find("imgHeadBg").GetComponent<UnityEngine.UI.Image>();
        // Like the list row, the head widget's node name ends in a literal "#".
        this.CommonPlayerItem = this.transform.Find("imgHeadBg/CommonPlayerItem#").GetComponent<UnityEngine.RectTransform>();
        this.imgIsSelf = this.transform.Find("imgHeadBg/imgIsSelf").GetComponent<UnityEngine.UI.Image>();
        this.spineChestBg = this.transform.Find("spineChestBg").GetComponent<Spine.Unity.SkeletonGraphic>();
        this.BtnChest = this.transform.Find("BtnChest").GetComponent<ButtonPress>();
        this.nameTxt = this.transform.Find("nameTxt").GetComponent<MyText>();
        this.group = this.transform.Find("#scoreBg/group").GetComponent<UnityEngine.RectTransform>();
        this.icon = this.transform.Find("#scoreBg/group/icon").GetComponent<UnityEngine.UI.Image>();
        this.scoreTxt = this.transform.Find("#scoreBg/group/scoreTxt").GetComponent<MyText>();
    }
}
