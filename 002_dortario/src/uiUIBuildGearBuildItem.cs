/*
 * Finds the build section's widgets by child path in Awake: the Spine background, the requirement
 * strip and its layout components, the build button with its label and red dot, the button group,
 * and the auto-build button with its image and label.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario;
using Spine.Unity;
using Image = UnityEngine.UI.Image;

public class uiUIBuildGearBuildItem : UnityEngine.MonoBehaviour
{
    public SkeletonGraphic spineBg;

    public Image BuildNeedBg_Image;
    public HorizontalLayoutGroup BuildNeedBg_HorizontalLayoutGroup;
    public ContentSizeFitter BuildNeedBg_ContentSizeFitter;
    public Image UIBuildGearNeedPrintItem;
    public RectTransform UIBuildGearResultItem;
    public global::ButtonPress BtnBuild;
    public global::MyText txtBuild;
    public Image BtnBuildRed;
    public HorizontalLayoutGroup NoBPBtnGroup;
    public global::ButtonPress Btngain;
    public global::ButtonPress BtnBuy;
    public global::ButtonPress AutoBuildBtn;
    public Image autoImg;
    public MyText autoBuldText;

    private void Awake()
    {
        spineBg = this.transform.Find("spineBg").GetComponent<SkeletonGraphic>();
        // Image, HorizontalLayoutGroup and ContentSizeFitter are three components of the same
        // BuildNeedBg object.
        BuildNeedBg_Image = this.transform.Find("BuildNeedBg").GetComponent<Image>();
        BuildNeedBg_HorizontalLayoutGroup = this.transform.Find("BuildNeedBg").GetComponent<HorizontalLayoutGroup>();
        BuildNeedBg_ContentSizeFitter = this.transform.Find("BuildNeedBg").GetComponent<ContentSizeFitter>();
        // Paths are relative to this transform. A renamed child makes Find return null, the
        // chained call throws, and the rest of Awake does not run.
        UIBuildGearNeedPrintItem = this.transform.Find("BuildNeedBg/UIBuildGearNeedPrintItem#").GetComponent<Image>();
        UIBuildGearResultItem = this.transform.Find("UIBuildGearResultItem#").GetComponent<RectTransform>();
        BtnBuild = this.transform.Find("BtnBuild").GetComponent<global::ButtonPress>();
        txtBuild = this.transform.Find("BtnBuild/txtBuild").GetComponent<global::MyText>();
        BtnBuildRed = this.transform.Find("BtnBuild/BtnBuildRed").GetComponent<Image>();
        NoBPBtnGroup = this.transform.Find("NoBPBtnGroup").GetComponent<HorizontalLayoutGroup>();
        Btngain = this.transform.Find("NoBPBtnGroup/Btngain").GetComponent<global::ButtonPress>();
        BtnBuy = this.transform.Find("NoBPBtnGroup/BtnBuy").GetComponent<global::ButtonPress>();
        AutoBuildBtn = this.transform.Find("AutoBuildBtn").GetComponent<global::ButtonPress>();
        autoImg = this.transform.Find("AutoBuildBtn/autoImg").GetComponent<Image>();
        autoBuldText = this.transform.Find("AutoBuildBtn/autoBuldText").GetComponent<global::MyText>();
    }
}
