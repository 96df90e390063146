/*
 * Binds the rank row prefab, which has two subtrees. imgRankItemBg holds the player-row widgets
 * and spineDoorsill holds the threshold widgets, and UIActTerrRankItem toggles between the two.
 * Where one node carries several needed components, each component gets its own field, named with
 * the node name plus a component suffix.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIActTerrRankItem : MonoBehaviour
{
    public Image imgRankItemBg;
    public Image imgRankIcon;
    public MyText txtRank;
    /// <summary>
    /// Only its gameObject is used, handed to the shared player widget's Awake.
    /// </summary>
    public RectTransform CommonPlayerItem;
    public MyText txtPlayerName;
    public Image imgScoreIcon;
    public MyText txtScore;
    public ButtonPress btnRewardBox;
    /// <summary>
    /// Spine-Unity UI skeleton that plays the threshold row's idle and broken animations.
    /// </summary>
    public SkeletonGraphic spineDoorsill;
    public MyText txtRankRange_MyText;
    public BoneFollowerGraphic txtRankRange_BoneFollowerGraphic;
    public MyText txtDoorsillScore_MyText;
    public ContentSizeFitter txtDoorsillScore_ContentSizeFitter;
    public TextSetMaxWidth txtDoorsillScore_TextSetMaxWidth;
    public Image imgDoorsillScoreIcon;
    public ButtonPress btnDoorsill;
    public Image imgBubble;
    public ButtonPress btnCloseTip;
    public MyText txtTips;
    public Image imgArrow_Image;
    public LayoutElement imgArrow_LayoutElement;
    private void Awake()
    {
        imgRankItemBg = this.transform.Find("imgRankItemBg").GetComponent<Image>();
        imgRankIcon = this.transform.Find("imgRankItemBg/imgRankIcon").GetComponent<Image>();
        txtRank = this.transform.Find("imgRankItemBg/txtRank").GetComponent<MyText>();
        CommonPlayerItem = this.transform.Find("imgRankItemBg/CommonPlayerItem#").GetComponent<RectTransform>();
        txtPlayerName = this.transform.Find("imgRankItemBg/txtPlayerName").GetComponent<MyText>();
        imgScoreIcon = this.transform.Find("imgRankItemBg/#txt/imgScoreIcon").GetComponent<Image>();
        txtScore = this.transform.Find("imgRankItemBg/#txt/txtScore").GetComponent<MyText>();
        btnRewardBox = this.transform.Find("imgRankItemBg/#rewardBox/btnRewardBox").GetComponent<ButtonPress>();
        spineDoorsill = this.transform.Find("spineDoorsill").GetComponent<SkeletonGraphic>();
        txtRankRange_MyText = this.transform.Find("spineDoorsill/txtRankRange").GetComponent<MyText>();
        // Same node as the previous line; the second field takes its bone-following component.
        txtRankRange_BoneFollowerGraphic = this.transform.Find("spineDoorsill/txtRankRange").GetComponent<BoneFollowerGraphic>();
        txtDoorsillScore_MyText = this.transform.Find("spineDoorsill/#bgNeedScore/txtDoorsillScore").GetComponent<MyText>();
        txtDoorsillScore_ContentSizeFitter = this.transform.Find("spineDoorsill/#bgNeedScore/txtDoorsillScore").GetComponent<ContentSizeFitter>();
        txtDoorsillScore_TextSetMaxWidth = this.transform.Find("spineDoorsill/#bgNeedScore/txtDoorsillScore").GetComponent<TextSetMaxWidth>();
        imgDoorsillScoreIcon = this.transform.Find("spineDoorsill/#bgNeedScore/txtDoorsillScore/imgDoorsillScoreIcon").GetComponent<Image>();
        btnDoorsill = this.transform.Find("spineDoorsill/btnDoorsill").GetComponent<ButtonPress>();
        // This path is valid only at Awake, because the rank item later reparents the bubble to
        // the rank window while it is shown.
        imgBubble = this.transform.Find("spineDoorsill/imgBubble").GetComponent<Image>();
        btnCloseTip = this.transform.Find("spineDoorsill/imgBubble/btnCloseTip").GetComponent<ButtonPress>();
        txtTips = this.transform.Find("spineDoorsill/imgBubble/txtTips").GetComponent<MyText>();
        imgArrow_Image = this.transform.Find("spineDoorsill/imgBubble/imgArrow").GetComponent<Image>();
        imgArrow_LayoutElement = this.transform.Find("spineDoorsill/imgBubble/imgArrow").GetComponent<LayoutElement>();
    }
}
