/*
 * Binds the gear detail window's view: in Awake it finds each child by its fixed path under the
 * root and caches the needed component in a public field. The name label node gives three
 * components. The action buttons sit in three nested groups under imgBg/BtnGroup: gear buttons,
 * print buttons and terrain buttons. If a node in the prefab is renamed or moved, Find returns
 * null and the GetComponent call on it throws, so every path here must match the prefab's
 * hierarchy exactly.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using TMPro;
using Text = TMPro.TextMeshProUGUI;


public class uiUIGearDetailWindow : MonoBehaviour
{
    public UnityEngine.UI.Image imgBg;
    public ButtonPress btnClose;
    /// <summary>
    /// These three fields read the same txtGearName node: its text, its content size fitter and its
    /// TextSetMaxWidth component, so each can be driven on its own.
    /// </summary>
    public MyText txtGearName_MyText;
    public UnityEngine.UI.ContentSizeFitter txtGearName_ContentSizeFitter;
    public TextSetMaxWidth txtGearName_TextSetMaxWidth;
    public UnityEngine.UI.Image imgBlueprintTypeBg;
    public MyText txtBlueprintType;
    public MyText txtGearQuality;
    public UnityEngine.UI.Image imgQualityBg;
    public UnityEngine.UI.Image imgGearIcon;
    public MyText txtGearLv;
    public MyText txtProfitIncrease;
    public UnityEngine.UI.VerticalLayoutGroup tranAffixList;
    public RectTransform BtnGroup;
    public RectTransform GearBtnGroup;
    public ButtonPress btnDecompose;
    public ButtonPress btnDress;
    public ButtonPress btnUndress;
    public HorizontalLayoutGroup PrintBtnGroup;
    public ButtonPress btnDecomposePrint;
    public ButtonPress btnBuild;
    public RectTransform TerrainBtnGroup;
    public ButtonPress btnChange;
    /// <summary>
    /// Unity calls Awake once, before Start, so every field is filled before later setup on this
    /// object can read it.
    /// </summary>
    private void Awake()
    {
        imgBg = transform.Find("imgBg").GetComponent<UnityEngine.UI.Image>();
        btnClose = transform.Find("imgBg/btnClose").GetComponent<ButtonPress>();
        txtGearName_MyText = transform.Find("imgBg/txtGearName").GetComponent<MyText>();
        txtGearName_ContentSizeFitter = transform.Find("imgBg/txtGearName").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        txtGearName_TextSetMaxWidth = transform.Find("imgBg/txtGearName").GetComponent<TextSetMaxWidth>();
        imgBlueprintTypeBg = transform.Find("imgBg/txtGearName/imgBlueprintTypeBg").GetComponent<UnityEngine.UI.Image>();
        txtBlueprintType = transform.Find("imgBg/txtGearName/imgBlueprintTypeBg/txtBlueprintType").GetComponent<MyText>();
        txtGearQuality = transform.Find("imgBg/txtGearQuality").GetComponent<MyText>();
        imgQualityBg = transform.Find("imgBg/imgQualityBg").GetComponent<UnityEngine.UI.Image>();
        imgGearIcon = transform.Find("imgBg/imgQualityBg/imgGearIcon").GetComponent<UnityEngine.UI.Image>();
        // A leading # in a segment is simply part of the node name; the level and profit labels
        // sit under a #profitIncrease container that has no field of its own.
        txtGearLv = transform.Find("imgBg/#profitIncrease/#gearLvBg/txtGearLv").GetComponent<MyText>();
        txtProfitIncrease = transform.Find("imgBg/#profitIncrease/txtProfitIncrease").GetComponent<MyText>();
        tranAffixList = transform.Find("imgBg/tranAffixList").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        // BtnGroup holds the three button groups below, so hiding it hides all of the window's
        // action buttons together.
        BtnGroup = transform.Find("imgBg/BtnGroup").GetComponent<RectTransform>();
        GearBtnGroup = transform.Find("imgBg/BtnGroup/GearBtnGroup").GetComponent<RectTransform>();
        btnDecompose = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnDecompose").GetComponent<ButtonPress>();
        btnDress = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnDress").GetComponent<ButtonPress>();
        btnUndress = transform.Find("imgBg/BtnGroup/GearBtnGroup/btnUndress").GetComponent<ButtonPress>();
        PrintBtnGroup = transform.Find("imgBg/BtnGroup/PrintBtnGroup").GetComponent<HorizontalLayoutGroup>();
        btnDecomposePrint = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnDecomposePrint").GetComponent<ButtonPress>();
        btnBuild = transform.Find("imgBg/BtnGroup/PrintBtnGroup/btnBuild").GetComponent<ButtonPress>();
        TerrainBtnGroup = transform.Find("imgBg/BtnGroup/TerrainBtnGroup").GetComponent<RectTransform>();
        btnChange = transform.Find("imgBg/BtnGroup/TerrainBtnGroup/btnChange").GetComponent<ButtonPress>();
    }
}
