/*
 * Binds the activity-7 slot machine prefab's parts to public fields once Awake runs. The paths are
 * relative to this object, with "/" separating levels. The Spine skeletons, reward display,
 * multiplier row, buttons and masks all sit under "#content", except the click mask, reward mask
 * and ball. Transform.Find returns null when a child is missing, so a renamed node makes the
 * GetComponent call that follows it throw here.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using Spine.Unity;

public class uiUISlotMachine_Act7 : MonoBehaviour
{
    public SkeletonGraphic slotMachine;
    public SkeletonGraphic cheerful;
    public RectTransform showRewardPosList;
    public HorizontalLayoutGroup multipleBtns;
    public ButtonPress btnClose;
    public RectTransform BtnStartRaffle;
    public Image rewardNode;
    public MyText rewardTxt;
    public Image rewardIcon;
    public MyText rewardCountTxt;
    public ButtonPress btnTip;
    public HorizontalLayoutGroup extraReward;
    public MyText txtExtraRewardCount;
    public Image clickerMask_Image;
    public Canvas clickerMask_Canvas;
    public GraphicRaycaster clickerMask_GraphicRaycaster;
    public Image showRewardMask;
    public SkeletonGraphic spineBall;

    private void Awake()
    {
        slotMachine = transform.Find("#content/slotMachine").GetComponent<SkeletonGraphic>();
        cheerful = transform.Find("#content/slotMachine/cheerful").GetComponent<SkeletonGraphic>();
        showRewardPosList = transform.Find("#content/slotMachine/showRewardPosList").GetComponent<RectTransform>();
        multipleBtns = transform.Find("#content/#btns/multipleBtns").GetComponent<HorizontalLayoutGroup>();
        btnClose = transform.Find("#content/#btns/btnClose").GetComponent<ButtonPress>();
        // The child is named with a trailing "#", and the path must match it exactly.
        BtnStartRaffle = transform.Find("#content/#btns/BtnStartRaffle#").GetComponent<RectTransform>();
        rewardNode = transform.Find("#content/rewardNode").GetComponent<Image>();
        rewardTxt = transform.Find("#content/rewardNode/rewardTxt").GetComponent<MyText>();
        rewardIcon = transform.Find("#content/rewardNode/rewardIcon").GetComponent<Image>();
        rewardCountTxt = transform.Find("#content/rewardNode/rewardCountTxt").GetComponent<MyText>();
        btnTip = transform.Find("#content/btnTip").GetComponent<ButtonPress>();
        extraReward = transform.Find("#content/extraReward").GetComponent<HorizontalLayoutGroup>();
        txtExtraRewardCount = transform.Find("#content/extraReward/txtExtraRewardCount").GetComponent<MyText>();
        // Three components are read from the same clickerMask node, so hiding or showing that node
        // affects its image, canvas and raycaster together.
        clickerMask_Image = transform.Find("clickerMask").GetComponent<Image>();
        clickerMask_Canvas = transform.Find("clickerMask").GetComponent<Canvas>();
        clickerMask_GraphicRaycaster = transform.Find("clickerMask").GetComponent<GraphicRaycaster>();
        showRewardMask = transform.Find("showRewardMask").GetComponent<Image>();
        spineBall = transform.Find("spineBall").GetComponent<SkeletonGraphic>();
    }
}
