/*
 * Awake finds the pack window's children by fixed paths under #bg; tranRewardList and
 * txtValueRatio each supply two components from one object.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUINewPlayerPackWindow : MonoBehaviour
{
    /// <summary>
    /// Spine graphic whose Play calls drive the window's idle and action loop.
    /// </summary>
    public SkeletonGraphic spine;
    /// <summary>
    /// Its transform is the parent for the reward tiles built by UINewPlayerPackWindow.
    /// </summary>
    public Image tranRewardList_Image;
    public HorizontalLayoutGroup tranRewardList_HorizontalLayoutGroup;
    public MyText txtCountDown;
    public ButtonPress btnClose;
    public ButtonPress btnBuy;
    public MyText txtValueRatio_MyText;
    public UIGradient txtValueRatio_UIGradient;
    public MyText txtPrice;

    private void Awake()
    {
        spine = transform.Find("#bg/spine").GetComponent<SkeletonGraphic>();
        tranRewardList_Image = transform.Find("#bg/tranRewardList").GetComponent<Image>();
        tranRewardList_HorizontalLayoutGroup = transform.Find("#bg/tranRewardList").GetComponent<HorizontalLayoutGroup>();
        txtCountDown = transform.Find("#bg/txtCountDown").GetComponent<MyText>();
        btnClose = transform.Find("#bg/btnClose").GetComponent<ButtonPress>();
        btnBuy = transform.Find("#bg/btnBuy").GetComponent<ButtonPress>();
        txtValueRatio_MyText = transform.Find("#bg/btnBuy/#discountBg/txtValueRatio").GetComponent<MyText>();
        txtValueRatio_UIGradient = transform.Find("#bg/btnBuy/#discountBg/txtValueRatio").GetComponent<UIGradient>();
        txtPrice = transform.Find("#bg/btnBuy/txtPrice").GetComponent<MyText>();
    }
}
