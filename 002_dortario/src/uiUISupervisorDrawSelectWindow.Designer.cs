using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class uiUISupervisorDrawSelectWindow:MonoBehaviour
{
    public ButtonPress CloseButton;
        
    public ScrollRect ScrollArea;
        
    public  RectTransform UISupervisorCumulativeRewardSlot;
        
    public  Image Bg;
        
    public  ButtonPress CharacterIcon;
        
    public  Image Job;
        
    public  Image RedotNew;
        
    public  Image CheckBackground;
        
    public  ButtonPress ClaimButton;
        
    private void Awake()
    {
        this.CloseButton = this.transform.Find("#Main/CloseButton").GetComponent<ButtonPress>();
        this.ScrollArea = this.transform.Find("#Main/ScrollArea").GetComponent<ScrollRect>();
        this.UISupervisorCumulativeRewardSlot = this.transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot").GetComponent<RectTransform>();
        this.Bg = this.transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/Bg").GetComponent<Image>();
        this.CharacterIcon = this.transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/CharacterIcon").GetComponent<ButtonPress>();
        this.Job = this.transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/Job").GetComponent<Image>();
        this.RedotNew = this.transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/RedotNew").GetComponent<Image>();
        this.CheckBackground = this.transform.Find("#Main/ScrollArea/#Content/UISupervisorCumulativeRewardSlot/CheckBackground").GetComponent<Image>();
        this.ClaimButton = this.transform.Find("#Main/ClaimButton").GetComponent<ButtonPress>();
    }
        
}
