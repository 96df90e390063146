/*
 * Holds the material-shortfall item's widgets, found in Awake by fixed child paths. Each path must
 * match the prefab, or GetComponent on a null Find result throws. The paths group widgets into
 * three option blocks under #OptionArea: one ad option and two diamond options. Each option has an
 * image, an amount text and a button. The two diamond options also have a multiplier mark and a
 * price text.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMaterialNotEnoughItem : MonoBehaviour
{
    public Image ContentImage;
    public Image OptionOneImage;
    public MyText OptionOneText;
    /// <summary>
    /// The ad option button is a VideoButton; the item gives it the config's video type and hides
    /// it during cooldown.
    /// </summary>
    public VideoButton OptionOneButton;
    public RectTransform WatchAdArea;
    public RectTransform UseTicketArea;
    public Image OptionOneCDButton;
    public MyText txtCDLeftTime;
    public Image OptionTwoImage;
    public MyText OptionTwoMarkText_MyText;
    /// <summary>
    /// The multiplier mark's text and size fitter share one node, so the mark fits its text, e.g.
    /// "x2".
    /// </summary>
    public ContentSizeFitter OptionTwoMarkText_ContentSizeFitter;
    public MyText OptionTwoText;
    public ButtonPress OptionTwoButton;
    public Image OptionTwoButtonIcon;
    /// <summary>
    /// Shows the diamond price; its outline is greyed together with the button when diamonds are
    /// short.
    /// </summary>
    public MyText OptionTwoButtonText;
    public Image OptionThreeImage;
    public MyText OptionThreeMarkText_MyText;
    public ContentSizeFitter OptionThreeMarkText_ContentSizeFitter;
    public MyText OptionThreeText;
    public ButtonPress OptionThreeButton;
    public Image OptionThreeButtonIcon;
    public MyText OptionThreeButtonText;

    private void Awake()
    {
        ContentImage = transform.Find("ContentImage").GetComponent<Image>();
        OptionOneImage = transform.Find("#OptionArea/#OptionOne/OptionOneImage").GetComponent<Image>();
        OptionOneText = transform.Find("#OptionArea/#OptionOne/OptionOneText").GetComponent<MyText>();
        OptionOneButton = transform.Find("#OptionArea/#OptionOne/OptionOneButton").GetComponent<VideoButton>();
        WatchAdArea = transform.Find("#OptionArea/#OptionOne/OptionOneButton/#btn/WatchAdArea").GetComponent<RectTransform>();
        UseTicketArea = transform.Find("#OptionArea/#OptionOne/OptionOneButton/#btn/UseTicketArea").GetComponent<RectTransform>();
        OptionOneCDButton = transform.Find("#OptionArea/#OptionOne/OptionOneCDButton").GetComponent<Image>();
        txtCDLeftTime = transform.Find("#OptionArea/#OptionOne/OptionOneCDButton/txtCDLeftTime").GetComponent<MyText>();
        OptionTwoImage = transform.Find("#OptionArea/#OptionTwo/OptionTwoImage").GetComponent<Image>();
        OptionTwoMarkText_MyText = transform.Find("#OptionArea/#OptionTwo/#OptionTwoMark/OptionTwoMarkText").GetComponent<MyText>();
        OptionTwoMarkText_ContentSizeFitter = transform.Find("#OptionArea/#OptionTwo/#OptionTwoMark/OptionTwoMarkText").GetComponent<ContentSizeFitter>();
        OptionTwoText = transform.Find("#OptionArea/#OptionTwo/OptionTwoText").GetComponent<MyText>();
        OptionTwoButton = transform.Find("#OptionArea/#OptionTwo/OptionTwoButton").GetComponent<ButtonPress>();
        OptionTwoButtonIcon = transform.Find("#OptionArea/#OptionTwo/OptionTwoButton/OptionTwoButtonIcon").GetComponent<Image>();
        OptionTwoButtonText = transform.Find("#OptionArea/#OptionTwo/OptionTwoButton/OptionTwoButtonText").GetComponent<MyText>();
        OptionThreeImage = transform.Find("#OptionArea/#OptionThree/OptionThreeImage").GetComponent<Image>();
        OptionThreeMarkText_MyText = transform.Find("#OptionArea/#OptionThree/#OptionThreeMark/OptionThreeMarkText").GetComponent<MyText>();
        OptionThreeMarkText_ContentSizeFitter = transform.Find("#OptionArea/#OptionThree/#OptionThreeMark/OptionThreeMarkText").GetComponent<ContentSizeFitter>();
        OptionThreeText = transform.Find("#OptionArea/#OptionThree/OptionThreeText").GetComponent<MyText>();
        OptionThreeButton = transform.Find("#OptionArea/#OptionThree/OptionThreeButton").GetComponent<ButtonPress>();
        OptionThreeButtonIcon = transform.Find("#OptionArea/#OptionThree/OptionThreeButton/OptionThreeButtonIcon").GetComponent<Image>();
        OptionThreeButtonText = transform.Find("#OptionArea/#OptionThree/OptionThreeButton/OptionThreeButtonText").GetComponent<MyText>();
    }
}
