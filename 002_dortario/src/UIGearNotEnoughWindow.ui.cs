/*
 * Caches the window's close, No and Yes buttons, the blueprint's quality background and icon, the
 * scroll view whose content holds the need-prop elements, the price text on the Yes button, and
 * the quick-buy root. Most paths start at a child literally named #. quickBuyNode sits directly
 * under the root, so hiding it leaves the main panel visible.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using TMPro;
using Text = TMPro.TextMeshProUGUI;
public class uiUIGearNotEnoughWindow : MonoBehaviour
{
    public ButtonPress btnClose;
    public UnityEngine.UI.Image propBg;
    public UnityEngine.UI.Image propIcon;
    public UnityEngine.UI.ScrollRect needPropSW;
    public HorizontalLayoutGroup needPropContent;
    public ButtonPress btnNo;
    public ButtonPress btnYes;
    public MyText btnNeedCostTxt_MyText;
    public UnityEngine.UI.ContentSizeFitter btnNeedCostTxt_ContentSizeFitter;
    public RectTransform quickBuyNode;
    private void Awake()
    {
        btnClose = transform.Find("#/btnClose").GetComponent<ButtonPress>();
        propBg = transform.Find("#/propBg").GetComponent<UnityEngine.UI.Image>();
        propIcon = transform.Find("#/propBg/propIcon").GetComponent<UnityEngine.UI.Image>();
        needPropSW = transform.Find("#/#needPropNode/needPropSW").GetComponent<UnityEngine.UI.ScrollRect>();
        // needPropContent has a horizontal layout group, so the elements created for it line up in
        // a row inside the scroll view.
        needPropContent = transform.Find("#/#needPropNode/needPropSW/#/needPropContent").GetComponent<HorizontalLayoutGroup>();
        btnNo = transform.Find("#/btnNo").GetComponent<ButtonPress>();
        btnYes = transform.Find("#/btnYes").GetComponent<ButtonPress>();
        btnNeedCostTxt_MyText = transform.Find("#/btnYes/btnNeedCostTxt").GetComponent<MyText>();
        btnNeedCostTxt_ContentSizeFitter = transform.Find("#/btnYes/btnNeedCostTxt").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        quickBuyNode = transform.Find("quickBuyNode").GetComponent<RectTransform>();
    }
}
