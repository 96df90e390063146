/*
 * Holds references to the grand prize widget's child components, looked up by fixed hierarchy
 * paths in Awake. Each path is relative to this object, so renaming or moving a child in the
 * prefab breaks its lookup. transform.Find returns null for a missing path, and the chained
 * GetComponent call then throws. The public fields start null and are usable only after Awake has
 * run.
 */
using TMPro;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIEasterSpinGrandPrize : MonoBehaviour
{
    public MyText GrandPrizePoint_MyText = null;
    public UnityEngine.UI.ContentSizeFitter GrandPrizePoint_ContentSizeFitter = null;
    public Spine.Unity.SkeletonGraphic GrandPrizeSpine = null;
    public ButtonPress CommonBackground = null;
    public UnityEngine.UI.Image GrandPrizeIcon = null;
    public MyText GrandPrizeNumber_MyText = null;
    public UnityEngine.UI.ContentSizeFitter GrandPrizeNumber_ContentSizeFitter = null;
    public UnityEngine.UI.Image RedDot = null;
    public RectTransform CheckedBackground = null;

    private void Awake()
    {
        GrandPrizePoint_MyText = transform.Find("GrandPrizePoint").GetComponent<MyText>();
        // GrandPrizePoint, and GrandPrizeNumber below, each supply two fields from one child: the
        // text and its ContentSizeFitter.
        GrandPrizePoint_ContentSizeFitter = transform.Find("GrandPrizePoint").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        GrandPrizeSpine = transform.Find("#Center/GrandPrizeSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
        CommonBackground = transform.Find("#Center/CommonBackground").GetComponent<ButtonPress>();
        GrandPrizeIcon = transform.Find("#Center/CommonBackground/GrandPrizeIcon").GetComponent<UnityEngine.UI.Image>();
        GrandPrizeNumber_MyText = transform.Find("#Center/CommonBackground/GrandPrizeNumber").GetComponent<MyText>();
        GrandPrizeNumber_ContentSizeFitter = transform.Find("#Center/CommonBackground/GrandPrizeNumber").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        RedDot = transform.Find("#Center/CommonBackground/RedDot").GetComponent<UnityEngine.UI.Image>();
        CheckedBackground = transform.Find("#Center/CheckedBackground").GetComponent<RectTransform>();
    }
}
