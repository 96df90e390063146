using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorRateUpWindow : MonoBehaviour
{
    //UI组件
    public ButtonPress CloseButton;
    public ScrollRect ScrollArea;
    public RectTransform UISupervisorCumulativeRewardSlot;
    public Image Bg;
    public ButtonPress CharacterIcon;
    public Image Job;
    public Image RedotNew;
    public Image CheckBackground;
    void Awake()
    {
        CloseButton = transform.Find("#Main/CloseButton").GetComponent<ButtonPress>();
        ScrollArea = transform.Find("#Main/ScrollArea").GetComponent<ScrollRect>();
        UISupervisorCumulativeRewardSlot = transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot").GetComponent<RectTransform>();
        Bg = transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/Bg").GetComponent<Image>();
        CharacterIcon = transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/CharacterIcon").GetComponent<ButtonPress>();
        Job = transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/Job").GetComponent<Image>();
        RedotNew = transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/RedotNew").GetComponent<Image>();
        CheckBackground = transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/CheckBackground").GetComponent<Image>();
    }
}
