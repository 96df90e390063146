/*
 * Caches, by path lookups in Awake, the pass screen's slider, scroll list, separator line,
 * special-reward area and buy button, which UINewYearPass reads through its ui binding.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUINewYearPass : MonoBehaviour
{
    public Slider Slider;
    public MyText SliderText;
    public Image ScoreIcon;
    public MyText LevelText;
    public ScrollRect ScrollRect;
    public RectTransform PassContent;
    public Image SeparateLine;
    public ButtonPress AddButton;
    public RectTransform SpecialArea;
    public RectTransform SpecialPassItem;
    public Image hasgainAllNode;
    public Image btnBuy_Image;
    public PurchaseButton btnBuy_PurchaseButton;
    public MyText buyTxt;
    public MyText valueRatio;

    private void Awake()
    {
        Slider = transform.Find("#TopArea/Slider").GetComponent<Slider>();
            SliderText = transform.Find("#TopArea/Slider/SliderText").GetComponent<MyText>();
            ScoreIcon = transform.Find("#TopArea/ScoreIcon").GetComponent<Image>();
            LevelText = transform.Find("#TopArea/#Level/LevelText").GetComponent<MyText>();
            ScrollRect = transform.Find("#CenterArea/ScrollRect").GetComponent<ScrollRect>();
            // UINewYearPass uses PassContent's anchored y to place SeparateLine, its sibling under
            // the same viewport.
            PassContent = transform.Find("#CenterArea/ScrollRect/#Viewport/PassContent").GetComponent<RectTransform>();
            SeparateLine = transform.Find("#CenterArea/ScrollRect/#Viewport/SeparateLine").GetComponent<Image>();
            // AddButton is a child of SeparateLine, so it moves with the line and is hidden along
            // with it at the top level.
            AddButton = transform.Find("#CenterArea/ScrollRect/#Viewport/SeparateLine/AddButton").GetComponent<ButtonPress>();
            SpecialArea = transform.Find("SpecialArea").GetComponent<RectTransform>();
            SpecialPassItem = transform.Find("SpecialArea/SpecialPassItem#").GetComponent<RectTransform>();
            hasgainAllNode = transform.Find("SpecialArea/hasgainAllNode").GetComponent<Image>();
            btnBuy_Image = transform.Find("#BottomArea/btnBuy").GetComponent<Image>();
            // The Image and the PurchaseButton both come from the same btnBuy node. The
            // PurchaseButton is the one UINewYearPass shows or hides by VIP state.
            btnBuy_PurchaseButton = transform.Find("#BottomArea/btnBuy").GetComponent<PurchaseButton>();
            buyTxt = transform.Find("#BottomArea/btnBuy/buyTxt").GetComponent<MyText>();
            valueRatio = transform.Find("#BottomArea/btnBuy/#/valueRatio").GetComponent<MyText>();
    }
}
