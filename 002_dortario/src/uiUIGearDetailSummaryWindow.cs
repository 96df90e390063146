// Generate Tool , Do Not Modify This File 
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to the summary window's child components, looked up once in Awake by their path
/// under this transform.
/// </summary>
public class uiUIGearDetailSummaryWindow : MonoBehaviour
{
    public Image imgBg_Image = default;
    public VerticalLayoutGroup imgBg_VerticalLayoutGroup = default;
    public RectTransform Top = default;
    public ButtonPress btnClose = default;
    public MyText txtProfitIncrease = default;
    public VerticalLayoutGroup tranAffixList = default;
    /// <summary>
    /// Each path must match the prefab hierarchy. A missing child makes Find return null, and the
    /// GetComponent call on it then throws.
    /// </summary>
    void Awake()
    {
        imgBg_Image = transform.Find("imgBg").GetComponent<Image>();
        // The same imgBg object is looked up twice, once for its Image and once for its layout
        // group.
        imgBg_VerticalLayoutGroup = transform.Find("imgBg").GetComponent<VerticalLayoutGroup>();
        Top = transform.Find("imgBg/Top").GetComponent<RectTransform>();
        btnClose = transform.Find("imgBg/Top/btnClose").GetComponent<ButtonPress>();
        txtProfitIncrease = transform.Find("imgBg/Top/txtProfitIncrease").GetComponent<MyText>();
        tranAffixList = transform.Find("imgBg/tranAffixList").GetComponent<VerticalLayoutGroup>();
    }
}
