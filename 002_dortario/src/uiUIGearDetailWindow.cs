// Generate Tool , Do Not Modify This File 
using RTLTMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to the detail window's child components. All of them are resolved by path in
/// Awake, relative to this transform.
/// </summary>
public class uiUIGearDetailWindow : MonoBehaviour
{
    /// <summary>
    /// imgBg and imgBg_Image are filled from the same Image on the same object, so the two fields
    /// always hold the same component.
    /// </summary>
    public Image imgBg = default;
    public Image imgBg_Image = default;
    public VerticalLayoutGroup imgBg_VerticalLayoutGroup = default;
    /// <summary>
    /// The badge that shows "RAND" or "CONST"; the window hides it for gear.
    /// </summary>
    public Image imgBlueprintTypeBg = default;
    public MyText txtBlueprintType = default;
    public RectTransform Top = default;
    public ButtonPress btnClose = default;
    public MyText txtProfitIncrease = default;
    public Image imgGearIcon = default;
    public MyText txtGearLv = default;
    public Image imgQualityBg = default;
    public MyText txtGearQuality = default;
    public MyText txtGearName_MyText = default;
    /// <summary>
    /// The layout group whose height the window measures when sizing the background.
    /// </summary>
    public VerticalLayoutGroup tranAffixList = default;
    /// <summary>
    /// Parent of the three button sub-groups. The window toggles it as a whole and checks
    /// activeInHierarchy on it before adding the button height.
    /// </summary>
    public Image BtnGroup = default;
    /// <summary>
    /// Its height is used as the height of the button row.
    /// </summary>
    public ButtonPress btnDecompose = default;
    /// <summary>
    /// Each button gets the same five references: the button itself, textEn, txtBtnValue nested
    /// under textEn, textContent_rtl, and the ImageColorConfig on the button object.
    /// </summary>
    public MyText btnDecompose_textEn = default;
    public MyText btnDecompose_txtBtnValue = default;
    public RTLTextMeshPro btnDecompose_textContent_rtl = default;
    public ImageColorConfig btnDecompose_ImageColorConfig = default;
    /// <summary>
    /// Shown for owned gear, holding Dress and Undress; btnDecompose sits beside the sub-groups,
    /// directly under BtnGroup.
    /// </summary>
    public RectTransform GearBtnGroup = default;
    public ButtonPress btnDress = default;
    public MyText btnDress_textEn = default;
    public MyText btnDress_txtBtnValue = default;
    public RTLTextMeshPro btnDress_textContent_rtl = default;
    public ImageColorConfig btnDress_ImageColorConfig = default;
    public ButtonPress btnUndress = default;
    public MyText btnUndress_textEn = default;
    public MyText btnUndress_txtBtnValue = default;
    public RTLTextMeshPro btnUndress_textContent_rtl = default;
    public ImageColorConfig btnUndress_ImageColorConfig = default;
    /// <summary>
    /// Shown instead of GearBtnGroup when the gear is opened with isFromTerrain.
    /// </summary>
    public RectTransform TerrainBtnGroup = default;
    public ButtonPress btnChange = default;
    public MyText btnChange_textEn = default;
    public MyText btnChange_txtBtnValue = default;
    public RTLTextMeshPro btnChange_textContent_rtl = default;
    public ImageColorConfig btnChange_ImageColorConfig = default;
    /// <summary>
    /// Shown only for prints; it holds decompose-print and build.
    /// </summary>
    public RectTransform PrintBtnGroup = default;
    public ButtonPress btnDecomposePrint = default;
    public MyText btnDecomposePrint_textEn = default;
    public MyText btnDecomposePrint_txtBtnValue = default;
    public RTLTextMeshPro btnDecomposePrint_textContent_rtl = default;
    public ImageColorConfig btnDecomposePrint_ImageColorConfig = default;
    public ButtonPress btnBuild = default;
    public MyText btnBuild_textEn = default;
    public MyText btnBuild_txtBtnValue = default;
    public RTLTextMeshPro btnBuild_textContent_rtl = default;
    public ImageColorConfig btnBuild_ImageColorConfig = default;
    /// <summary>
    /// Every path below must match the prefab layout. A missing child makes Find return null, and
    /// the GetComponent call on it then throws.
    /// </summary>
    void Awake()
    {
        imgBg = transform.Find("imgBg").GetComponent<Image>();
        imgBg_Image = transform.Find("imgBg").GetComponent<Image>();
        imgBg_VerticalLayoutGroup = transform.Find("imgBg").GetComponent<VerticalLayoutGroup>();
        imgBlueprintTypeBg = transform.Find("imgBg/imgBlueprintTypeBg").GetComponent<Image>();
        txtBlueprintType = transform.Find("imgBg/imgBlueprintTypeBg/txtBlueprintType").GetComponent<MyText>();
        Top = transform.Find("imgBg/Top").GetComponent<RectTransform>();
        btnClose = transform.Find("imgBg/Top/btnClose").GetComponent<ButtonPress>();
        txtProfitIncrease = transform.Find("imgBg/Top/txtProfitIncrease").GetComponent<MyText>();
        imgGearIcon = transform.Find("imgBg/imgGearIcon").GetComponent<Image>();
        txtGearLv = transform.Find("imgBg/txtGearLv").GetComponent<MyText>();
        imgQualityBg = transform.Find("imgBg/imgQualityBg").GetComponent<Image>();
        txtGearQuality = transform.Find("imgBg/txtGearQuality").GetComponent<MyText>();
        txtGearName_MyText = transform.Find("imgBg/txtGearName").GetComponent<MyText>();
        tranAffixList = transform.Find("imgBg/tranAffixList").GetComponent<VerticalLayoutGroup>();
        BtnGroup = transform.Find("imgBg/BtnGroup").GetComponent<Image>();
        btnDecompose = transform.Find("imgBg/BtnGroup/btnDecompose").GetComponent<ButtonPress>();
        btnDecompose_textEn = transform.Find("imgBg/BtnGroup/btnDecompose/textEn").GetComponent<MyText>();
        // txtBtnValue is found under textEn, not directly under the button.
        btnDecompose_txtBtnValue = transform.Find("imgBg/BtnGroup/btnDecompose/textEn/txtBtnValue").GetComponent<MyText>();
        btnDecompose_textContent_rtl = transform.Find("imgBg/BtnGroup/btnDecompose/textContent_rtl").GetComponent<RTLTextMeshPro>();
        // ImageColorConfig is taken from the button object itself, not from a child.
        btnDecompose_ImageColorConfig = transform.Find("imgBg/BtnGroup/btnDecompose").GetComponent<ImageColorConfig>();
        // The sub-group paths sit under imgBg/BtnGroup, so hiding BtnGroup hides all of them.
        GearBtnGroup = transform.Find("imgBg/BtnGroup/GearBtnGroup").GetComponent<RectTransform>();
        btnDress = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnDress").GetComponent<ButtonPress>();
        btnDress_textEn = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnDress/textEn").GetComponent<MyText>();
        btnDress_txtBtnValue = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnDress/textEn/txtBtnValue").GetComponent<MyText>();
        btnDress_textContent_rtl = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnDress/textContent_rtl").GetComponent<RTLTextMeshPro>();
        btnDress_ImageColorConfig = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnDress").GetComponent<ImageColorConfig>();
        btnUndress = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnUndress").GetComponent<ButtonPress>();
        btnUndress_textEn = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnUndress/textEn").GetComponent<MyText>();
        btnUndress_txtBtnValue = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnUndress/textEn/txtBtnValue").GetComponent<MyText>();
        btnUndress_textContent_rtl = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnUndress/textContent_rtl").GetComponent<RTLTextMeshPro>();
        btnUndress_ImageColorConfig = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnUndress").GetComponent<ImageColorConfig>();
        // The terrain group holds only the change button.
        TerrainBtnGroup = transform.Find("imgBg/BtnGroup/TerrainBtnGroup").GetComponent<RectTransform>();
        btnChange = transform.Find("imgBg/BtnGroup/TerrainBtnGroup/btnChange").GetComponent<ButtonPress>();
        btnChange_textEn = transform.Find("imgBg/BtnGroup/TerrainBtnGroup/btnChange/textEn").GetComponent<MyText>();
        btnChange_txtBtnValue = transform.Find("imgBg/BtnGroup/TerrainBtnGroup/btnChange/textEn/txtBtnValue").GetComponent<MyText>();
        btnChange_textContent_rtl = transform.Find("imgBg/BtnGroup/TerrainBtnGroup/btnChange/textContent_rtl").GetComponent<RTLTextMeshPro>();
        btnChange_ImageColorConfig = transform.Find("imgBg/BtnGroup/TerrainBtnGroup/btnChange").GetComponent<ImageColorConfig>();
        // Both print buttons are looked up under this group.
        PrintBtnGroup = transform.Find("imgBg/BtnGroup/PrintBtnGroup").GetComponent<RectTransform>();
        btnDecomposePrint = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnDecomposePrint").GetComponent<ButtonPress>();
        btnDecomposePrint_textEn = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnDecomposePrint/textEn").GetComponent<MyText>();
        btnDecomposePrint_txtBtnValue = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnDecomposePrint/textEn/txtBtnValue").GetComponent<MyText>();
        btnDecomposePrint_textContent_rtl = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnDecomposePrint/textContent_rtl").GetComponent<RTLTextMeshPro>();
        btnDecomposePrint_ImageColorConfig = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnDecomposePrint").GetComponent<ImageColorConfig>();
        // The build button sits beside btnDecomposePrint under PrintBtnGroup.
        btnBuild = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnBuild").GetComponent<ButtonPress>();
        btnBuild_textEn = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnBuild/textEn").GetComponent<MyText>();
        btnBuild_txtBtnValue = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnBuild/textEn/txtBtnValue").GetComponent<MyText>();
        btnBuild_textContent_rtl = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnBuild/textContent_rtl").GetComponent<RTLTextMeshPro>();
        btnBuild_ImageColorConfig = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnBuild").GetComponent<ImageColorConfig>();
    }
}
