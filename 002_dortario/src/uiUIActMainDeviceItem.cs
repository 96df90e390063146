/*
 * Looks up the device tab button's child widgets by fixed hierarchy paths in Awake and exposes
 * them to UIActMainDeviceItem. Renaming or moving any child under Btn breaks the lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActMainDeviceItem : MonoBehaviour
{
    public Button Btn;
    public RectTransform CloseNode;
    public Image imgMain;
    public Image imgRedDot;
    public Image imgNew;
    public Image imgGreenArrow;
    public RectTransform OpenNode;

    private void Awake()
    {
        // transform.Find returns null for a missing path, and GetComponent on that null throws.
        Btn = transform.Find("Btn").GetComponent<Button>();
        CloseNode = transform.Find("Btn/CloseNode").GetComponent<RectTransform>();
        imgMain = transform.Find("Btn/CloseNode/imgMain").GetComponent<Image>();
        imgRedDot = transform.Find("Btn/CloseNode/imgRedDot").GetComponent<Image>();
        imgNew = transform.Find("Btn/CloseNode/imgNew").GetComponent<Image>();
        imgGreenArrow = transform.Find("Btn/CloseNode/imgGreenArrow").GetComponent<Image>();
        OpenNode = transform.Find("Btn/OpenNode").GetComponent<RectTransform>();
    }
}
