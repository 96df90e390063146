/*
 * Binds the pass panel's exp bar, level text, reward scroll view, separator, preview node and buy
 * button by child path in Awake, for UIHallowmasPassElement to use.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIHallowmasPassElement : MonoBehaviour
{
    public Slider slider;
    public MyText sliderTxt;
    public Image flyNode;
    public MyText currentLvTxt;
    public ScrollRect scrollRect;
    public RectTransform rewardList;
    public Image seperateLine;
    public ButtonPress addIcon;
    public RectTransform specialNode;
    public Image hasgainAllNode;
    public Image btnBuy_Image;
    public PurchaseButton btnBuy_PurchaseButton;
    public MyText buyTxt;
    public MyText valueRatio;

    private void Awake()
    {
        slider = transform.Find("#expNode/slider").GetComponent<Slider>();
        sliderTxt = transform.Find("#expNode/slider/sliderTxt").GetComponent<MyText>();
        flyNode = transform.Find("#expNode/flyNode").GetComponent<Image>();
        currentLvTxt = transform.Find("#expNode/#lv/currentLvTxt").GetComponent<MyText>();
        scrollRect = transform.Find("#mid/scrollRect").GetComponent<ScrollRect>();
        rewardList = transform.Find("#mid/scrollRect/#Viewport/rewardList").GetComponent<RectTransform>();
        // seperateLine is a sibling of rewardList under the viewport, not inside it, so it does
        // not move with the content; UIHallowmasPassElement repositions it from rewardList's y.
        seperateLine = transform.Find("#mid/scrollRect/#Viewport/seperateLine").GetComponent<Image>();
        // addIcon is a child of the separator, so it shows and hides with it.
        addIcon = transform.Find("#mid/scrollRect/#Viewport/seperateLine/addIcon").GetComponent<ButtonPress>();
        specialNode = transform.Find("specialNode").GetComponent<RectTransform>();
        // hasgainAllNode sits under specialNode, the same parent as the preview item that
        // UIHallowmasPassElement finds by name.
        hasgainAllNode = transform.Find("specialNode/hasgainAllNode").GetComponent<Image>();
        btnBuy_Image = transform.Find("#bottomNode/btnBuy").GetComponent<Image>();
        // The Image and the PurchaseButton come from the same btnBuy object; the code toggles the
        // PurchaseButton to show or hide the button.
        btnBuy_PurchaseButton = transform.Find("#bottomNode/btnBuy").GetComponent<PurchaseButton>();
        buyTxt = transform.Find("#bottomNode/btnBuy/buyTxt").GetComponent<MyText>();
        valueRatio = transform.Find("#bottomNode/btnBuy/#/valueRatio").GetComponent<MyText>();
    }
}
