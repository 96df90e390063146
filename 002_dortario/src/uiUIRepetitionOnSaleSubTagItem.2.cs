/*
 * Looks up the sub-tag item's title bar, daily icon, title and countdown texts and its two content
 * containers by fixed child paths once in Awake. It keeps them in public fields so other code can
 * fill the item after it wakes, replacing any Inspector values.
 */
using Dortario.Framework;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class uiUIRepetitionOnSaleSubTagItem : MonoBehaviour
{
    public Image                TitleBg;
    public Image                DailyIcon;
    public MyText               Title;
    public MyText               CountDown;
    public VerticalLayoutGroup  ProductContent;
    public GridLayoutGroup ChildPackContent;

    void Awake()
    {
        TitleBg                 = transform.Find("TitleBg").GetComponent<Image>();
        DailyIcon               = transform.Find("TitleBg/DailyIcon").GetComponent<Image>();
        Title                   = transform.Find("TitleBg/Title").GetComponent<MyText>();
        CountDown               = transform.Find("TitleBg/CountDown").GetComponent<MyText>();
        ProductContent          = transform.Find("ProductContent").GetComponent<VerticalLayoutGroup>();
        ChildPackContent        = transform.Find("ChildPackContent").GetComponent<GridLayoutGroup>();

    }

}
