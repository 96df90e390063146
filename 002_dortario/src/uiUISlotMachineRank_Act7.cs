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

public class uiUISlotMachineRank_Act7 : MonoBehaviour
{
    public RectTransform contentNode;
    public ButtonPress btnColse;
    public MyText duringTimeTxt;
    public ScrollRect scrollView;
    public VerticalLayoutGroup content;
    
    private void Awake()
    {
        // The window's aspect-ratio adjustment writes this rect's offsetMax.
        contentNode = this.transform.Find("contentNode").GetComponent<RectTransform>();
        btnColse = this.transform.Find("contentNode/#topContent/btnColse").GetComponent<ButtonPress>();
        duringTimeTxt = this.transform.Find("contentNode/#topContent/#/duringTimeTxt").GetComponent<MyText>();
        scrollView = this.transform.Find("contentNode/scrollView").GetComponent<ScrollRect>();
        // UISlotMachineRank_Act7 creates its rank rows under this vertical layout.
        content = this.transform.Find("contentNode/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
    }
}
