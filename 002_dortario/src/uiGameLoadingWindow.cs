/*
 * On Awake, finds the background image, its aspect fitter and the loading slider by path, for
 * GameLoadingWindow to drive the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiGameLoadingWindow : MonoBehaviour
{
    public Image bg_Image;
    public AspectRatioFitter bg_AspectRatioFitter;

    public Slider loadProgress;

    private void Awake()
    {
        bg_Image = transform.Find("bg").GetComponent<Image>();
        // Both components come from the same "bg" child.
        bg_AspectRatioFitter = transform.Find("bg").GetComponent<AspectRatioFitter>();
        loadProgress = transform.Find("#panel/#/loadProgress").GetComponent<Slider>();
    }
}
