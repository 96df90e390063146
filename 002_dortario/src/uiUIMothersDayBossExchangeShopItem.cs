/// <summary>
/// Holds references to the exchange shop cell's child components, found by hierarchy path when
/// Unity calls Awake on this MonoBehaviour. UIMothersDayBossExchangeShopItem reads these fields
/// through its ui binding. Some children supply two fields, such as ExchangeButton's ButtonPress
/// and HorizontalLayoutGroup.
/// </summary>
public class uiUIMothersDayBossExchangeShopItem : UnityEngine.MonoBehaviour 
{
    public UnityEngine.UI.Image Background = null;
    public MyText AwardName = null;
    public UnityEngine.RectTransform AwardItem = null;
    public UnityEngine.UI.HorizontalLayoutGroup LimitArea = null;
    public MyText LimitValue = null;
    public ButtonPress ExchangeButton_ButtonPress = null;
    public UnityEngine.UI.HorizontalLayoutGroup ExchangeButton_HorizontalLayoutGroup = null;
    public UnityEngine.UI.Image CurrencyIcon_Image = null;
    public UnityEngine.UI.LayoutElement CurrencyIcon_LayoutElement = null;
    public MyText CurrencyNumber = null;
    public MyText SoldOutText_MyText = null;
    public UnityEngine.UI.LayoutElement SoldOutText_LayoutElement = null;
    public UnityEngine.UI.Image SoldOutMask = null;
    public UnityEngine.UI.Image RedDot = null;
    /// <summary>
    /// Paths are relative to this transform and must match the prefab hierarchy exactly.
    /// Transform.Find returns null for a missing path, so GetComponent then throws and the
    /// remaining fields stay null.
    /// </summary>
    private void Awake()
    {
        Background = transform.Find("Background").GetComponent<UnityEngine.UI.Image>();
        AwardName = transform.Find("Background/AwardName").GetComponent<MyText>();
        // The trailing # is part of the child's name and has no meaning to the path.
        AwardItem = transform.Find("Background/AwardItem#").GetComponent<UnityEngine.RectTransform>();
        LimitArea = transform.Find("Background/LimitArea").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        LimitValue = transform.Find("Background/LimitArea/LimitValue").GetComponent<MyText>();
        ExchangeButton_ButtonPress = transform.Find("Background/ExchangeButton").GetComponent<ButtonPress>();
        ExchangeButton_HorizontalLayoutGroup = transform.Find("Background/ExchangeButton").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        CurrencyIcon_Image = transform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<UnityEngine.UI.Image>();
        CurrencyIcon_LayoutElement = transform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<UnityEngine.UI.LayoutElement>();
        CurrencyNumber = transform.Find("Background/ExchangeButton/CurrencyNumber").GetComponent<MyText>();
        SoldOutText_MyText = transform.Find("Background/ExchangeButton/SoldOutText").GetComponent<MyText>();
        SoldOutText_LayoutElement = transform.Find("Background/ExchangeButton/SoldOutText").GetComponent<UnityEngine.UI.LayoutElement>();
        // SoldOutMask is a child of Background rather than of ExchangeButton, unlike SoldOutText.
        SoldOutMask = transform.Find("Background/SoldOutMask").GetComponent<UnityEngine.UI.Image>();
        RedDot = transform.Find("Background/RedDot").GetComponent<UnityEngine.UI.Image>();
    }
}
