/*
 * Caches a ranking window's views in Awake by finding children at fixed paths; a missing path
 * makes Find return null and GetComponent throw.
 */
using DG.Tweening;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

public class uiUISlotMachineRank_Act6 : MonoBehaviour
{
    public Image Image;
    public RectTransform contentNode;
    public ButtonPress btnColse;
    public MyText duringTimeTxt;
    public ScrollRect scrollView;
    public HorizontalLayoutGroup content;
    
    private void Awake()
    {
        // Unlike the other views, this image sits under #bg rather than contentNode.
        Image = this.transform.Find("#bg/Image").GetComponent<Image>();
        contentNode = this.transform.Find("contentNode").GetComponent<RectTransform>();
        btnColse = this.transform.Find("contentNode/#topContent/btnColse").GetComponent<ButtonPress>();
        duringTimeTxt = this.transform.Find("contentNode/#topContent/#/duringTimeTxt").GetComponent<MyText>();
        scrollView = this.transform.Find("contentNode/scrollView").GetComponent<ScrollRect>();
        // The layout is horizontal here, so the rows UISlotMachineRank_Act6 creates under it are
        // laid out side by side.
        content = this.transform.Find("contentNode/scrollView/#/content").GetComponent<HorizontalLayoutGroup>();
    }
}
