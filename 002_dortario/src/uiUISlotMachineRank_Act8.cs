/*
 * Caches a ranking window's views in Awake by finding children at fixed paths and overwriting the
 * public fields; a missing path makes Find return null and GetComponent throw.
 */
using DG.Tweening;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

public class uiUISlotMachineRank_Act8 : MonoBehaviour
{
    public RectTransform contentNode;
    public Image dynamicTop;
    public ButtonPress btnColse;
    public MyText duringTimeTxt;
    public ScrollRect scrollView;
    public VerticalLayoutGroup content;
    public Image dynamicBottom;
    
    private void Awake()
    {
        // The window shifts this rect's top edge through offsetMax to suit the aspect ratio.
        contentNode = this.transform.Find("contentNode").GetComponent<RectTransform>();
        // UISlotMachineRank_Act8 scrolls this image's material texture offset while shown.
        dynamicTop = this.transform.Find("contentNode/dynamicTop").GetComponent<Image>();
        btnColse = this.transform.Find("contentNode/#topContent/btnColse").GetComponent<ButtonPress>();
        duringTimeTxt = this.transform.Find("contentNode/#topContent/#/duringTimeTxt").GetComponent<MyText>();
        scrollView = this.transform.Find("contentNode/scrollView").GetComponent<ScrollRect>();
        // Rank rows are created under this vertical layout.
        content = this.transform.Find("contentNode/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
        dynamicBottom = this.transform.Find("contentNode/dynamicBottom").GetComponent<Image>();
    }
}
