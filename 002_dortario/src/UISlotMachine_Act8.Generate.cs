/*
 * Binds the activity-8 slot machine prefab's parts to public fields on Awake. These are the title,
 * tip button, Spine slot machine, reward anchor list, three multiplier nodes with their buttons
 * and labels, the close and raffle buttons, the weekly-rank extra reward row and the click mask.
 * Each path is resolved from this object's transform, and a missing child makes its GetComponent
 * call throw.
 */
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using Spine.Unity;

public class uiUISlotMachine_Act8 : MonoBehaviour
{
    /// <summary>
    /// Inside this type, this field hides the inherited Object.name, so "name" here refers to the
    /// text component.
    /// </summary>
    public MyText name;
    public ButtonPress btnTip;
    public SkeletonGraphic slotMachine;
    public RectTransform showRewardPosList;
    /// <summary>
    /// Unlike the activity-7 prefab, which uses a layout group, this row is a plain RectTransform.
    /// UISlotMachine_Act8 sets each node's localPosition itself and hides node 2 when the third
    /// multiple is locked.
    /// </summary>
    public RectTransform multipleBtns;
    public RectTransform multipleNode1;
    public ButtonPress multipleBtn1;
    public MyText multipleBtn1Txt;
    public RectTransform multipleNode2;
    public ButtonPress multipleBtn2;
    public MyText multipleBtn2Txt;
    public RectTransform multipleNode3;
    public ButtonPress multipleBtn3;
    public MyText multipleBtn3Txt;
    public ButtonPress btnClose;
    public RectTransform BtnStartRaffle;
    public HorizontalLayoutGroup extraReward;
    public MyText txtExtraRewardCount;
    public Image clickerMask_Image;
    public Canvas clickerMask_Canvas;
    public GraphicRaycaster clickerMask_GraphicRaycaster;

    private void Awake()
    {
        name = transform.Find("#content/name")
            .GetComponent<MyText>();
        btnTip = transform.Find("#content/name/btnTip")
            .GetComponent<ButtonPress>();
        slotMachine = transform.Find("#content/slotMachine")
            .GetComponent<SkeletonGraphic>();
        showRewardPosList = transform.Find("#content/slotMachine/showRewardPosList")
            .GetComponent<RectTransform>();
        multipleBtns = transform.Find("#content/#btns/multipleBtns")
            .GetComponent<RectTransform>();
        // Each node wraps a button, and each button wraps its label. The label path must therefore
        // stay nested under the button path.
        multipleNode1 = transform.Find("#content/#btns/multipleBtns/multipleNode1")
            .GetComponent<RectTransform>();
        multipleBtn1 = transform.Find("#content/#btns/multipleBtns/multipleNode1/multipleBtn1")
            .GetComponent<ButtonPress>();
        multipleBtn1Txt = transform.Find("#content/#btns/multipleBtns/multipleNode1/multipleBtn1/multipleBtn1Txt")
            .GetComponent<MyText>();
        multipleNode2 = transform.Find("#content/#btns/multipleBtns/multipleNode2")
            .GetComponent<RectTransform>();
        multipleBtn2 = transform.Find("#content/#btns/multipleBtns/multipleNode2/multipleBtn2")
            .GetComponent<ButtonPress>();
        multipleBtn2Txt = transform.Find("#content/#btns/multipleBtns/multipleNode2/multipleBtn2/multipleBtn2Txt")
            .GetComponent<MyText>();
        multipleNode3 = transform.Find("#content/#btns/multipleBtns/multipleNode3")
            .GetComponent<RectTransform>();
        multipleBtn3 = transform.Find("#content/#btns/multipleBtns/multipleNode3/multipleBtn3")
            .GetComponent<ButtonPress>();
        multipleBtn3Txt = transform.Find("#content/#btns/multipleBtns/multipleNode3/multipleBtn3/multipleBtn3Txt")
            .GetComponent<MyText>();
        btnClose = transform.Find("#content/#btns/btnClose")
            .GetComponent<ButtonPress>();
        BtnStartRaffle = transform.Find("#content/#btns/BtnStartRaffle#")
            .GetComponent<RectTransform>();
        extraReward = transform.Find("#content/extraReward")
            .GetComponent<HorizontalLayoutGroup>();
        txtExtraRewardCount = transform.Find("#content/extraReward/txtExtraRewardCount")
            .GetComponent<MyText>();
        // Image, Canvas and GraphicRaycaster all come from the one clickerMask node.
        clickerMask_Image = transform.Find("clickerMask")
            .GetComponent<Image>();
        clickerMask_Canvas = transform.Find("clickerMask")
            .GetComponent<Canvas>();
        clickerMask_GraphicRaycaster = transform.Find("clickerMask")
            .GetComponent<GraphicRaycaster>();
    }
}
