/*
 * Holds the main window's widgets: the countdown and tip in the title, and the close button. It
 * also holds the three tab buttons with their red dots, the selected-tab highlight with its icon
 * and text, and the three sub-panel roots. Everything is filled once in Awake from fixed child
 * paths. Any renamed child makes the chained lookup throw.
 */
using UnityEngine;
using UnityEngine.UI;



public class uiUIValentinesDayWindow : MonoBehaviour
{
    public MyText CountDownText;
    public ButtonPress TipButton;
    public ButtonPress CloseButton;
    public ButtonPress PersonalButton;
    /// <summary>
    /// The field name matches the child name in the path, spelling included.
    /// </summary>
    public Image PeresonalRedDot;
    public ButtonPress GlobalButton;
    public Image GlobalRedDot;
    public ButtonPress ShareButton;
    public Image ShareRedDot;
    public Image SelectedTab;
    public Image SelectedIcon;
    public MyText SelectedText;
    public GameObject uiUIValentinesDayPersonal;
    public GameObject uiUIValentinesDayGlobal;
    public GameObject uiUIValentinesDayShare;

    private void Awake()
    {
        CountDownText = transform.Find("#Title/CountDownText").GetComponent<MyText>();
        TipButton = transform.Find("#Title/TipButton").GetComponent<ButtonPress>();
        CloseButton = transform.Find("#BottomBackground/CloseButton").GetComponent<ButtonPress>();
        PersonalButton = transform.Find("#BottomBackground/PersonalButton").GetComponent<ButtonPress>();
        PeresonalRedDot = transform.Find("#BottomBackground/PersonalButton/PeresonalRedDot").GetComponent<Image>();
        GlobalButton = transform.Find("#BottomBackground/GlobalButton").GetComponent<ButtonPress>();
        GlobalRedDot = transform.Find("#BottomBackground/GlobalButton/GlobalRedDot").GetComponent<Image>();
        ShareButton = transform.Find("#BottomBackground/ShareButton").GetComponent<ButtonPress>();
        ShareRedDot = transform.Find("#BottomBackground/ShareButton/ShareRedDot").GetComponent<Image>();
        // Selected-tab highlight, separate from the tab buttons, with its own icon and text
        // children.
        SelectedTab = transform.Find("#BottomBackground/SelectedTab").GetComponent<Image>();
        SelectedIcon = transform.Find("#BottomBackground/SelectedTab/SelectedIcon").GetComponent<Image>();
        SelectedText = transform.Find("#BottomBackground/SelectedTab/SelectedText").GetComponent<MyText>();
        // The sub-panels are kept as bare GameObjects; any panel component on them must be fetched
        // separately.
        uiUIValentinesDayPersonal = transform.Find("ui#UIValentinesDayPersonal").gameObject;
        uiUIValentinesDayGlobal = transform.Find("ui#UIValentinesDayGlobal").gameObject;
        uiUIValentinesDayShare = transform.Find("ui#UIValentinesDayShare").gameObject;
    }
}
