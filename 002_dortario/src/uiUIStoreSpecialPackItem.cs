/*
 * Caches the special pack card's parts in Awake: the banner, the title, the tip, get and bought
 * buttons with their labels, and a tab row of three name and value text pairs. Each field is
 * resolved by a pair of helpers. One finds the Transform by a path under #Bg and the other reads
 * the component from it, so every path must exist in the prefab or the component lookup throws on
 * null.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
    
public class uiUIStoreSpecialPackItem : MonoBehaviour
{
    public Image banner;
    public MyText Title;
    public Button TipBtn;
    public Button GetBtn;
    public MyText BtnDesc;
    public Button Bought;
    public MyText BoughtDesc;
    
    /// <summary>
    /// Container for the three tabs. The card shows it only for the all-coaches pack.
    /// </summary>
    public RectTransform tabNode;
    public MyText tabName1;
    public MyText tabTxt1;
    public MyText tabName2;
    public MyText tabTxt2;
    public MyText tabName3;
    public MyText tabTxt3;
    
        
    private void Awake()
    {
        this.banner = this.OnGetbanner();
        this.Title = this.OnGetTitle();
        this.TipBtn = this.OnGetTipBtn();
        this.GetBtn = this.OnGetGetBtn();
        this.BtnDesc = this.OnGetBtnDesc();
        this.Bought = this.OnGetBought();
        this.BoughtDesc = this.OnGetBoughtDesc();
        
        this.tabNode = this.OnGettabNode();
        this.tabName1 = this.OnGettabName1();
        this.tabTxt1 = this.OnGettabTxt1();
        this.tabName2 = this.OnGettabName2();
        this.tabTxt2 = this.OnGettabTxt2();
        this.tabName3 = this.OnGettabName3();
        this.tabTxt3 = this.OnGettabTxt3();
        
    }
            
    private Transform Getbanner()
    {
        return this.transform.Find("#Bg/banner");
    }
            
    /// <summary>
    /// The card later swaps the banner image to the product's BannerPath.
    /// </summary>
    private Image OnGetbanner()
    {
        Transform trans = this.Getbanner();
        return trans.GetComponent<Image>();
    }     
    private Transform GetTitle()
    {
        return this.transform.Find("#Bg/Title");
    }
            
    private MyText OnGetTitle()
    {
        Transform trans = this.GetTitle();
        return trans.GetComponent<MyText>();
    }     
    /// <summary>
    /// TipBtn opens the product detail window through the card's click handler.
    /// </summary>
    private Transform GetTipBtn()
    {
        return this.transform.Find("#Bg/TipBtn");
    }
            
    private Button OnGetTipBtn()
    {
        Transform trans = this.GetTipBtn();
        return trans.GetComponent<Button>();
    }     
    private Transform GetGetBtn()
    {
        return this.transform.Find("#Bg/GetBtn");
    }
            
    private Button OnGetGetBtn()
    {
        Transform trans = this.GetGetBtn();
        return trans.GetComponent<Button>();
    }     
    /// <summary>
    /// BtnDesc is nested in GetBtn, so it hides along with the purchase button.
    /// </summary>
    private Transform GetBtnDesc()
    {
        return this.transform.Find("#Bg/GetBtn/BtnDesc");
    }
            
    private MyText OnGetBtnDesc()
    {
        Transform trans = this.GetBtnDesc();
        return trans.GetComponent<MyText>();
    }     
    private Transform GetBought()
    {
        return this.transform.Find("#Bg/Bought");
    }
            
    private Button OnGetBought()
    {
        Transform trans = this.GetBought();
        return trans.GetComponent<Button>();
    }     
    /// <summary>
    /// BoughtDesc is nested in Bought, so it is hidden whenever Bought is.
    /// </summary>
    private Transform GetBoughtDesc()
    {
        return this.transform.Find("#Bg/Bought/BoughtDesc");
    }
            
    private MyText OnGetBoughtDesc()
    {
        Transform trans = this.GetBoughtDesc();
        return trans.GetComponent<MyText>();
    }   
    private Transform GettabNode()
    {
        return this.transform.Find("#Bg/tabNode");
    }
            
    private RectTransform OnGettabNode()
    {
        Transform trans = this.GettabNode();
        return trans.GetComponent<RectTransform>();
    }  
    /// <summary>
    /// Each tab lives under its own #tab node. The tab names are cached here, but the card writes
    /// only the value texts.
    /// </summary>
    private Transform GettabName1()
    {
        return this.transform.Find("#Bg/tabNode/#tab1/tabName1");
    }
            
    private MyText OnGettabName1()
    {
        Transform trans = this.GettabName1();
        return trans.GetComponent<MyText>();
    }     
    private Transform GettabTxt1()
    {
        return this.transform.Find("#Bg/tabNode/#tab1/tabTxt1");
    }
            
    private MyText OnGettabTxt1()
    {
        Transform trans = this.GettabTxt1();
        return trans.GetComponent<MyText>();
    }     
    private Transform GettabName2()
    {
        return this.transform.Find("#Bg/tabNode/#tab2/tabName2");
    }
            
    private MyText OnGettabName2()
    {
        Transform trans = this.GettabName2();
        return trans.GetComponent<MyText>();
    }     
    private Transform GettabTxt2()
    {
        return this.transform.Find("#Bg/tabNode/#tab2/tabTxt2");
    }
            
    private MyText OnGettabTxt2()
    {
        Transform trans = this.GettabTxt2();
        return trans.GetComponent<MyText>();
    }     
    private Transform GettabName3()
    {
        return this.transform.Find("#Bg/tabNode/#tab3/tabName3");
    }
            
    private MyText OnGettabName3()
    {
        Transform trans = this.GettabName3();
        return trans.GetComponent<MyText>();
    }     
    private Transform GettabTxt3()
    {
        return this.transform.Find("#Bg/tabNode/#tab3/tabTxt3");
    }
            
    private MyText OnGettabTxt3()
    {
        Transform trans = this.GettabTxt3();
        return trans.GetComponent<MyText>();
    }     
}
