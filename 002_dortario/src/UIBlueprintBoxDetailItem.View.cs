/*
 * Caches the four component references of one blueprint entry from fixed child paths when the
 * component wakes. imgIcon is nested inside imgBlueprintQuality inside imgQualityBg, and
 * btnShowInfo sits beside imgBlueprintQuality. A path that does not match the prefab makes Find
 * return null, and the following GetComponent call then throws.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIBlueprintBoxDetailItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image imgQualityBg;
    public UnityEngine.UI.Image imgBlueprintQuality;
    public UnityEngine.UI.Image imgIcon;
    public ButtonPress btnShowInfo;
    private void Awake()
    {
        var trans_imgqualitybg = this.transform.Find("imgQualityBg");
        this.imgQualityBg = trans_imgqualitybg.GetComponent<UnityEngine.UI.Image>();
        var trans_imgqualitybg_imgblueprintquality = this.transform.Find("imgQualityBg/imgBlueprintQuality");
        this.imgBlueprintQuality = trans_imgqualitybg_imgblueprintquality.GetComponent<UnityEngine.UI.Image>();
        var trans_imgqualitybg_imgblueprintquality_imgicon = this.transform.Find("imgQualityBg/imgBlueprintQuality/imgIcon");
        this.imgIcon = trans_imgqualitybg_imgblueprintquality_imgicon.GetComponent<UnityEngine.UI.Image>();
        var trans_imgqualitybg_btnshowinfo = this.transform.Find("imgQualityBg/btnShowInfo");
        this.btnShowInfo = trans_imgqualitybg_btnshowinfo.GetComponent<ButtonPress>();
    }
}
