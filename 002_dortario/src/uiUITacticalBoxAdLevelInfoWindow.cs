/*
 * Finds in Awake the close button, the progress slider, the watched-count text inside the slider,
 * and the current and next draw-count texts. All are looked up under "#Bg" for
 * UITacticalBoxAdLevelInfoWindow.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class uiUITacticalBoxAdLevelInfoWindow : MonoBehaviour {
    public Button CloseBtn;
    public Slider ProgressBar;
    public MyText WatchAdCount;
    public MyText CurrCount;
    public MyText NextCount;
    void Awake()
    {
        CloseBtn=transform.Find("#Bg/CloseBtn").GetComponent<Button>();
        ProgressBar=transform.Find("#Bg/ProgressBar").GetComponent<Slider>();
        WatchAdCount=transform.Find("#Bg/ProgressBar/WatchAdCount").GetComponent<MyText>();
        CurrCount=transform.Find("#Bg/#Curr/CurrCount").GetComponent<MyText>();
        NextCount=transform.Find("#Bg/#Next/NextCount").GetComponent<MyText>();
    }
   
}
