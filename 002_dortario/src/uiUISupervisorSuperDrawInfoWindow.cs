/*
 * Finds in Awake the close button, the four per-quality rate texts and the tip text, all under
 * "#BG". UISupervisorSuperDrawInfoWindow holds this type as its bound view and fills these texts
 * in InitView.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class uiUISupervisorSuperDrawInfoWindow : MonoBehaviour {
    public ButtonPress CloseBtn;
    public MyText RareRate;
    public MyText EpicRate;
    public MyText LegendaryRate;
    public MyText MythicalRate;
    public MyText DrawTips;
    void Awake()
    {
        CloseBtn=transform.Find("#BG/CloseBtn").GetComponent<ButtonPress>();
        RareRate=transform.Find("#BG/#Rare/RareRate").GetComponent<MyText>();
        EpicRate=transform.Find("#BG/#Epic/EpicRate").GetComponent<MyText>();
        LegendaryRate=transform.Find("#BG/#Legendary/LegendaryRate").GetComponent<MyText>();
        MythicalRate=transform.Find("#BG/#Mythical/MythicalRate").GetComponent<MyText>();
        DrawTips=transform.Find("#BG/#Tips1/DrawTips").GetComponent<MyText>();
    }

}
