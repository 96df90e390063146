/*
 * Resolves the widgets of the dressed-gear card by path when Unity calls Awake, for CurGearItem to
 * fill. It uses the same paths as the built-gear card for the shared widgets, but has no income
 * arrows, thumb or buttons. A missing node makes Find return null and the chained GetComponent
 * call throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiCurGearItem : MonoBehaviour
{
    public Image imgQualityBg;
    public Image imgGearIcon;
    public MyText txtGearLv;
    public MyText txtGearName;
    public MyText txtIncome_MyText;
    public ContentSizeFitter txtIncome_ContentSizeFitter;
    public TextSetMaxWidth txtIncome_TextSetMaxWidth;
    public ScrollRect sclvAffixList;
    public VerticalLayoutGroup tranAffixList;
    public MyText txtNotAffix;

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
        // Three fields come from the same income text node.
        txtIncome_MyText = transform.Find("#top/#income/txtIncome")
            .GetComponent<MyText>();
        txtIncome_ContentSizeFitter = transform.Find("#top/#income/txtIncome")
            .GetComponent<ContentSizeFitter>();
        txtIncome_TextSetMaxWidth = transform.Find("#top/#income/txtIncome")
            .GetComponent<TextSetMaxWidth>();
        sclvAffixList = transform.Find("sclvAffixList")
            .GetComponent<ScrollRect>();
        tranAffixList = transform.Find("sclvAffixList/#/tranAffixList")
            .GetComponent<VerticalLayoutGroup>();
        txtNotAffix = transform.Find("txtNotAffix")
            .GetComponent<MyText>();
    }
}
