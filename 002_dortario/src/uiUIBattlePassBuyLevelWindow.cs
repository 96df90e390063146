/*
 * Caches the buy-level window's widgets by looking up fixed child paths under this object when it
 * wakes.
 */
using Dortario;

using UnityEngine;
using UnityEngine.UI;

public class uiUIBattlePassBuyLevelWindow : MonoBehaviour
{
    public UnityEngine.UI.Button MaskBtn;
    public ButtonPress CloseBtn;
    public Image ExpIcon;
    public MyText NeedKeyCount;
    public ButtonPress BtnBuy;
    public MyText CostNum_MyText;
    public ContentSizeFitter CostNum_ContentSizeFitter;

    /// <summary>
    /// Each path must match the prefab hierarchy: Find returns null for a node it can't find, and
    /// the GetComponent call that follows then throws. The cost text and its size fitter come from
    /// the same CostNum node.
    /// </summary>
    private void Awake()
    {
        MaskBtn = this.transform.Find("MaskBtn").GetComponent<UnityEngine.UI.Button>();
        CloseBtn = this.transform.Find("#Bg/CloseBtn").GetComponent<ButtonPress>();
        ExpIcon = this.transform.Find("#Bg/ExpIcon").GetComponent<Image>();
        NeedKeyCount = this.transform.Find("#Bg/ExpIcon/NeedKeyCount").GetComponent<MyText>();
        BtnBuy = this.transform.Find("#Bg/BtnBuy").GetComponent<ButtonPress>();
        CostNum_MyText = this.transform.Find("#Bg/BtnBuy/#Fitter/CostNum").GetComponent<MyText>();
        CostNum_ContentSizeFitter = this.transform.Find("#Bg/BtnBuy/#Fitter/CostNum").GetComponent<ContentSizeFitter>();
    }
}
