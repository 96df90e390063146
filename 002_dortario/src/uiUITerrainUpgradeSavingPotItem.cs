/*
 * Resolves the saving-pot panel's child components by fixed hierarchy paths in Awake and stores
 * them in public fields, which UITerrainUpgradeSavingPotItem reads through its ui binding. Each
 * lookup chains Transform.Find with GetComponent, so a renamed or moved node throws a
 * NullReferenceException in Awake rather than leaving a null field. Several nodes are looked up
 * twice to fetch two components each, such as FullBubble's image and its vertical layout.
 */
using UnityEngine;
using UnityEngine.UI;

using Spine;
using DG.Tweening;
using Spine.Unity;

public class uiUITerrainUpgradeSavingPotItem : MonoBehaviour
{
    public Slider ProgressBar;
    public MyText AccumulateCount;
    public MyText DiamondMaxCount;
    public MyText Desc;
    public SkeletonGraphic Anim;
    public Button AnimBtn;
    public Image DiamondBubble;
    public MyText BubbleDiamondCount;
    public Image FullBubble_Image;
    public VerticalLayoutGroup FullBubble_VerticalLayoutGroup;
    public MyText FullBubbleDesc_MyText;
    public ContentSizeFitter FullBubbleDesc_ContentSizeFitter;
    public Image Arrow_Image;
    public LayoutElement Arrow_LayoutElement;
    public ButtonPress OpenButton;
    public Image CornerIcon;

    private void Awake()
    {
        ProgressBar = this.transform.Find("ProgressBar").GetComponent<UnityEngine.UI.Slider>();
        AccumulateCount = this.transform.Find("ProgressBar/AccumulateCount").GetComponent<MyText>();
        DiamondMaxCount = this.transform.Find("ProgressBar/DiamondMaxCount").GetComponent<MyText>();
        Desc = this.transform.Find("Desc").GetComponent<MyText>();
        // Anim is a Spine SkeletonGraphic. The item class sets its playback speed and plays clips
        // on it. AnimBtn is its child, so clicks on the pig reach the button.
        Anim = this.transform.Find("Anim").GetComponent<Spine.Unity.SkeletonGraphic>();
        AnimBtn = this.transform.Find("Anim/AnimBtn").GetComponent<UnityEngine.UI.Button>();
        DiamondBubble = this.transform.Find("DiamondBubble").GetComponent<UnityEngine.UI.Image>();
        BubbleDiamondCount = this.transform.Find("DiamondBubble/BubbleDiamondCount").GetComponent<MyText>();
        FullBubble_Image = this.transform.Find("FullBubble").GetComponent<UnityEngine.UI.Image>();
        FullBubble_VerticalLayoutGroup = this.transform.Find("FullBubble").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        FullBubbleDesc_MyText = this.transform.Find("FullBubble/FullBubbleDesc").GetComponent<MyText>();
        FullBubbleDesc_ContentSizeFitter = this.transform.Find("FullBubble/FullBubbleDesc").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        // The arrow sits under a child literally named # inside FullBubble, so both arrow lookups
        // depend on that path.
        Arrow_Image = this.transform.Find("FullBubble/#/Arrow").GetComponent<UnityEngine.UI.Image>();
        Arrow_LayoutElement = this.transform.Find("FullBubble/#/Arrow").GetComponent<UnityEngine.UI.LayoutElement>();
        // OpenButton is a ButtonPress, not a Button, yet the item class attaches its click
        // listener through onClick in the same way.
        OpenButton = this.transform.Find("OpenButton").GetComponent<ButtonPress>();
        CornerIcon = this.transform.Find("OpenButton/CornerIcon").GetComponent<UnityEngine.UI.Image>();
    }
}
