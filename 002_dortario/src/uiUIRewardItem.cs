/*
 * Binds the large reward cell's child components by hierarchy path in Awake. Every content node
 * lives under the "#Bg" child, with one node group per display kind and a shared txtCount text.
 * spineRewardShow sits directly under the root, outside #Bg, so hiding #Bg leaves it in place.
 * Transform.Find returns null on a missing path, so renaming a child in the prefab makes the
 * matching GetComponent call throw.
 */
using Coffee.UIEffects;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.Feedbacks;

public class uiUIRewardItem : MonoBehaviour
{
    public Image QualityBg;
    public RectTransform PrintNode;
    public Image printIcon;
    public RectTransform PropNode;
    public Image prop;
    public RectTransform TacticalNode;
    public Image TacticalBg;
    public Image TacticalIcon;
    /// <summary>
    /// Only the first child of this list is toggled, based on star count.
    /// </summary>
    public HorizontalLayoutGroup TacticalStarList;
    public RectTransform PetNode;
    public Image PetBg;
    public Image PetIcon;
    public HorizontalLayoutGroup PetStarList;
    public RectTransform AvatarNode;
    public Image streamLight;
    public Image avatar;
    /// <summary>
    /// Shared by the skin and avatar views, which load a skeleton into it and loop an animation.
    /// </summary>
    public SkeletonGraphic spine;
    public MyText txtCount;

    /// <summary>
    /// UIRewardItem plays its "start" animation at normal or double speed.
    /// </summary>
    public SkeletonGraphic spineRewardShow;


    private void Awake()
    {
        QualityBg = transform.Find("#Bg/QualityBg").GetComponent<Image>();
        PrintNode = transform.Find("#Bg/PrintNode").GetComponent<RectTransform>();
        printIcon = transform.Find("#Bg/PrintNode/printIcon").GetComponent<Image>();
        PropNode = transform.Find("#Bg/PropNode").GetComponent<RectTransform>();
        prop = transform.Find("#Bg/PropNode/prop").GetComponent<Image>();
        TacticalNode = transform.Find("#Bg/TacticalNode").GetComponent<RectTransform>();
        TacticalBg = transform.Find("#Bg/TacticalNode/TacticalBg").GetComponent<Image>();
        TacticalIcon = transform.Find("#Bg/TacticalNode/TacticalBg/TacticalIcon").GetComponent<Image>();
        TacticalStarList = transform.Find("#Bg/TacticalNode/TacticalStarList").GetComponent<HorizontalLayoutGroup>();
        PetNode = transform.Find("#Bg/PetNode").GetComponent<RectTransform>();
        PetBg = transform.Find("#Bg/PetNode/PetBg").GetComponent<Image>();
        PetIcon = transform.Find("#Bg/PetNode/PetBg/PetIcon").GetComponent<Image>();
        PetStarList = transform.Find("#Bg/PetNode/PetStarList").GetComponent<HorizontalLayoutGroup>();
        AvatarNode = transform.Find("#Bg/AvatarNode").GetComponent<RectTransform>();
        streamLight = transform.Find("#Bg/AvatarNode/streamLight").GetComponent<Image>();
        avatar = transform.Find("#Bg/AvatarNode/avatar").GetComponent<Image>();
        spine = transform.Find("#Bg/AvatarNode/spine").GetComponent<SkeletonGraphic>();
        txtCount = transform.Find("#Bg/txtCount").GetComponent<MyText>();
        spineRewardShow = transform.Find("spineRewardShow").GetComponent<SkeletonGraphic>();
    }
}
