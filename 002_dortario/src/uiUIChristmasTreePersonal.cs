/*
 * View references for the personal tree panel, found once in Awake by child path; the slider sits
 * inside the scroll view's hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasTreePersonal : MonoBehaviour
{
    public MyText currentProp;
    public ButtonPress btnCommit;
    public ScrollRect scrollView;
    public Slider slider;
    public MyText currentLvTxt;

    private void Awake()
    {
        this.currentProp = this.transform.Find("#prop/currentProp").GetComponent<MyText>();
        this.btnCommit = this.transform.Find("btnCommit").GetComponent<ButtonPress>();
        this.scrollView = this.transform.Find("#2/scrollView").GetComponent<ScrollRect>();
        this.slider = this.transform.Find("#2/scrollView/#/slider").GetComponent<Slider>();
        this.currentLvTxt = this.transform.Find("#2/#lv/currentLvTxt").GetComponent<MyText>();
    }
}
