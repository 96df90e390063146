/*
 * Binds the income-multiplier window's child components by hierarchy path in Awake, for
 * UIActTerrIncomeMultipleWindow to drive. A renamed or moved child makes Find return null and the
 * GetComponent call throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActTerrIncomeMultipleWindow : MonoBehaviour
{
    private void Awake()
    {
        imgMask = transform.Find("imgMask").GetComponent<Image>();
        tranItem = transform.Find("tranItem").GetComponent<CanvasGroup>();
        // The icon and the text each expose two components from the same child, one field per
        // component type.
        imgIncomeIcon_Image = transform.Find("tranItem/#bg/imgIncomeIcon").GetComponent<Image>();
        imgIncomeIcon_LayoutElement = transform.Find("tranItem/#bg/imgIncomeIcon").GetComponent<LayoutElement>();
        txtMultiple_MyText = transform.Find("tranItem/#bg/txtMultiple").GetComponent<MyText>();
        txtMultiple_ContentSizeFitter = transform.Find("tranItem/#bg/txtMultiple").GetComponent<ContentSizeFitter>();
        btnSkip = transform.Find("btnSkip").GetComponent<ButtonPress>();
    }

    public Image imgMask;
    public CanvasGroup tranItem;
    public Image imgIncomeIcon_Image;
    public LayoutElement imgIncomeIcon_LayoutElement;
    public MyText txtMultiple_MyText;
    public ContentSizeFitter txtMultiple_ContentSizeFitter;
    public ButtonPress btnSkip;
}
