using Dortario.Framework;
using MoreMountains.Feedbacks;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachine_Act6 : MonoBehaviour
{
    public SkeletonGraphic slotMachine;
    public SkeletonGraphic cheerful;
    public RectTransform showRewardPosList;
    public MyText name;
    public MyText mulTxt;
    public ButtonPress btnTip;
    public HorizontalLayoutGroup multipleBtns;
    public ButtonPress btnClose;
    public RectTransform BtnStartRaffle;
    public Image rewardNode;
    public MyText rewardTxt;
    public Image rewardIcon;
    public MyText rewardCountTxt;
    public MyText multipleTxt;
    public HorizontalLayoutGroup extraReward;
    public MyText txtExtraRewardCount;
    public Image clickerMask_Image;
    public Canvas clickerMask_Canvas;
    public GraphicRaycaster clickerMask_GraphicRaycaster;
    void Awake()
    {
        this.slotMachine = this.transform.Find("#content/slotMachine").GetComponent<SkeletonGraphic>();
        this.cheerful = this.transform.Find("#content/slotMachine/cheerful").GetComponent<SkeletonGraphic>();
        this.showRewardPosList = this.transform.Find("#content/slotMachine/showRewardPosList").GetComponent<RectTransform>();
        this.name = this.transform.Find("#content/name").GetComponent<MyText>();
        this.mulTxt = this.transform.Find("#content/#/mulTxt").GetComponent<MyText>();
        this.btnTip = this.transform.Find("#content/btnTip").GetComponent<ButtonPress>();
        this.multipleBtns = this.transform.Find("#content/#btns/multipleBtns").GetComponent<HorizontalLayoutGroup>();
        this.btnClose = this.transform.Find("#content/#btns/btnClose").GetComponent<ButtonPress>();
        this.BtnStartRaffle = this.transform.Find("#content/#btns/BtnStartRaffle#").GetComponent<RectTransform>();
        this.rewardNode = this.transform.Find("#content/rewardNode").GetComponent<Image>();
        this.rewardTxt = this.transform.Find("#content/rewardNode/rewardTxt").GetComponent<MyText>();
        this.rewardIcon = this.transform.Find("#content/rewardNode/rewardIcon").GetComponent<Image>();
        this.rewardCountTxt = this.transform.Find("#content/rewardNode/rewardCountTxt").GetComponent<MyText>();
        this.multipleTxt = this.transform.Find("#content/multipleTxt").GetComponent<MyText>();
        this.extraReward = this.transform.Find("#content/extraReward").GetComponent<HorizontalLayoutGroup>();
        this.txtExtraRewardCount = this.transform.Find("#content/extraReward/txtExtraRewardCount").GetComponent<MyText>();
        this.clickerMask_Image = this.transform.Find("clickerMask").GetComponent<Image>();
        this.clickerMask_Canvas = this.transform.Find("clickerMask").GetComponent<Canvas>();
        this.clickerMask_GraphicRaycaster = this.transform.Find("clickerMask").GetComponent<GraphicRaycaster>();
    }
}
