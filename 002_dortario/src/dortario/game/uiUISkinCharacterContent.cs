/*
 * Holds the skin list page's widgets, each found by a fixed path under this transform when Awake
 * runs. UISkinCharacterContent reads them: two labels for summed stats, a filler and text for star
 * progress, and the Spine node for animations. It also reads the award icon button and the scroll
 * rect that carries the circular scroll view. Several fields take two different components from
 * the same node.
 */
using UnityEngine;
using UnityEngine.UI;
using Coffee.UIExtensions;
using Spine.Unity;


namespace Dortario.Game;

public class uiUISkinCharacterContent : MonoBehaviour
{
    public MyText BuffInfoLabel1_MyText;
    public ContentSizeFitter BuffInfoLabel1_ContentSizeFitter;
    public MyText BuffInfoLabel2_MyText;
    public ContentSizeFitter BuffInfoLabel2_ContentSizeFitter;
    public Image StarProgressFiller;
    public MyText StarProgressText_MyText;
    public ContentSizeFitter StarProgressText_ContentSizeFitter;
    public SkeletonGraphic SpineNode;
    public ButtonPress StarAwardIcon_ButtonPress;
    public BoneFollowerGraphic StarAwardIcon_BoneFollowerGraphic;
    public ScrollRect SkinScroll;


    void Awake()
    {
        BuffInfoLabel1_MyText = transform.Find("#Content/#Background/#StatisticsBackground/BuffInfoLabel1").GetComponent<MyText>();
        BuffInfoLabel1_ContentSizeFitter = transform.Find("#Content/#Background/#StatisticsBackground/BuffInfoLabel1").GetComponent<ContentSizeFitter>();
        BuffInfoLabel2_MyText = transform.Find("#Content/#Background/#StatisticsBackground/BuffInfoLabel2").GetComponent<MyText>();
        BuffInfoLabel2_ContentSizeFitter = transform.Find("#Content/#Background/#StatisticsBackground/BuffInfoLabel2").GetComponent<ContentSizeFitter>();
        StarProgressFiller = transform.Find("#Content/#Background/#StatisticsBackground/#StarProgressBar/StarProgressFiller").GetComponent<Image>();
        StarProgressText_MyText = transform.Find("#Content/#Background/#StatisticsBackground/#StarProgressBar/StarProgressText").GetComponent<MyText>();
        StarProgressText_ContentSizeFitter = transform.Find("#Content/#Background/#StatisticsBackground/#StarProgressBar/StarProgressText").GetComponent<ContentSizeFitter>();
        SpineNode = transform.Find("#Content/#Background/#StatisticsBackground/SpineNode").GetComponent<SkeletonGraphic>();
        // The award icon is a child of the Spine node and carries a BoneFollowerGraphic, so its
        // position follows a bone of that skeleton. Its world position is passed on when a reward
        // is claimed or the item bubble opens.
        StarAwardIcon_ButtonPress = transform.Find("#Content/#Background/#StatisticsBackground/SpineNode/StarAwardIcon").GetComponent<ButtonPress>();
        StarAwardIcon_BoneFollowerGraphic = transform.Find("#Content/#Background/#StatisticsBackground/SpineNode/StarAwardIcon").GetComponent<BoneFollowerGraphic>();
        SkinScroll = transform.Find("#Content/#Background/SkinScroll").GetComponent<ScrollRect>();
    }
}
