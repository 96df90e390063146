using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class uiUISupervisorGrowthWindow:MonoBehaviour
{
    public ButtonPress CloseBtn;
        
    public MyText CountDownText;
        
    public ScrollRect ContentScrollArea;
        
    public  Image UISupervisorGrowthItem;
        
    public  MyText TitleName;
        
    public  Image HasGot;
        
    public  MyText txtSoldOut;
        
    public  ButtonPress GetBtn;
        
    public  Image Red;
        
    public  ButtonPress Lock;
        
    public  ScrollRect ScrollGroup;
        
    public ButtonPress BuyBtn;
        
    public MyText PriceText;
        
    private void Awake()
    {
        this.CloseBtn = this.transform.Find("#Main/#Top/CloseBtn").GetComponent<ButtonPress>();
        this.CountDownText = this.transform.Find("#Main/#Top/#CountDownBackground/CountDownText").GetComponent<MyText>();
        this.ContentScrollArea = this.transform.Find("#Main/#Content/ContentScrollArea").GetComponent<ScrollRect>();
        this.UISupervisorGrowthItem = this.transform.Find("#Main/#Content/ContentScrollArea/#Mask/#Content/UISupervisorGrowthItem").GetComponent<Image>();
        this.TitleName = this.transform.Find("#Main/#Content/ContentScrollArea/#Mask/#Content/UISupervisorGrowthItem/#titleNode/TitleName").GetComponent<MyText>();
        this.HasGot = this.transform.Find("#Main/#Content/ContentScrollArea/#Mask/#Content/UISupervisorGrowthItem/#BtnGroup/HasGot").GetComponent<Image>();
        this.txtSoldOut = this.transform.Find("#Main/#Content/ContentScrollArea/#Mask/#Content/UISupervisorGrowthItem/#BtnGroup/HasGot/txtSoldOut").GetComponent<MyText>();
        this.GetBtn = this.transform.Find("#Main/#Content/ContentScrollArea/#Mask/#Content/UISupervisorGrowthItem/#BtnGroup/GetBtn").GetComponent<ButtonPress>();
        this.Red = this.transform.Find("#Main/#Content/ContentScrollArea/#Mask/#Content/UISupervisorGrowthItem/#BtnGroup/GetBtn/Red").GetComponent<Image>();
        this.Lock = this.transform.Find("#Main/#Content/ContentScrollArea/#Mask/#Content/UISupervisorGrowthItem/#BtnGroup/Lock").GetComponent<ButtonPress>();
        this.ScrollGroup = this.transform.Find("#Main/#Content/ContentScrollArea/#Mask/#Content/UISupervisorGrowthItem/ScrollGroup#").GetComponent<ScrollRect>();
        this.BuyBtn = this.transform.Find("#Main/#Content/BuyBtn").GetComponent<ButtonPress>();
        this.PriceText = this.transform.Find("#Main/#Content/BuyBtn/PriceText").GetComponent<MyText>();
    }
        
}
