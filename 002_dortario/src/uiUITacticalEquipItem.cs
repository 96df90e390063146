/*
 * Binds the equipment cell's controls by child path in Awake. Everything except the Selected node
 * sits under QualityBg, the button whose clicks the cell handles.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticalEquipItem : MonoBehaviour
{
    public Image Selected_Image;
    public UIOutline Selected_UIOutline;
    public Button QualityBg;
    public Image Icon;
    public MyText Level;
    public HorizontalLayoutGroup UIStarsItem;
    public Image Star;
    public Image Mask;
    public Image Dressed;
    public Image Lock;
    public Image imgArrow;
    void Awake()
    {
        // The Selected node carries both an Image and a UIOutline, fetched as two fields.
        Selected_Image = this.transform.Find("Selected").GetComponent<Image>();
        Selected_UIOutline = this.transform.Find("Selected").GetComponent<UIOutline>();
        QualityBg = this.transform.Find("QualityBg").GetComponent<Button>();
        Icon = this.transform.Find("QualityBg/Icon").GetComponent<Image>();
        Level = this.transform.Find("QualityBg/Level").GetComponent<MyText>();
        UIStarsItem = this.transform.Find("QualityBg/UIStarsItem").GetComponent<HorizontalLayoutGroup>();
        // Star is the first star under the UIStarsItem layout group.
        Star = this.transform.Find("QualityBg/UIStarsItem/Star").GetComponent<Image>();
        // Mask, Dressed, Lock and imgArrow are overlays that the cell switches on and off
        // according to state.
        Mask = this.transform.Find("QualityBg/Mask").GetComponent<Image>();
        Dressed = this.transform.Find("QualityBg/Dressed").GetComponent<Image>();
        Lock = this.transform.Find("QualityBg/Lock").GetComponent<Image>();
        imgArrow = this.transform.Find("QualityBg/imgArrow").GetComponent<Image>();

    }

}
