/*
 * Looks up every widget of the rune box detail popup by child path under imgBg on Awake, for
 * UIRuneBoxDetailWindow to use. Some nodes are bound twice for different components: imgBg and
 * tranOtherReward each give both an Image and a layout group.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIRuneBoxDetailWindow : MonoBehaviour
{
    public Image imgBg_Image;
    public VerticalLayoutGroup imgBg_VerticalLayoutGroup;
    public MyText txtBoxName;
    public ButtonPress btnClose;
    public Image imgBoxIcon;
    public VerticalLayoutGroup tranProbabilityList;
    public Image tranOtherReward_Image;
    public VerticalLayoutGroup tranOtherReward_VerticalLayoutGroup;
    public GridLayoutGroup tranOhterRewardList;
    public RectTransform Bottom;
    public Button BuyBtn;
    public Image CostIcon;
    public MyText CostCount;
    public VideoButton WatchAdBtn;
    public ButtonPress CountDownArea;
    public MyText CountDown;

    void Awake()
    {
        imgBg_Image = transform.Find("imgBg").GetComponent<Image>();
        // This is the same node as imgBg_Image. The window resizes that rect and forces its layout
        // after summing the content heights.
        imgBg_VerticalLayoutGroup = transform.Find("imgBg").GetComponent<VerticalLayoutGroup>();
        txtBoxName = transform.Find("imgBg/#Top/#titleBg/txtBoxName").GetComponent<MyText>();
        btnClose = transform.Find("imgBg/#Top/btnClose").GetComponent<ButtonPress>();
        imgBoxIcon = transform.Find("imgBg/#Top/#boxShadow/imgBoxIcon").GetComponent<Image>();
        tranProbabilityList = transform.Find("imgBg/tranProbabilityList").GetComponent<VerticalLayoutGroup>();
        tranOtherReward_Image = transform.Find("imgBg/tranOtherReward").GetComponent<Image>();
        tranOtherReward_VerticalLayoutGroup = transform.Find("imgBg/tranOtherReward").GetComponent<VerticalLayoutGroup>();
        // The grid's children are the pooled other-reward items that the window creates at
        // runtime.
        tranOhterRewardList = transform.Find("imgBg/tranOtherReward/tranOhterRewardList").GetComponent<GridLayoutGroup>();
        Bottom = transform.Find("imgBg/Bottom").GetComponent<RectTransform>();
        BuyBtn = transform.Find("imgBg/Bottom/BuyBtn").GetComponent<Button>();
        CostIcon = transform.Find("imgBg/Bottom/BuyBtn/CostIcon").GetComponent<Image>();
        CostCount = transform.Find("imgBg/Bottom/BuyBtn/CostCount").GetComponent<MyText>();
        WatchAdBtn = transform.Find("imgBg/Bottom/WatchAdBtn#").GetComponent<VideoButton>();
        // The countdown area is bound as a ButtonPress, but the window only toggles its active
        // state.
        CountDownArea = transform.Find("imgBg/Bottom/CountDownArea").GetComponent<ButtonPress>();
        CountDown = transform.Find("imgBg/Bottom/CountDownArea/CountDown").GetComponent<MyText>();
    }
}
