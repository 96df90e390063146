/*
 * Caches the title text, the close button and the two nodes that host the material item and
 * quick-buy banner elements; names ending in # are used as they stand in the prefab.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using TMPro;
using Text = TMPro.TextMeshProUGUI;


public class uiUIGearNotEnoughNewWindow : MonoBehaviour
{
    public MyText txtTittle;
    public ButtonPress CloseButton;
    public RectTransform UIMaterialNotEnoughItem;
    public RectTransform UIQuickBuyBanner;
    private void Awake()
    {
        txtTittle = transform.Find("#Background/#TitleArea/txtTittle").GetComponent<MyText>();
        CloseButton = transform.Find("#Background/CloseButton").GetComponent<ButtonPress>();
        UIMaterialNotEnoughItem = transform.Find("#Background/UIMaterialNotEnoughItem#").GetComponent<RectTransform>();
        UIQuickBuyBanner = transform.Find("#Background/UIQuickBuyBanner#").GetComponent<RectTransform>();
    }
}
