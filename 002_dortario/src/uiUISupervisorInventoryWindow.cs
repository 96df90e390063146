/*
 * Binds the supervisor inventory window prefab; Awake resolves each child by path and caches its
 * component. Each section pairs a vertical group with a grid beneath it.
 * UISupervisorInventoryWindow hides the group when the section is empty and parents new cards to
 * the grid.
 */
using Dortario;
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorInventoryWindow : MonoBehaviour
{
//Auto Generate Code Start
    public ButtonPress CommonProp;
    public MyText CommonCount;
    public ButtonPress SuperProp;
    public MyText SuperCount;
    public ButtonPress InfoBtn;
    public MyText AtkValue;
    public MyText HpValue;
    public ButtonPress GetMoreBtn;
    public ScrollRect SlotScroll;
    public Image Viewport_Image;
    public Mask Viewport_Mask;
    public VerticalLayoutGroup Content;
    /// <summary>
    /// Section containers come with their grids; a grid's node name ends in '#', and that character
    /// must stay in the lookup path.
    /// </summary>
    public VerticalLayoutGroup Collected;
    public GridLayoutGroup CollectedGroup;
    public VerticalLayoutGroup UnCollected;
    public GridLayoutGroup UnCollectedGroup;
    public VerticalLayoutGroup Locked;
    public GridLayoutGroup LockedGroup;
//Auto Generate Code End

    void Awake()
    {
            // A path that no longer matches the prefab makes Find return null, and this Awake then
            // throws before later fields are set.
            CommonProp = transform.Find("#Props/CommonProp").GetComponent<ButtonPress>();
            CommonCount = transform.Find("#Props/CommonProp/CommonCount").GetComponent<MyText>();
            SuperProp = transform.Find("#Props/SuperProp").GetComponent<ButtonPress>();
            SuperCount = transform.Find("#Props/SuperProp/SuperCount").GetComponent<MyText>();
            InfoBtn = transform.Find("#Title/InfoBtn").GetComponent<ButtonPress>();
            AtkValue = transform.Find("#TotalAttributeGroup/AtkValue").GetComponent<MyText>();
            HpValue = transform.Find("#TotalAttributeGroup/HpValue").GetComponent<MyText>();
            GetMoreBtn = transform.Find("GetMoreBtn").GetComponent<ButtonPress>();
            SlotScroll = transform.Find("SlotScroll").GetComponent<ScrollRect>();
            Viewport_Image = transform.Find("SlotScroll/Viewport").GetComponent<Image>();
            Viewport_Mask = transform.Find("SlotScroll/Viewport").GetComponent<Mask>();
            Content = transform.Find("SlotScroll/Viewport/Content").GetComponent<VerticalLayoutGroup>();
            Collected = transform.Find("SlotScroll/Viewport/Content/Collected").GetComponent<VerticalLayoutGroup>();
            CollectedGroup = transform.Find("SlotScroll/Viewport/Content/Collected/CollectedGroup#").GetComponent<GridLayoutGroup>();
            UnCollected = transform.Find("SlotScroll/Viewport/Content/UnCollected").GetComponent<VerticalLayoutGroup>();
            UnCollectedGroup = transform.Find("SlotScroll/Viewport/Content/UnCollected/UnCollectedGroup#").GetComponent<GridLayoutGroup>();
            Locked = transform.Find("SlotScroll/Viewport/Content/Locked").GetComponent<VerticalLayoutGroup>();
            LockedGroup = transform.Find("SlotScroll/Viewport/Content/Locked/LockedGroup#").GetComponent<GridLayoutGroup>();
    }
}
