using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class uiUISupervisorGrowthItem:MonoBehaviour
{
    public MyText TitleName;
        
    public Image HasGot;
        
    public MyText txtSoldOut;
        
    public ButtonPress GetBtn;
        
    public Image Red;
        
    public ButtonPress Lock;
        
    public ScrollRect ScrollGroup;
        
    private void Awake()
    {
        this.TitleName = this.transform.Find("#titleNode/TitleName").GetComponent<MyText>();
        this.HasGot = this.transform.Find("#BtnGroup/HasGot").GetComponent<Image>();
        this.txtSoldOut = this.transform.Find("#BtnGroup/HasGot/txtSoldOut").GetComponent<MyText>();
        this.GetBtn = this.transform.Find("#BtnGroup/GetBtn").GetComponent<ButtonPress>();
        this.Red = this.transform.Find("#BtnGroup/GetBtn/Red").GetComponent<Image>();
        this.Lock = this.transform.Find("#BtnGroup/Lock").GetComponent<ButtonPress>();
        this.ScrollGroup = this.transform.Find("ScrollGroup#").GetComponent<ScrollRect>();
    }
        
}
