/*
 * Caches the two progress sliders, their fill images and the phase label by child path.
 * transform.Find returns null for a missing path, so a renamed child makes the GetComponent call
 * throw here.
 */
using UnityEngine;

public class uiActTerrPhaseProgress:MonoBehaviour
{
    public UnityEngine.UI.Slider ProgressBar;
    public UnityEngine.UI.Image imgProgressBar;
    public UnityEngine.UI.Slider sliderHpBar;
    public UnityEngine.UI.Image imgHpBar;
    public MyText phaseTxt_MyText;
    public UnityEngine.UI.ContentSizeFitter phaseTxt_ContentSizeFitter;
    private void Awake()
    {
        ProgressBar = transform.Find("ProgressBar").GetComponent<UnityEngine.UI.Slider>();
        imgProgressBar = transform.Find("ProgressBar/imgProgressBar").GetComponent<UnityEngine.UI.Image>();
        sliderHpBar = transform.Find("sliderHpBar").GetComponent<UnityEngine.UI.Slider>();
        imgHpBar = transform.Find("sliderHpBar/imgHpBar").GetComponent<UnityEngine.UI.Image>();
        phaseTxt_MyText = transform.Find("phaseTxt").GetComponent<MyText>();
        // Reads a second component from the same child as phaseTxt_MyText.
        phaseTxt_ContentSizeFitter = transform.Find("phaseTxt").GetComponent<UnityEngine.UI.ContentSizeFitter>();
    }
}
