/*
 * Holds the widgets of the built-gear card that BuildGearItem drives. They are looked up by path
 * under this object when Unity calls Awake. Each path must match the hierarchy: if a node is
 * missing, Find returns null and the chained GetComponent call throws. Later code reads these
 * fields, so it relies on Awake having run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiBuildGearItem : MonoBehaviour
{
    public Image imgQualityBg;
    public Image imgGearIcon;
    public MyText txtGearLv;
    public MyText txtGearName;
    public MyText txtIncome_MyText;
    public ContentSizeFitter txtIncome_ContentSizeFitter;
    public TextSetMaxWidth txtIncome_TextSetMaxWidth;
    public Image imgHigherIncome;
    public Image imgLowerIncome;
    public ScrollRect sclvAffixList;
    public VerticalLayoutGroup tranAffixList;
    public MyText txtNotAffix;
    public HorizontalLayoutGroup ButtonGroup;
    public ButtonPress btnDecompose;
    public ButtonPress btnDress;
    public Image imgThumb;


    private void Awake()
    {
        imgQualityBg = transform.Find("#top/imgQualityBg")
            .GetComponent<Image>();
        imgGearIcon = transform.Find("#top/imgQualityBg/imgGearIcon")
            .GetComponent<Image>();
        txtGearLv = transform.Find("#top/imgQualityBg/txtGearLv")
            .GetComponent<MyText>();
        txtGearName = transform.Find("#top/txtGearName")
            .GetComponent<MyText>();
        // The next three fields come from the same income text node, one component each.
        txtIncome_MyText = transform.Find("#top/#income/txtIncome")
            .GetComponent<MyText>();
        txtIncome_ContentSizeFitter = transform.Find("#top/#income/txtIncome")
            .GetComponent<ContentSizeFitter>();
        txtIncome_TextSetMaxWidth = transform.Find("#top/#income/txtIncome")
            .GetComponent<TextSetMaxWidth>();
        // The two income arrows and the thumb are switched on and off by BuildGearItem's income
        // comparison.
        imgHigherIncome = transform.Find("#top/imgHigherIncome")
            .GetComponent<Image>();
        imgLowerIncome = transform.Find("#top/imgLowerIncome")
            .GetComponent<Image>();
        sclvAffixList = transform.Find("sclvAffixList")
            .GetComponent<ScrollRect>();
        tranAffixList = transform.Find("sclvAffixList/#/tranAffixList")
            .GetComponent<VerticalLayoutGroup>();
        txtNotAffix = transform.Find("txtNotAffix")
            .GetComponent<MyText>();
        ButtonGroup = transform.Find("ButtonGroup")
            .GetComponent<HorizontalLayoutGroup>();
        btnDecompose = transform.Find("ButtonGroup/btnDecompose")
            .GetComponent<ButtonPress>();
        btnDress = transform.Find("ButtonGroup/btnDress")
            .GetComponent<ButtonPress>();
        // The thumb icon sits inside the dress button, so hiding the button also hides it.
        imgThumb = transform.Find("ButtonGroup/btnDress/imgThumb")
            .GetComponent<Image>();
    }
}
