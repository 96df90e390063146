/*
 * Connects the slot machine window's scene objects to public fields, so the controller can use
 * them without searching the hierarchy again. Each field is looked up once in Awake by a fixed
 * path under this object's transform.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[Serializable]
public class uiUISlotMachine_Act3 : MonoBehaviour
{
    public MyText name_MyText;
    public ContentSizeFitter name_ContentSizeFitter;
    public ButtonPress btnTip;
    public Spine.Unity.SkeletonGraphic slotMachine;
    public Spine.Unity.SkeletonGraphic slot1;
    public Spine.Unity.SkeletonGraphic slot2;
    public Spine.Unity.SkeletonGraphic slot3;
    public Spine.Unity.SkeletonGraphic cheerful;
    public RectTransform showRewardPosList;
    public HorizontalLayoutGroup multipleBtns;
    public ButtonPress btnClose;
    public RectTransform BtnStartRaffle;
    public RectTransform rewardNode;
    public MyText rewardTxt;
    public Image rewardIcon;
    public MyText rewardCountTxt;
    public MyText multipleTxt;
    public HorizontalLayoutGroup extraReward;
    public MyText txtExtraRewardCount;
    public Image clickerMask_Image;
    public Canvas clickerMask_Canvas;
    public GraphicRaycaster clickerMask_GraphicRaycaster;
    
    /// <summary>
    /// Each lookup needs its path under this transform to exist and to carry the named component. A
    /// missing child makes Find return null, and the chained GetComponent call then throws. Binding
    /// happens in Awake, so the fields are ready before later lifecycle code reads them.
    /// </summary>
    private void Awake()
    {
        // The name node supplies two components, the text and its size fitter.
        name_MyText = transform.Find("#content/name").GetComponent<MyText>();
        name_ContentSizeFitter = transform.Find("#content/name").GetComponent<ContentSizeFitter>();
        btnTip = transform.Find("#content/name/btnTip").GetComponent<ButtonPress>();
        slotMachine = transform.Find("#content/slotMachine").GetComponent<Spine.Unity.SkeletonGraphic>();
        // The trailing '#' in the reel paths is part of the child names and must match the
        // hierarchy exactly.
        slot1 = transform.Find("#content/slotMachine/#list/slot1#").GetComponent<Spine.Unity.SkeletonGraphic>();
        slot2 = transform.Find("#content/slotMachine/#list/slot2#").GetComponent<Spine.Unity.SkeletonGraphic>();
        slot3 = transform.Find("#content/slotMachine/#list/slot3#").GetComponent<Spine.Unity.SkeletonGraphic>();
        cheerful = transform.Find("#content/slotMachine/cheerful").GetComponent<Spine.Unity.SkeletonGraphic>();
        showRewardPosList = transform.Find("#content/slotMachine/showRewardPosList").GetComponent<RectTransform>();
        multipleBtns = transform.Find("#content/#btns/multipleBtns").GetComponent<HorizontalLayoutGroup>();
        btnClose = transform.Find("#content/#btns/btnClose").GetComponent<ButtonPress>();
        BtnStartRaffle = transform.Find("#content/#btns/BtnStartRaffle#").GetComponent<RectTransform>();
        rewardNode = transform.Find("#content/rewardNode").GetComponent<RectTransform>();
        rewardTxt = transform.Find("#content/rewardNode/rewardTxt").GetComponent<MyText>();
        rewardIcon = transform.Find("#content/rewardNode/rewardIcon").GetComponent<Image>();
        rewardCountTxt = transform.Find("#content/rewardNode/rewardCountTxt").GetComponent<MyText>();
        multipleTxt = transform.Find("#content/multipleTxt").GetComponent<MyText>();
        extraReward = transform.Find("#content/extraReward").GetComponent<HorizontalLayoutGroup>();
        txtExtraRewardCount = transform.Find("#content/extraReward/txtExtraRewardCount").GetComponent<MyText>();
        // clickerMask supplies three components: an Image, its own Canvas and a GraphicRaycaster.
        // The controller switches clickerMask_Image on while a spin runs and off once the reward
        // is handled.
        clickerMask_Image = transform.Find("clickerMask").GetComponent<Image>();
        clickerMask_Canvas = transform.Find("clickerMask").GetComponent<Canvas>();
        clickerMask_GraphicRaycaster = transform.Find("clickerMask").GetComponent<GraphicRaycaster>();
    } 
}
