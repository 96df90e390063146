/*
 * Holds references to the award row's child objects, found by path under this object in Awake, for
 * UIActivityPassActAwardItem to draw through. Each path must match the prefab hierarchy: if
 * Transform.Find returns null, the GetComponent call on it throws, and if the component is missing
 * the field gets no usable reference. The row has two top-level children, AwardBackground and
 * ProgressBar, and every other element is found beneath one of them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dortario.Framework;


public class uiUIActivityPassActAwardItem : MonoBehaviour
{
    public ButtonPress AwardBackground;
    public Image Border;
    public Image CornerIcon;
    public Image AwardIcon;
    public MyText AwardCount;
    public MyText txtTimeCount;
    public ButtonPress ReceiveButton;
    public Image itemMask;
    public ButtonPress VipIcon;
    public ButtonPress NumberButton;
    public MyText Number;
    public Slider ProgressBar;
    public Image Filler;
    public Image Level;
    public MyText LevelText_MyText;
    public ContentSizeFitter LevelText_ContentSizeFitter;

    private void Awake()
    {
        AwardBackground = transform.Find("AwardBackground").GetComponent<ButtonPress>();
        Border = transform.Find("AwardBackground/Border").GetComponent<Image>();
        CornerIcon = transform.Find("AwardBackground/CornerIcon").GetComponent<Image>();
        AwardIcon = transform.Find("AwardBackground/AwardIcon").GetComponent<Image>();
        AwardCount = transform.Find("AwardBackground/AwardCount").GetComponent<MyText>();
        txtTimeCount = transform.Find("AwardBackground/txtTimeCount").GetComponent<MyText>();
        ReceiveButton = transform.Find("AwardBackground/ReceiveButton").GetComponent<ButtonPress>();
        itemMask = transform.Find("AwardBackground/itemMask").GetComponent<Image>();
        VipIcon = transform.Find("AwardBackground/VipIcon").GetComponent<ButtonPress>();
        NumberButton = transform.Find("AwardBackground/NumberButton").GetComponent<ButtonPress>();
        // Number is the label nested inside NumberButton, which is why its path goes through the
        // button.
        Number = transform.Find("AwardBackground/NumberButton/Number").GetComponent<MyText>();
        ProgressBar = transform.Find("ProgressBar").GetComponent<Slider>();
        Filler = transform.Find("ProgressBar/Filler").GetComponent<Image>();
        Level = transform.Find("ProgressBar/Level").GetComponent<Image>();
        // LevelText carries both a MyText and a ContentSizeFitter, so it is looked up twice, with
        // one field per component.
        LevelText_MyText = transform.Find("ProgressBar/Level/LevelText").GetComponent<MyText>();
        LevelText_ContentSizeFitter = transform.Find("ProgressBar/Level/LevelText").GetComponent<ContentSizeFitter>();
    }
}
