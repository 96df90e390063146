/*
 * Holds references to the slot machine window's child components. Awake fills each one by finding
 * the child at its path under this transform and taking the component of the listed type,
 * overwriting whatever the field held. UISlotMachine_Act1 reads these fields through its ui
 * binding.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
/// <summary>
/// 此文件为自动生成，请勿修改，否则将被覆盖 
/// </summary>
public class uiUISlotMachine_Act1 : MonoBehaviour
{
public MyText GameObject;
public SkeletonGraphic slotMachine;
public RectTransform litemLists;
public SkeletonGraphic cheerful;
public RectTransform showRewardPosList;
public ButtonPress btnTip;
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
void Awake()
{
// Transform.Find returns null for a path that doesn't exist, so a renamed or moved child makes the
// GetComponent call on that line throw.
GameObject = transform.Find("#content/GameObject").GetComponent<MyText>();
slotMachine = transform.Find("#content/slotMachine").GetComponent<SkeletonGraphic>();
litemLists = transform.Find("#content/slotMachine/litemLists#").GetComponent<RectTransform>();
cheerful = transform.Find("#content/slotMachine/cheerful").GetComponent<SkeletonGraphic>();
showRewardPosList = transform.Find("#content/slotMachine/showRewardPosList").GetComponent<RectTransform>();
btnTip = transform.Find("#content/slotMachine/btnTip").GetComponent<ButtonPress>();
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
// The click mask object carries three components, each fetched separately from the same child.
clickerMask_Image = transform.Find("clickerMask").GetComponent<Image>();
clickerMask_Canvas = transform.Find("clickerMask").GetComponent<Canvas>();
clickerMask_GraphicRaycaster = transform.Find("clickerMask").GetComponent<GraphicRaycaster>();
}
}
