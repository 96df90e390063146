/*
 * Caches the seven-day window's child components by fixed paths in Unity's Awake so
 * UISevenDayWindow can use them. The points reward node is kept as a plain GameObject, because the
 * window awakes its own element on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISevenDayWindow: MonoBehaviour
{

    public UnityEngine.UI.Image banner;
    public MyText countDownTxt;
    public MyText completeTxt;
    /// <summary>
    /// daysContent parents the tab elements, and taskContent parents the task elements and is
    /// scrolled back to the top on every tab switch.
    /// </summary>
    public UnityEngine.UI.Image daysContent_Image;
    public UnityEngine.UI.HorizontalLayoutGroup daysContent_HorizontalLayoutGroup;
    public UnityEngine.UI.ScrollRect scrollView;
    public UnityEngine.UI.VerticalLayoutGroup taskContent;
    public ButtonPress btnClose;
    public ButtonPress btnGetAll;
    public GameObject uiUISevenDayPointsRewardNode;

    private void Awake()
    {
        this.banner = this.transform.Find("banner").GetComponent<UnityEngine.UI.Image>();
        // Transform.Find returns null for a missing path, so a renamed child makes this Awake
        // throw.
        this.countDownTxt = this.transform.Find("#titleNode/#/countDownTxt").GetComponent<MyText>();
        this.completeTxt = this.transform.Find("#taskNode/completeTxt").GetComponent<MyText>();
        this.daysContent_Image = this.transform.Find("#taskNode/#daysNode/daysContent").GetComponent<UnityEngine.UI.Image>();
        this.daysContent_HorizontalLayoutGroup = this.transform.Find("#taskNode/#daysNode/daysContent").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.scrollView = this.transform.Find("scrollView").GetComponent<UnityEngine.UI.ScrollRect>();
        this.taskContent = this.transform.Find("scrollView/#/taskContent").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        this.btnClose = this.transform.Find("#bottomNode/#/btnClose").GetComponent<ButtonPress>();
        this.btnGetAll = this.transform.Find("#bottomNode/#/btnGetAll").GetComponent<ButtonPress>();
        // Only the GameObject is taken; UISevenDayWindow passes it to the node element's Awake.
        this.uiUISevenDayPointsRewardNode = this.transform.Find("ui#UISevenDayPointsRewardNode").gameObject;
    }
}
