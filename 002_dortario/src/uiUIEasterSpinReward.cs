/*
 * Caches the milestone reward widget's child components by fixed paths in Awake. CommonBackground
 * and CanReceiveBackground are the two buttons: UIEasterSpinReward uses the first to show reward
 * details and the second to claim. The tactical and equipment backgrounds are each bound twice, as
 * Image and as CanvasGroup. Point, Count, RedDot, CheckedBackground and Icon hang directly off the
 * root, so they stay visible whatever background is toggled. A missing path makes the chained
 * GetComponent call throw in Awake.
 */
using TMPro;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIEasterSpinReward : MonoBehaviour
{
    public MyText Point_MyText = null;
    public UnityEngine.UI.ContentSizeFitter Point_ContentSizeFitter = null;
    public ButtonPress CommonBackground = null;
    public ButtonPress CanReceiveBackground = null;
    public Spine.Unity.SkeletonGraphic SpineNode = null;
    public UnityEngine.UI.Image TacticalBackground_Image = null;
    public CanvasGroup TacticalBackground_CanvasGroup = null;
    public UnityEngine.UI.Image TaticalIcon = null;
    public UnityEngine.UI.HorizontalLayoutGroup StarArea = null;
    public UnityEngine.UI.Image Star = null;
    public UnityEngine.UI.Image EquipBackground_Image = null;
    public CanvasGroup EquipBackground_CanvasGroup = null;
    public UnityEngine.UI.Image EquipIcon = null;
    public UnityEngine.UI.Image Icon = null;
    public MyText Count_MyText = null;
    public UnityEngine.UI.ContentSizeFitter Count_ContentSizeFitter = null;
    public RectTransform CheckedBackground = null;
    public UnityEngine.UI.Image RedDot = null;

    private void Awake()
    {
        Point_MyText = transform.Find("Point").GetComponent<MyText>();
        Point_ContentSizeFitter = transform.Find("Point").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        CommonBackground = transform.Find("CommonBackground").GetComponent<ButtonPress>();
        CanReceiveBackground = transform.Find("CanReceiveBackground").GetComponent<ButtonPress>();
        // SpineNode is a child of the claim button, so it is hidden whenever RefreshView hides
        // that button.
        SpineNode = transform.Find("CanReceiveBackground/SpineNode").GetComponent<Spine.Unity.SkeletonGraphic>();
        TacticalBackground_Image = transform.Find("TacticalBackground").GetComponent<UnityEngine.UI.Image>();
        TacticalBackground_CanvasGroup = transform.Find("TacticalBackground").GetComponent<CanvasGroup>();
        TaticalIcon = transform.Find("TacticalBackground/TaticalIcon").GetComponent<UnityEngine.UI.Image>();
        StarArea = transform.Find("TacticalBackground/StarArea").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        // Star is the template that UIEasterSpinReward clones into StarArea for tactical rewards.
        Star = transform.Find("TacticalBackground/StarArea/Star").GetComponent<UnityEngine.UI.Image>();
        EquipBackground_Image = transform.Find("EquipBackground").GetComponent<UnityEngine.UI.Image>();
        EquipBackground_CanvasGroup = transform.Find("EquipBackground").GetComponent<CanvasGroup>();
        EquipIcon = transform.Find("EquipBackground/EquipIcon").GetComponent<UnityEngine.UI.Image>();
        // Unlike the preview slot, Icon here is a root child, not a child of CommonBackground.
        Icon = transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
        Count_MyText = transform.Find("Count").GetComponent<MyText>();
        Count_ContentSizeFitter = transform.Find("Count").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        CheckedBackground = transform.Find("CheckedBackground").GetComponent<RectTransform>();
        RedDot = transform.Find("RedDot").GetComponent<UnityEngine.UI.Image>();
    }
}
