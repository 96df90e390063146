/*
 * Finds the bag panel's parts by child path in Awake: a warning rect, the print and prop tab
 * buttons, and the GameObjects that hold the two bag panels.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario;
using Spine.Unity;
using Image = UnityEngine.UI.Image;

public class uiUIBuildGearBagsItem : UnityEngine.MonoBehaviour
{
    public RectTransform NoBPWarning;
    public global::ButtonPress BtnPrintTab;
    public global::ButtonPress BtnPropTab;
    public UnityEngine.GameObject uiUIPrintBagItem;
    public UnityEngine.GameObject uiUIPropBagItem;

    private void Awake()
    {
        // Each path must exist; otherwise Transform.Find returns null and the chained call throws.
        NoBPWarning = this.transform.Find("NoBPWarning").GetComponent<RectTransform>();
        BtnPrintTab = this.transform.Find("BtnPrintTab#").GetComponent<global::ButtonPress>();
        BtnPropTab = this.transform.Find("BtnPropTab#").GetComponent<global::ButtonPress>();
        uiUIPrintBagItem = this.transform.Find("ui#UIPrintBagItem").gameObject;
        uiUIPropBagItem = this.transform.Find("ui#UIPropBagItem").gameObject;
    }
}
