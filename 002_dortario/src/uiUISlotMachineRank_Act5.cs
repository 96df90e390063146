/*
 * Binds a ranking window's view. Awake finds each child by a fixed path and caches its component
 * in a public field, overwriting any serialized value. A renamed or moved node makes Find return
 * null and GetComponent throw, so the paths must match the prefab.
 */
using DG.Tweening;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

public class uiUISlotMachineRank_Act5 : MonoBehaviour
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
        contentNode = this.transform.Find("contentNode").GetComponent<RectTransform>();
        dynamicTop = this.transform.Find("contentNode/dynamicTop").GetComponent<Image>();
        btnColse = this.transform.Find("contentNode/#topContent/btnColse").GetComponent<ButtonPress>();
        duringTimeTxt = this.transform.Find("contentNode/#topContent/#/duringTimeTxt").GetComponent<MyText>();
        scrollView = this.transform.Find("contentNode/scrollView").GetComponent<ScrollRect>();
        // UISlotMachineRank_Act5 creates its rank rows under this vertical layout.
        content = this.transform.Find("contentNode/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
        dynamicBottom = this.transform.Find("contentNode/dynamicBottom").GetComponent<Image>();
    }
}
