/*
 * Binds the view of the upgrade-prop ad window, and UIActAD1Window reads these components through
 * its ui field. Awake caches them by path under "#MainContent". The window code depends on this
 * hierarchy. It sizes the progress bar from ProgressBar's parent width and rebuilds the layout of
 * CostText's parent. WatchAdArea and UseTicketArea sit inside the video button.
 */
using System.Runtime;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class uiUIActAD1Window : MonoBehaviour
{
    public ButtonPress BtnClose ;
    public Image upgradePropIcon ;
    public MyText PickaxeNum ;
    public Image imgBigIcon ;
    public ButtonPress BtnInfo ;
    public MyText LvText ;
    /// <summary>
    /// A RectMask2D clips its children to its own rect, so the width that SetProgress gives this
    /// transform sets how much of the bar shows.
    /// </summary>
    public RectMask2D ProgressBar ;
    public MyText ProgressText ;
    public VideoButton VideoButton ;
    public RectTransform WatchAdArea ;
    public RectTransform UseTicketArea ;
    public ButtonPress BtnPay ;
    public MyText CostText_MyText ;
    public ContentSizeFitter CostText_ContentSizeFitter ;
    
    private void Awake()
    {
        this.BtnClose = this.transform.Find("#MainContent/BtnClose").GetComponent<ButtonPress>();
        this.upgradePropIcon = this.transform.Find("#MainContent/#UpNode/#URBg/upgradePropIcon").GetComponent<Image>();
        this.PickaxeNum = this.transform.Find("#MainContent/#UpNode/#URBg/PickaxeNum").GetComponent<MyText>();
        this.imgBigIcon = this.transform.Find("#MainContent/#UpNode/imgBigIcon").GetComponent<Image>();
        this.BtnInfo = this.transform.Find("#MainContent/#MidNode/BtnInfo").GetComponent<ButtonPress>();
        this.LvText = this.transform.Find("#MainContent/#MidNode/LvText").GetComponent<MyText>();
        this.ProgressBar = this.transform.Find("#MainContent/#MidNode/#ProgressNode/ProgressBar").GetComponent<RectMask2D>();
        this.ProgressText = this.transform.Find("#MainContent/#MidNode/#ProgressNode/ProgressText").GetComponent<MyText>();
        this.VideoButton = this.transform.Find("#MainContent/#BtnNode/VideoButton").GetComponent<VideoButton>();
        this.WatchAdArea = this.transform.Find("#MainContent/#BtnNode/VideoButton/#btn/WatchAdArea").GetComponent<RectTransform>();
        this.UseTicketArea = this.transform.Find("#MainContent/#BtnNode/VideoButton/#btn/UseTicketArea").GetComponent<RectTransform>();
        this.BtnPay = this.transform.Find("#MainContent/#BtnNode/BtnPay").GetComponent<ButtonPress>();
        // The text and its size fitter share this node. The window rebuilds this node's parent
        // after changing the cost text.
        this.CostText_MyText = this.transform.Find("#MainContent/#BtnNode/BtnPay/#/CostText").GetComponent<MyText>();
        this.CostText_ContentSizeFitter = this.transform.Find("#MainContent/#BtnNode/BtnPay/#/CostText").GetComponent<ContentSizeFitter>();
    }
}
