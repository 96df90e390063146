/*
 * Holds one progress node's widgets and fills them in Awake from fixed child paths. Each path is
 * relative to this object, so the prefab hierarchy must keep these names.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;



public class uiUIValentinesDayProgressAward : MonoBehaviour
{
    public Image nodeImg;
    public MyText lvText;
    public ButtonPress normalBg;
    public Image awardIcon1;
    public Image printBg1;
    public Image printIncon1;
    public SkeletonGraphic spineAnim;
    public MyText rewardNum1;
    public Image normalRed;
    public ButtonPress normalLockBtn;
    public Image item1Mask;

    private void Awake()
    {
        // Other code reads this image's position to align the slider fill.
        nodeImg = transform.Find("nodeImg").GetComponent<Image>();
        lvText = transform.Find("nodeImg/lvText").GetComponent<MyText>();
        normalBg = transform.Find("normalBg").GetComponent<ButtonPress>();
        awardIcon1 = transform.Find("normalBg/awardIcon1").GetComponent<Image>();
        printBg1 = transform.Find("normalBg/printBg1").GetComponent<Image>();
        // This icon sits inside printBg1 and is used only for blueprint rewards.
        printIncon1 = transform.Find("normalBg/printBg1/printIncon1").GetComponent<Image>();
        // A Spine SkeletonGraphic; UIValentinesDayProgressAward turns its GameObject on only for
        // reached, unclaimed rewards.
        spineAnim = transform.Find("normalBg/spineAnim").GetComponent<SkeletonGraphic>();
        rewardNum1 = transform.Find("normalBg/rewardNum1").GetComponent<MyText>();
        normalRed = transform.Find("normalBg/normalRed").GetComponent<Image>();
        normalLockBtn = transform.Find("normalBg/normalLockBtn").GetComponent<ButtonPress>();
        item1Mask = transform.Find("normalBg/item1Mask").GetComponent<Image>();
    }
}
