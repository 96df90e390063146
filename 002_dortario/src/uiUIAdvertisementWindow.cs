/*
 * Looks up every part of the advertisement popup by child path at Awake. This covers the title,
 * close button, skeleton animation, description, duration and prop areas, the reward button with
 * its inner areas, and the banner item with its join button.
 */
using Dortario.Game;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/* uiStart */
public class uiUIAdvertisementWindow : MonoBehaviour
{
    public Image Bg_Image;
    public VerticalLayoutGroup Bg_VerticalLayoutGroup;
    public MyText Title;
    public Button CloseBtn;
    public SkeletonGraphic Animation;
    public SkeletonSubmeshGraphic Renderer0;
    public MyText Desc_MyText;
    public ContentSizeFitter Desc_ContentSizeFitter;
    public Image DurationArea;
    public MyText Time;
    public Image PropArea;
    public MyText PropCount_MyText;
    public MyContentSizeFitter PropCount_MyContentSizeFitter;
    public Image PropIcon;
    public RectTransform Bottom;
    public VideoButton GetRewardBtn;
    public RectTransform WatchAdArea;
    public RectTransform UseTicketArea;
    public Image UIPrivilegeBannerItem;
    public ButtonPress JoinBtn;
    private void Awake()
    {
        Bg_Image = transform.Find("Bg").GetComponent<Image>();
        // Several fields hold two components from the same child (Bg, Desc, PropCount), one field
        // per component type.
        Bg_VerticalLayoutGroup = transform.Find("Bg").GetComponent<VerticalLayoutGroup>();
        Title = transform.Find("Bg/#Top/#Title/Title").GetComponent<MyText>();
        CloseBtn = transform.Find("Bg/#Top/CloseBtn").GetComponent<Button>();
        Animation = transform.Find("Bg/#Top/Animation").GetComponent<SkeletonGraphic>();
        // Renderer0 is a child of the Animation object and is cached separately from it.
        Renderer0 = transform.Find("Bg/#Top/Animation/Renderer0").GetComponent<SkeletonSubmeshGraphic>();
        Desc_MyText = transform.Find("Bg/Desc").GetComponent<MyText>();
        Desc_ContentSizeFitter = transform.Find("Bg/Desc").GetComponent<ContentSizeFitter>();
        DurationArea = transform.Find("Bg/DurationArea").GetComponent<Image>();
        Time = transform.Find("Bg/DurationArea/Time").GetComponent<MyText>();
        PropArea = transform.Find("Bg/PropArea").GetComponent<Image>();
        PropCount_MyText = transform.Find("Bg/PropArea/PropCount").GetComponent<MyText>();
        PropCount_MyContentSizeFitter = transform.Find("Bg/PropArea/PropCount").GetComponent<MyContentSizeFitter>();
        // The prop icon is nested under the count text, not directly under PropArea.
        PropIcon = transform.Find("Bg/PropArea/PropCount/PropIcon").GetComponent<Image>();
        Bottom = transform.Find("Bg/Bottom").GetComponent<RectTransform>();
        // GetRewardBtn is a VideoButton; UIAdvertisementWindow calls SetVideoType and AddListener
        // on it.
        GetRewardBtn = transform.Find("Bg/Bottom/GetRewardBtn").GetComponent<VideoButton>();
        // The watch-ad and use-ticket areas sit under the button's "#btn" child.
        WatchAdArea = transform.Find("Bg/Bottom/GetRewardBtn/#btn/WatchAdArea").GetComponent<RectTransform>();
        UseTicketArea = transform.Find("Bg/Bottom/GetRewardBtn/#btn/UseTicketArea").GetComponent<RectTransform>();
        // The banner is cached as its Image; UIAdvertisementWindow builds UIPrivilegeBannerItem on
        // this Image's GameObject.
        UIPrivilegeBannerItem = transform.Find("Bg/#/UIPrivilegeBannerItem").GetComponent<Image>();
        JoinBtn = transform.Find("Bg/#/UIPrivilegeBannerItem/JoinBtn").GetComponent<ButtonPress>();
    }

    /* uiEnd */
}
