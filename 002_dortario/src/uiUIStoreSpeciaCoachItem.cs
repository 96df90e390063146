/*
 * Holds references to the coach card's images, texts and buttons, filled in Awake by finding each
 * child by path and taking its component. Each field has a pair of helpers: one finds the
 * Transform and the other reads the component from it. If a path is missing from the prefab, Find
 * returns null and the component lookup throws, so the hierarchy and these paths must change
 * together.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
    
    
    

    
public class uiUIStoreSpeciaCoachItem : MonoBehaviour
{
    public Image bg;
    public Image timeBg;
    public Image timeIcon;
    public MyText offlineTime;
    public Image icon;
    public MyText name;
    public Button GetBtn;
    public MyText BtnDesc;
    public Button Bought;
    public MyText BoughtDesc;
    
        
    /// <summary>
    /// Fills every field in one pass; until it runs, the fields hold whatever was serialized.
    /// </summary>
    private void Awake()
    {
        this.bg = this.OnGetBg();
        this.timeBg = this.OnGettimeBg();
        this.timeIcon = this.OnGettimeIcon();
        // offlineTime is filled by the OnGetoffTime helper, whose name differs from the field's.
        this.offlineTime = this.OnGetoffTime();
        this.icon = this.OnGeticon();
        this.name = this.OnGetname();
        this.GetBtn = this.OnGetGetBtn();
        this.BtnDesc = this.OnGetBtnDesc();
        this.Bought = this.OnGetBought();
        this.BoughtDesc = this.OnGetBoughtDesc();
        
    }
            
    private Transform GetBg()
    {
        return this.transform.Find("bg");
    }
            
    private Image OnGetBg()
    {
        Transform trans = this.GetBg();
        return trans.GetComponent<Image>();
    }     
    private Transform GettimeBg()
    {
        return this.transform.Find("timeBg");
    }
            
    private Image OnGettimeBg()
    {
        Transform trans = this.GettimeBg();
        return trans.GetComponent<Image>();
    }     
    /// <summary>
    /// timeIcon and offlineTime are children of timeBg, so hiding timeBg hides both.
    /// </summary>
    private Transform GettimeIcon()
    {
        return this.transform.Find("timeBg/timeIcon");
    }
            
    private Image OnGettimeIcon()
    {
        Transform trans = this.GettimeIcon();
        return trans.GetComponent<Image>();
    }   
    private Transform GetoffTime()
    {
        return this.transform.Find("timeBg/offlineTime");
    }
            
    private MyText OnGetoffTime()
    {
        Transform trans = this.GetoffTime();
        return trans.GetComponent<MyText>();
    }  
    private Transform Geticon()
    {
        return this.transform.Find("icon");
    }
            
    private Image OnGeticon()
    {
        Transform trans = this.Geticon();
        return trans.GetComponent<Image>();
    }     
    private Transform Getname()
    {
        return this.transform.Find("name");
    }
            
    private MyText OnGetname()
    {
        Transform trans = this.Getname();
        return trans.GetComponent<MyText>();
    }     
    /// <summary>
    /// BtnDesc lives under GetBtn and BoughtDesc under Bought, so each label shows only while its
    /// button is active.
    /// </summary>
    private Transform GetGetBtn()
    {
        return this.transform.Find("GetBtn");
    }
            
    private Button OnGetGetBtn()
    {
        Transform trans = this.GetGetBtn();
        return trans.GetComponent<Button>();
    }     
    private Transform GetBtnDesc()
    {
        return this.transform.Find("GetBtn/BtnDesc");
    }
            
    private MyText OnGetBtnDesc()
    {
        Transform trans = this.GetBtnDesc();
        return trans.GetComponent<MyText>();
    }     
    private Transform GetBought()
    {
        return this.transform.Find("Bought");
    }
            
    private Button OnGetBought()
    {
        Transform trans = this.GetBought();
        return trans.GetComponent<Button>();
    }     
    private Transform GetBoughtDesc()
    {
        return this.transform.Find("Bought/BoughtDesc");
    }
            
    private MyText OnGetBoughtDesc()
    {
        Transform trans = this.GetBoughtDesc();
        return trans.GetComponent<MyText>();
    }     
}
