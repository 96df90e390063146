/*
 * Looks up the shop info window's child widgets by fixed hierarchy paths when the component
 * awakes, so UIShopInfoWindow can use them. Each path must match the prefab exactly. If a node is
 * renamed or moved, Transform.Find returns null and the GetComponent call on it throws.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;


public class uiUIShopInfoWindow : MonoBehaviour
{
    public ButtonPress btnClose;
    public Button CommonPlayerItem;
    public MyText txtShopLv;
    public Slider Slider;
    public MyText txtProgress;
    public Image UIGearIncomeAdditionItem;
    public RectTransform DressedGearParents;
    public ButtonPress btnBuildDetail;
    public ButtonPress BtnGoBuildGear;
    public MyText MyText;
    
    private void Awake()
    {
        btnClose = transform.Find("#MainContent/#TopNode/btnClose").GetComponent<ButtonPress>();
        // Typed as Button and Image, but UIShopInfoWindow only uses their gameObject to host its
        // sub-elements.
        CommonPlayerItem = transform.Find("#MainContent/#TopNode/CommonPlayerItem#").GetComponent<Button>();
        txtShopLv = transform.Find("#MainContent/#TopNode/txtShopLv").GetComponent<MyText>();
        Slider = transform.Find("#MainContent/#TopNode/Slider").GetComponent<Slider>();
        txtProgress = transform.Find("#MainContent/#TopNode/Slider/txtProgress").GetComponent<MyText>();
        UIGearIncomeAdditionItem = transform.Find("#MainContent/#MideNode/UIGearIncomeAdditionItem#").GetComponent<Image>();
        // Each direct child of this node becomes one dressed gear slot, paired with the configured
        // slot ids in order.
        DressedGearParents = transform.Find("#MainContent/#MideNode/DressedGearParents#").GetComponent<RectTransform>();
        btnBuildDetail = transform.Find("#MainContent/#BottomNode/#txt/btnBuildDetail").GetComponent<ButtonPress>();
        BtnGoBuildGear = transform.Find("#MainContent/#BottomNode/BtnGoBuildGear").GetComponent<ButtonPress>();
        MyText = transform.Find("#MainContent/#BottomNode/BtnGoBuildGear/MyText").GetComponent<MyText>();
    }
}
