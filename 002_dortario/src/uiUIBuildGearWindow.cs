/*
 * Finds the window's widgets by child path in Awake: the shop-level header (text, slider, fill,
 * progress text, upgrade button and its red dot), the close button, and the GameObjects for the
 * build and bag sections.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario;
using Spine.Unity;
using Image = UnityEngine.UI.Image;

public class uiUIBuildGearWindow : UnityEngine.MonoBehaviour
{
    public RectTransform weaponShopLvItem;
    public global::MyText txtShopLv;
    public Slider Slider;
    public Image Fill;
    public global::MyText txtProgress;
    public global::ButtonPress BtnUpgradeRank;
    public Image imgRedDot;
    public global::ButtonPress BtnClose;
    public UnityEngine.GameObject uiUIBuildGearBuildItem;
    public UnityEngine.GameObject uiUIBuildGearBagsItem;

    private void Awake()
    {
        weaponShopLvItem = this.transform.Find("weaponShopLvItem").GetComponent<RectTransform>();
        txtShopLv = this.transform.Find("weaponShopLvItem/txtShopLv").GetComponent<global::MyText>();
        Slider = this.transform.Find("weaponShopLvItem/Slider").GetComponent<Slider>();
        Fill = this.transform.Find("weaponShopLvItem/Slider/#FillArea/Fill").GetComponent<Image>();
        txtProgress = this.transform.Find("weaponShopLvItem/Slider/txtProgress").GetComponent<global::MyText>();
        BtnUpgradeRank = this.transform.Find("weaponShopLvItem/Slider/BtnUpgradeRank").GetComponent<global::ButtonPress>();
        imgRedDot = this.transform.Find("weaponShopLvItem/Slider/BtnUpgradeRank/imgRedDot").GetComponent<Image>();
        // The close button sits under "#Bottom", not under the header; every path here is relative
        // to this transform.
        BtnClose = this.transform.Find("#Bottom/BtnClose").GetComponent<global::ButtonPress>();
        uiUIBuildGearBuildItem = this.transform.Find("ui#UIBuildGearBuildItem").gameObject;
        uiUIBuildGearBagsItem = this.transform.Find("ui#UIBuildGearBagsItem").gameObject;
    }
}
