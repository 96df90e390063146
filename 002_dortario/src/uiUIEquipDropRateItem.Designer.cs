using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUIEquipDropRateItem : MonoBehaviour
{
    public HorizontalLayoutGroup Content;
    public Image Left;
    public MyText CurrRate;
    public Image Right;
    public Image Arrow;
    public MyText NextRate;
    public Image Start1;
    public Image Start2;

    private void Awake()
    {
        this.Content = this.transform.Find("Content").GetComponent<HorizontalLayoutGroup>();
        this.Left = this.transform.Find("Content/Left").GetComponent<Image>();
        this.CurrRate = this.transform.Find("Content/Left/CurrRate").GetComponent<MyText>();
        this.Right = this.transform.Find("Content/Right").GetComponent<Image>();
        this.Arrow = this.transform.Find("Content/Right/Arrow").GetComponent<Image>();
        this.NextRate = this.transform.Find("Content/Right/NextRate").GetComponent<MyText>();
        this.Start1 = this.transform.Find("Content/#Stars/Start1").GetComponent<Image>();
        this.Start2 = this.transform.Find("Content/#Stars/Start2").GetComponent<Image>();
    }
}
