/*
 * Finds the banner, tab bar, content area and mask nodes of the main event window by fixed paths
 * when the component wakes, and caches their components for the window script. KingSpine and
 * PrincessSpine each supply both a SkeletonGraphic and a ButtonPress, so both components must sit
 * on the same node.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIBirthdayOneWindow : UnityEngine.MonoBehaviour
{
    public MyText PropCount;
    public ButtonPress CloseButton;
    public MyText CountDown;
    public Spine.Unity.SkeletonGraphic KingSpine_SkeletonGraphic;
    public ButtonPress KingSpine_ButtonPress;
    public Spine.Unity.SkeletonGraphic PrincessSpine_SkeletonGraphic;
    public ButtonPress PrincessSpine_ButtonPress;
    public UnityEngine.UI.Image ContentArea;
    public UnityEngine.UI.HorizontalLayoutGroup TabArea;
    public UnityEngine.UI.Image DrawingMask;
    /// <summary>
    /// Each path is relative to this object. If a node is renamed or moved, Find returns null and
    /// the following GetComponent call throws, which stops the rest of Awake.
    /// </summary>
    private void Awake()
    {
        var trans_main_bannerbackground_propbackground_propcount = this.transform.Find("#Main/#BannerBackground/#PropBackground/PropCount");
        this.PropCount = trans_main_bannerbackground_propbackground_propcount.GetComponent<MyText>();
        var trans_main_bannerbackground_closebutton = this.transform.Find("#Main/#BannerBackground/CloseButton");
        this.CloseButton = trans_main_bannerbackground_closebutton.GetComponent<ButtonPress>();
        var trans_main_bannerbackground_countdownbackground_countdown = this.transform.Find("#Main/#BannerBackground/#CountDownBackground/CountDown");
        this.CountDown = trans_main_bannerbackground_countdownbackground_countdown.GetComponent<MyText>();
        var trans_main_bannerbackground_kingspine = this.transform.Find("#Main/#BannerBackground/KingSpine");
        this.KingSpine_SkeletonGraphic = trans_main_bannerbackground_kingspine.GetComponent<Spine.Unity.SkeletonGraphic>();
        this.KingSpine_ButtonPress = trans_main_bannerbackground_kingspine.GetComponent<ButtonPress>();
        var trans_main_bannerbackground_princessspine = this.transform.Find("#Main/#BannerBackground/PrincessSpine");
        this.PrincessSpine_SkeletonGraphic = trans_main_bannerbackground_princessspine.GetComponent<Spine.Unity.SkeletonGraphic>();
        this.PrincessSpine_ButtonPress = trans_main_bannerbackground_princessspine.GetComponent<ButtonPress>();
        // UIBirthdayOneWindow uses ContentArea's Transform as the parent for its lazily created
        // pages and TabArea's Transform as the parent for its tab buttons.
        var trans_main_contentarea = this.transform.Find("#Main/ContentArea");
        this.ContentArea = trans_main_contentarea.GetComponent<UnityEngine.UI.Image>();
        var trans_main_tabarea = this.transform.Find("#Main/TabArea");
        this.TabArea = trans_main_tabarea.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        // DrawingMask sits at the root, outside #Main, and UIBirthdayOneWindow.SetDrawingMask
        // switches it on and off.
        var trans_drawingmask = this.transform.Find("DrawingMask");
        this.DrawingMask = trans_drawingmask.GetComponent<UnityEngine.UI.Image>();
    }
}
