/*
 * Looks up the upgrade button's parts in Awake and exposes them as public fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExploreUpgardeBtnItem : MonoBehaviour
{
    public ButtonPress Btn;
    public Spine.Unity.SkeletonGraphic btnSpine;
    public Image imgArrow;
    public MyText txt;
    public Image imgRedDot;
    public Slider progressSlider;
    public Spine.Unity.SkeletonGraphic sliderSpine;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        // The button skeleton is two levels below "Btn", under "#mask" and then "#".
        btnSpine = transform.Find("Btn/#mask/#/btnSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
        imgArrow = transform.Find("Btn/imgArrow").GetComponent<Image>();
        txt = transform.Find("Btn/txt").GetComponent<MyText>();
        imgRedDot = transform.Find("Btn/imgRedDot").GetComponent<Image>();
        // The progress slider is a child of "Btn", and its own skeleton sits under the slider's
        // "#mask" child.
        progressSlider = transform.Find("Btn/progressSlider").GetComponent<Slider>();
        sliderSpine = transform.Find("Btn/progressSlider/#mask/sliderSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
    }
}
