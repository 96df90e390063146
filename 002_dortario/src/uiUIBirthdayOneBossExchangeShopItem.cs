/*
 * Holds references to the exchange shop row's child widgets, looked up by fixed hierarchy paths
 * when the component wakes. UIBirthdayOneBossExchangeShopItem reads these fields, so they must be
 * filled before it uses them.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;


/*
* 注意:
* 1.脚本工具自动生成,每次生成都会覆盖该文件
* 2.如果UI有做调整，请重新使用脚本工具生成
*/
public class uiUIBirthdayOneBossExchangeShopItem : MonoBehaviour
{
    public Image Background;
    public MyText AwardName;
    public RectTransform AwardItem;
    public HorizontalLayoutGroup LimitArea;
    public MyText LimitValue;
    /// <summary>
    /// This field and the next one come from the same ExchangeButton object.
    /// </summary>
    public ButtonPress ExchangeButton_ButtonPress;
    public HorizontalLayoutGroup ExchangeButton_HorizontalLayoutGroup;
    public Image CurrencyIcon_Image;
    public LayoutElement CurrencyIcon_LayoutElement;
    public MyText CurrencyNumber;
    public MyText SoldOutText_MyText;
    public LayoutElement SoldOutText_LayoutElement;
    public Image SoldOutMask;
    public Image RedDot;


    /// <summary>
    /// Each lookup uses an exact path. If a child is renamed or moved, transform.Find returns null
    /// and the following GetComponent call throws. The AwardItem path includes the trailing "#",
    /// which must match the child's name.
    /// </summary>
    void Awake()
    {
        Background = transform.Find("Background").GetComponent<Image>();
        AwardName = transform.Find("Background/AwardName").GetComponent<MyText>();
        AwardItem = transform.Find("Background/AwardItem#").GetComponent<RectTransform>();
        LimitArea = transform.Find("Background/LimitArea").GetComponent<HorizontalLayoutGroup>();
        LimitValue = transform.Find("Background/LimitArea/LimitValue").GetComponent<MyText>();
        ExchangeButton_ButtonPress = transform.Find("Background/ExchangeButton").GetComponent<ButtonPress>();
        ExchangeButton_HorizontalLayoutGroup = transform.Find("Background/ExchangeButton").GetComponent<HorizontalLayoutGroup>();
        // CurrencyIcon and SoldOutText each provide two components. Their LayoutElement lets the
        // button's layout group size them.
        CurrencyIcon_Image = transform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<Image>();
        CurrencyIcon_LayoutElement = transform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<LayoutElement>();
        CurrencyNumber = transform.Find("Background/ExchangeButton/CurrencyNumber").GetComponent<MyText>();
        SoldOutText_MyText = transform.Find("Background/ExchangeButton/SoldOutText").GetComponent<MyText>();
        SoldOutText_LayoutElement = transform.Find("Background/ExchangeButton/SoldOutText").GetComponent<LayoutElement>();
        SoldOutMask = transform.Find("Background/SoldOutMask").GetComponent<Image>();
        RedDot = transform.Find("Background/RedDot").GetComponent<Image>();
    }
}
