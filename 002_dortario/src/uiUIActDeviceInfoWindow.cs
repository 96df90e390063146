/*
 * Holds references to the info window's child components, found by fixed paths under this object's
 * transform when Unity calls Awake. UIActDeviceInfoWindow reads them through its ui field of this
 * type.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActDeviceInfoWindow : MonoBehaviour
{
    /// <summary>
    /// These public fields are all overwritten in Awake, so values assigned in the Inspector do not
    /// survive.
    /// </summary>
    public MyText txtTittle;
    public ButtonPress BtnClose_ButtonPress;
    public LayoutElement BtnClose_LayoutElement;
    public MyText incomeTxt;
    public Image imgCoin_Image;
    public LayoutElement imgCoin_LayoutElement;
    public MyText txtCoinGetPerSec;
    public Image imgTime_Image;
    public LayoutElement imgTime_LayoutElement;
    public MyText txtTime;
    public Image AutoIcon;
    public MyText AutoNotTxt;
    public MyText AutoTxt;
    public Image ManagerNode_Image;
    public VerticalLayoutGroup ManagerNode_VerticalLayoutGroup;
    public VerticalLayoutGroup ManagerItemsParent;

    /// <summary>
    /// Each path is relative to this transform and must match the prefab hierarchy exactly. If a
    /// node is missing, Find returns null and the following GetComponent call throws. Where two
    /// fields read one node, such as BtnClose and imgCoin, they fetch different components from the
    /// same object. ManagerItemsParent is the parent under which the window creates its pooled
    /// manager rows.
    /// </summary>
    void Awake()
    {
        txtTittle = transform.Find("#MainContent/#Tittle/txtTittle").GetComponent<MyText>();
        BtnClose_ButtonPress = transform.Find("#MainContent/BtnClose").GetComponent<ButtonPress>();
        BtnClose_LayoutElement = transform.Find("#MainContent/BtnClose").GetComponent<LayoutElement>();
        incomeTxt = transform.Find("#MainContent/#IncomeNode/#CoinNode/incomeTxt").GetComponent<MyText>();
        imgCoin_Image = transform.Find("#MainContent/#IncomeNode/#CoinNode/#HorizontalGroup/imgCoin").GetComponent<Image>();
        imgCoin_LayoutElement = transform.Find("#MainContent/#IncomeNode/#CoinNode/#HorizontalGroup/imgCoin").GetComponent<LayoutElement>();
        txtCoinGetPerSec = transform.Find("#MainContent/#IncomeNode/#CoinNode/#HorizontalGroup/txtCoinGetPerSec").GetComponent<MyText>();
        imgTime_Image = transform.Find("#MainContent/#IncomeNode/#SpeedNode/#HorizontalGroup/imgTime").GetComponent<Image>();
        imgTime_LayoutElement = transform.Find("#MainContent/#IncomeNode/#SpeedNode/#HorizontalGroup/imgTime").GetComponent<LayoutElement>();
        txtTime = transform.Find("#MainContent/#IncomeNode/#SpeedNode/#HorizontalGroup/txtTime").GetComponent<MyText>();
        AutoIcon = transform.Find("#MainContent/#IncomeNode/#RightNode/#AutoBubble/AutoIcon").GetComponent<Image>();
        AutoNotTxt = transform.Find("#MainContent/#IncomeNode/#RightNode/#AutoBubble/AutoNotTxt").GetComponent<MyText>();
        AutoTxt = transform.Find("#MainContent/#IncomeNode/#RightNode/#AutoBubble/AutoTxt").GetComponent<MyText>();
        ManagerNode_Image = transform.Find("#MainContent/ManagerNode").GetComponent<Image>();
        ManagerNode_VerticalLayoutGroup = transform.Find("#MainContent/ManagerNode").GetComponent<VerticalLayoutGroup>();
        ManagerItemsParent = transform.Find("#MainContent/ManagerNode/ManagerItemsParent").GetComponent<VerticalLayoutGroup>();
    }
}
