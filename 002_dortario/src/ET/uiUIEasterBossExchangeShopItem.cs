/*
 * Looks up every widget of a store row by child path when Unity wakes the object.
 * UIEasterBossExchangeShopItem drives them: it gives AwardItem to an embedded icon item and writes
 * the name, limit and price. It also swaps the button, currency, sold-out text and mask between
 * the normal and sold-out states, and toggles RedDot. Some objects are looked up twice to get a
 * second component, such as a layout element; the row code shown does not read those.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ET
{
    public class uiUIEasterBossExchangeShopItem : MonoBehaviour
    {
        public Image Background;
        public MyText AwardName;
        public RectTransform AwardItem;
        public HorizontalLayoutGroup LimitArea;
        public MyText LimitValue;
        public ButtonPress ExchangeButton_ButtonPress;
        public HorizontalLayoutGroup ExchangeButton_HorizontalLayoutGroup;
        public Image CurrencyIcon_Image;
        public LayoutElement CurrencyIcon_LayoutElement;
        public MyText CurrencyNumber;
        public MyText SoldOutText_MyText;
        public LayoutElement SoldOutText_LayoutElement;
        public Image SoldOutMask;
        public Image RedDot;

        private void Awake()
        {
            Background = transform.Find("Background").GetComponent<Image>();
            AwardName = transform.Find("Background/AwardName").GetComponent<MyText>();
            // The child name includes the trailing # exactly as given, so the lookup must match
            // it.
            AwardItem = transform.Find("Background/AwardItem#").GetComponent<RectTransform>();
            LimitArea = transform.Find("Background/LimitArea").GetComponent<HorizontalLayoutGroup>();
            LimitValue = transform.Find("Background/LimitArea/LimitValue").GetComponent<MyText>();
            ExchangeButton_ButtonPress = transform.Find("Background/ExchangeButton").GetComponent<ButtonPress>();
            // ExchangeButton supplies both the button and its layout group; the currency icon,
            // number and sold-out text are its children.
            ExchangeButton_HorizontalLayoutGroup = transform.Find("Background/ExchangeButton").GetComponent<HorizontalLayoutGroup>();
            CurrencyIcon_Image = transform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<Image>();
            CurrencyIcon_LayoutElement = transform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<LayoutElement>();
            CurrencyNumber = transform.Find("Background/ExchangeButton/CurrencyNumber").GetComponent<MyText>();
            SoldOutText_MyText = transform.Find("Background/ExchangeButton/SoldOutText").GetComponent<MyText>();
            SoldOutText_LayoutElement = transform.Find("Background/ExchangeButton/SoldOutText").GetComponent<LayoutElement>();
            // SoldOutMask lies under Background and outside the button, so it can cover the whole
            // row when shown.
            SoldOutMask = transform.Find("Background/SoldOutMask").GetComponent<Image>();
            RedDot = transform.Find("Background/RedDot").GetComponent<Image>();
        }
    }
}
