/*
 * Looks up each widget of the chest detail window by its path under the root when the object
 * wakes, so the window code can use them as fields. Bg and ProbabilityGroup each supply two
 * components from the same object: an Image and a VerticalLayoutGroup. The cost icon and count sit
 * under LotteryBtn. If a child is renamed or moved, Find returns null and the following
 * GetComponent call throws.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetBoxInfolWindow : MonoBehaviour
{
    public Image Bg_Image;
    public VerticalLayoutGroup Bg_VerticalLayoutGroup;
    public MyText Title;
    public Button CloseBtn;
    public Image BoxIcon;
    public Image ProbabilityGroup_Image;
    public VerticalLayoutGroup ProbabilityGroup_VerticalLayoutGroup;
    public RectTransform Bottom;
    public Button LotteryBtn;
    public Image CostPropIcon;
    public MyText CostPropCount;

    private void Awake()
    {
        Bg_Image = transform.Find("Bg").GetComponent<Image>();
        Bg_VerticalLayoutGroup = transform.Find("Bg").GetComponent<VerticalLayoutGroup>();
        Title = transform.Find("Bg/#Top/#/Title").GetComponent<MyText>();
        CloseBtn = transform.Find("Bg/#Top/CloseBtn").GetComponent<Button>();
        BoxIcon = transform.Find("Bg/#Box/BoxIcon").GetComponent<Image>();
        ProbabilityGroup_Image = transform.Find("Bg/ProbabilityGroup").GetComponent<Image>();
        ProbabilityGroup_VerticalLayoutGroup = transform.Find("Bg/ProbabilityGroup").GetComponent<VerticalLayoutGroup>();
        Bottom = transform.Find("Bg/Bottom").GetComponent<RectTransform>();
        LotteryBtn = transform.Find("Bg/Bottom/LotteryBtn").GetComponent<Button>();
        CostPropIcon = transform.Find("Bg/Bottom/LotteryBtn/CostPropIcon").GetComponent<Image>();
        CostPropCount = transform.Find("Bg/Bottom/LotteryBtn/CostPropCount").GetComponent<MyText>();
    }
}
