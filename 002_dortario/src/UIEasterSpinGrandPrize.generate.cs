/*
 * Looks up the grand prize's widgets once in Awake by fixed paths under this transform; the click
 * target, icon, texts, spine, red dot and claimed background all sit under CommonBackground.
 * UIEasterSpinGrandPrize toggles RedDot, GrandPrizeSpine and CheckedBackground through
 * ApplyChange, and reads CheckedBackground's active state to decide whether Focus may pulse.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterSpinGrandPrize : MonoBehaviour
{
    /// <summary>
    /// Button whose press runs the registered click callback and whose transform Focus scales.
    /// </summary>
    public ButtonPress CommonBackground;
    public Image GrandPrize_Image;
    public Image GrandPrizeIcon;
    public MyText GrandPrizeNumber_MyText;
    public ContentSizeFitter GrandPrizeNumber_ContentSizeFitter;
    public MyText GrandPrizePoint_MyText;
    public HorizontalLayoutGroup ImageGrp_HorizontalLayoutGroup;
    public RectTransform GrandPrizeSpine;
    public RectTransform ClaimedTag;
    public Image RedDot;
    public Image CheckedBackground;

    private void Awake()
    {
        CommonBackground = transform.Find("CommonBackground").GetComponent<ButtonPress>();
        GrandPrize_Image = transform.Find("CommonBackground/ImageGrp/GrandPrize").GetComponent<Image>();
        GrandPrizeIcon = transform.Find("CommonBackground/ImageGrp/GrandPrize/GrandPrizeIcon").GetComponent<Image>();
        GrandPrizeNumber_MyText = transform.Find("CommonBackground/ImageGrp/GrandPrize/GrandPrizeNumberBg/GrandPrizeNumber").GetComponent<MyText>();
        GrandPrizeNumber_ContentSizeFitter = transform.Find("CommonBackground/ImageGrp/GrandPrize/GrandPrizeNumberBg/GrandPrizeNumber").GetComponent<ContentSizeFitter>();
        GrandPrizePoint_MyText = transform.Find("CommonBackground/ImageGrp/GrandPrize/GrandPrizePoint").GetComponent<MyText>();
        ImageGrp_HorizontalLayoutGroup = transform.Find("CommonBackground/ImageGrp").GetComponent<HorizontalLayoutGroup>();
        GrandPrizeSpine = transform.Find("CommonBackground/ImageGrp/GrandPrize/GrandPrizeSpine").GetComponent<RectTransform>();
        ClaimedTag = transform.Find("CommonBackground/ImageGrp/GrandPrize/ClaimedTag").GetComponent<RectTransform>();
        RedDot = transform.Find("CommonBackground/RedDot").GetComponent<Image>();
        CheckedBackground = transform.Find("CommonBackground/CheckedBackground").GetComponent<Image>();
    }
}
