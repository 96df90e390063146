/*
 * Looks up the Thanksgiving pass panel's widgets by fixed child path when Unity calls Awake, and
 * stores them in public fields. UIThanksgivingPassElement reads these fields through its bound ui.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIThanksgivingPassElement : MonoBehaviour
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
    /// <summary>
    /// Shares the btnBuy node with btnBuy_Image; RefreshBuyBtn toggles this one to show or hide the
    /// button.
    /// </summary>
    public PurchaseButton btnBuy_PurchaseButton;
    public MyText buyTxt;
    public MyText valueRatio;
    private void Awake()
    {
        // Each path must exist in the prefab, or the chained GetComponent call throws and the
        // fields after it stay unassigned.
        slider = transform.Find("#expNode/slider").GetComponent<Slider>();
        sliderTxt = transform.Find("#expNode/slider/sliderTxt").GetComponent<MyText>();
        flyNode = transform.Find("#expNode/flyNode").GetComponent<Image>();
        currentLvTxt = transform.Find("#expNode/#lv/currentLvTxt").GetComponent<MyText>();
        scrollRect = transform.Find("#mid/scrollRect").GetComponent<ScrollRect>();
        rewardList = transform.Find("#mid/scrollRect/#Viewport/rewardList").GetComponent<RectTransform>();
        // Lives inside the viewport next to rewardList, because its y is computed from
        // rewardList's anchored position.
        seperateLine = transform.Find("#mid/scrollRect/#Viewport/seperateLine").GetComponent<Image>();
        addIcon = transform.Find("#mid/scrollRect/#Viewport/seperateLine/addIcon").GetComponent<ButtonPress>();
        // Parent of the preview item, which is found under it by name as #UIThanksgivingPassItem#.
        specialNode = transform.Find("specialNode").GetComponent<RectTransform>();
        hasgainAllNode = transform.Find("specialNode/hasgainAllNode").GetComponent<Image>();
        btnBuy_Image = transform.Find("#bottomNode/btnBuy").GetComponent<Image>();
        btnBuy_PurchaseButton = transform.Find("#bottomNode/btnBuy").GetComponent<PurchaseButton>();
        buyTxt = transform.Find("#bottomNode/btnBuy/buyTxt").GetComponent<MyText>();
        valueRatio = transform.Find("#bottomNode/btnBuy/#/valueRatio").GetComponent<MyText>();
    }
}
