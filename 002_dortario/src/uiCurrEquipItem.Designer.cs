using UnityEngine;
using UnityEngine.UI;
using CircularScrollView;
using Dortario.Framework;

public class uiCurrEquipItem : MonoBehaviour
{
    public MyText Name;
    public Image QualityBox;
    public Image Icon;
    public MyText Level;
    public HorizontalLayoutGroup Stars;
    public UICircularScrollView AttrList_ScrollRect;

    private void Awake()
    {
        this.Name = this.transform.Find("#Class1/HorizontalLayoutGroup/Name").GetComponent<MyText>();
        this.QualityBox = this.transform.Find("QualityBox").GetComponent<Image>();
        this.Icon = this.transform.Find("Mask/Icon").GetComponent<Image>();
        this.Level = this.transform.Find("#Class/Level").GetComponent<MyText>();
        this.Stars = this.transform.Find("#Stars").GetComponent<HorizontalLayoutGroup>();
        this.AttrList_ScrollRect = this.transform.Find("#Attrs").GetComponent<UICircularScrollView>();
    }
}
