/*
 * Holds the Mother's Day window's child references, found in Awake by fixed paths under this
 * transform. If a node is renamed or moved, Find returns null and the GetComponent call on it
 * throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMothersDayWindow : MonoBehaviour
{
    public MyText PropCount;
    public ButtonPress CloseButton;
    public MyText CountDown;
    public ButtonPress Skin1Area;
    public ButtonPress Skin2Area;
    /// <summary>
    /// ContentArea and TabArea serve only as parent transforms for created panels and tabs.
    /// </summary>
    public Image ContentArea;
    public HorizontalLayoutGroup TabArea;
    public Image DrawingMask;

    private void Awake()
    {
        PropCount = transform.Find("#Main/#BannerBackground/#PropBackground/PropCount").GetComponent<MyText>();
        CloseButton = transform.Find("#Main/#BannerBackground/CloseButton").GetComponent<ButtonPress>();
        CountDown = transform.Find("#Main/#BannerBackground/#CountDownBackground/CountDown").GetComponent<MyText>();
        Skin1Area = transform.Find("#Main/#BannerBackground/Skin1Area").GetComponent<ButtonPress>();
        Skin2Area = transform.Find("#Main/#BannerBackground/Skin2Area").GetComponent<ButtonPress>();
        ContentArea = transform.Find("#Main/ContentArea").GetComponent<Image>();
        TabArea = transform.Find("#Main/TabArea").GetComponent<HorizontalLayoutGroup>();
        DrawingMask = transform.Find("DrawingMask").GetComponent<Image>();
    }
}
