/*
 * Holds the view references of the rank promotion window and its info item. Each class fills its
 * fields in Awake by finding child objects by path under its own transform and reading one
 * component from each. UIBlueprintRankPromotionWindow reaches the window fields through its bound
 * ui field and passes the two GameObject fields to its info and condition items. Every lookup
 * depends on the exact hierarchy names, including the # prefixed groups.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Dortario;
using Dortario.Framework;
using ET;

/// <summary>
/// 视图对象
/// </summary>

public class uiUIBlueprintRankPromotionInfoItem : MonoBehaviour
{
    public UnityEngine.UI.Image RankNode;
    public MyText CurrRankName;
    public MyText txtLvLimit;
    public UnityEngine.UI.Image ArrowIcon;
    public MyText txtLvLimit_1;
    public UnityEngine.UI.Image MaxImage;
    public MyText Buff1Name;
    public MyText Buff1Num;
    public MyText Buff2Name;
    public MyText Buff2Num;
    public MyText txtBuildGearLvRange;
    public UnityEngine.UI.ScrollRect UnlockGearsSV;
    public UnityEngine.UI.HorizontalLayoutGroup UnlockGearParents_HorizontalLayoutGroup;
    public UnityEngine.UI.ContentSizeFitter UnlockGearParents_ContentSizeFitter;
    public ButtonPress RightArrowBtn;
    public ButtonPress LeftArrowBtn;

    /// <summary>
    /// A renamed or moved child makes Find return null, so the GetComponent call after it throws.
    /// These assignments also replace any values set in the inspector.
    /// </summary>
    private void Awake()
    {
        RankNode = this.transform.Find("RankNode").GetComponent<UnityEngine.UI.Image>();
        CurrRankName = this.transform.Find("RankNode/CurrRankName").GetComponent<MyText>();
        txtLvLimit = this.transform.Find("#InfoNode/#LvLimit/#/txtLvLimit").GetComponent<MyText>();
        ArrowIcon = this.transform.Find("#InfoNode/#LvLimit/#/#/ArrowIcon").GetComponent<UnityEngine.UI.Image>();
        txtLvLimit_1 = this.transform.Find("#InfoNode/#LvLimit/#/txtLvLimit_1").GetComponent<MyText>();
        MaxImage = this.transform.Find("#InfoNode/#LvLimit/MaxImage").GetComponent<UnityEngine.UI.Image>();
        Buff1Name = this.transform.Find("#InfoNode/#BuffItem1/Buff1Name").GetComponent<MyText>();
        Buff1Num = this.transform.Find("#InfoNode/#BuffItem1/Buff1Num").GetComponent<MyText>();
        Buff2Name = this.transform.Find("#InfoNode/#BuffItem2/Buff2Name").GetComponent<MyText>();
        Buff2Num = this.transform.Find("#InfoNode/#BuffItem2/Buff2Num").GetComponent<MyText>();
        txtBuildGearLvRange = this.transform.Find("#Bg/txtBuildGearLvRange").GetComponent<MyText>();
        UnlockGearsSV = this.transform.Find("UnlockGearsSV").GetComponent<UnityEngine.UI.ScrollRect>();
        // UnlockGearParents carries both a layout group and a size fitter, read here as two fields
        // from the same object.
        UnlockGearParents_HorizontalLayoutGroup = this.transform.Find("UnlockGearsSV/#Viewport/UnlockGearParents").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        UnlockGearParents_ContentSizeFitter = this.transform.Find("UnlockGearsSV/#Viewport/UnlockGearParents").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        RightArrowBtn = this.transform.Find("RightArrowBtn").GetComponent<ButtonPress>();
        LeftArrowBtn = this.transform.Find("LeftArrowBtn").GetComponent<ButtonPress>();
    }
}
/// <summary>
/// The window's own view; Bg has both an image, which the window uses to force layout rebuilds, and
/// a vertical layout group.
/// </summary>
public class uiUIBlueprintRankPromotionWindow : MonoBehaviour
{
    public UnityEngine.UI.Image Bg_Image;
    public UnityEngine.UI.VerticalLayoutGroup Bg_VerticalLayoutGroup;
    public ButtonPress CloseBtn;
    /// <summary>
    /// Hidden by the window when the shop rank is at maximum, which also hides the promotion button
    /// beneath it.
    /// </summary>
    public UnityEngine.RectTransform Bottom;
    public UnityEngine.UI.Image NotCanPromotionItme;
    public UnityEngine.UI.Button PromotionBtn;
    public MyText PromotionBtnDesc;
    /// <summary>
    /// Stored as GameObjects rather than components; the window's OnAwake hands them to its info
    /// and condition items.
    /// </summary>
    public UnityEngine.GameObject uiUIBlueprintRankPromotionInfoItem;
    public UnityEngine.GameObject uiUIBlueprintRankPromotionConditionItem;

    private void Awake()
    {
        Bg_Image = this.transform.Find("Bg").GetComponent<UnityEngine.UI.Image>();
        Bg_VerticalLayoutGroup = this.transform.Find("Bg").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        CloseBtn = this.transform.Find("Bg/#TitleNode/CloseBtn").GetComponent<ButtonPress>();
        Bottom = this.transform.Find("Bg/Bottom").GetComponent<UnityEngine.RectTransform>();
        NotCanPromotionItme = this.transform.Find("Bg/Bottom/NotCanPromotionItme").GetComponent<UnityEngine.UI.Image>();
        PromotionBtn = this.transform.Find("Bg/Bottom/PromotionBtn").GetComponent<UnityEngine.UI.Button>();
        PromotionBtnDesc = this.transform.Find("Bg/Bottom/PromotionBtn/PromotionBtnDesc").GetComponent<MyText>();
        uiUIBlueprintRankPromotionInfoItem = this.transform.Find("Bg/#TopNode/ui#UIBlueprintRankPromotionInfoItem").gameObject;
        // The condition item sits under Bottom, so hiding Bottom at maximum rank hides the
        // conditions as well.
        uiUIBlueprintRankPromotionConditionItem = this.transform.Find("Bg/Bottom/ui#UIBlueprintRankPromotionConditionItem").gameObject;
    }
}
