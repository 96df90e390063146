/*
 * View references for the server tree panel, found once in Awake; apart from leftTime and
 * serverProgress under #1, the paths match the personal panel's.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasTreeServer : MonoBehaviour
{
    public MyText leftTime;
    public MyText serverProgress;
    public ScrollRect scrollView;
    public Slider slider;
    public MyText currentLvTxt;

    private void Awake()
    {
        this.leftTime = this.transform.Find("#1/leftTime").GetComponent<MyText>();
        this.serverProgress = this.transform.Find("#1/serverProgress").GetComponent<MyText>();
        this.scrollView = this.transform.Find("#2/scrollView").GetComponent<ScrollRect>();
        this.slider = this.transform.Find("#2/scrollView/#/slider").GetComponent<Slider>();
        this.currentLvTxt = this.transform.Find("#2/#lv/currentLvTxt").GetComponent<MyText>();
    }
}
