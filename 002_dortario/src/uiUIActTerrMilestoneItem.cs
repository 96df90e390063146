/*
 * Caches the milestone row's child components by relative hierarchy path when the object awakes.
 * UIActTerrMilestoneItem then reads these public fields directly. Each path must match the prefab
 * exactly, because Find returns null for a missing child and the chained GetComponent call then
 * throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActTerrMilestoneItem : MonoBehaviour
{
    private void Awake()
    {
        imgScoreIcon = transform.Find("imgScoreIcon").GetComponent<Image>();
        txtTargetScore = transform.Find("imgScoreIcon/txtTargetScore").GetComponent<MyText>();
        sliderProgress = transform.Find("sliderProgress").GetComponent<Slider>();
        imgContentBg = transform.Find("imgContentBg").GetComponent<Image>();
        // The arrow, quality frame, finish marker and lock sit under the content background, so
        // InitView tints that background and the arrow together.
        imgArror = transform.Find("imgContentBg/imgArror").GetComponent<Image>();
        imgQuality = transform.Find("imgContentBg/imgQuality").GetComponent<Image>();
        imgPropIcon = transform.Find("imgContentBg/imgQuality/imgPropIcon").GetComponent<Image>();
        txtPropCount = transform.Find("imgContentBg/imgQuality/txtPropCount").GetComponent<MyText>();
        btnPropInfo = transform.Find("imgContentBg/imgQuality/btnPropInfo").GetComponent<ButtonPress>();
        imgFinish = transform.Find("imgContentBg/imgFinish").GetComponent<Image>();
        imgLock = transform.Find("imgContentBg/imgLock").GetComponent<Image>();
        txtLock = transform.Find("imgContentBg/txtLock").GetComponent<MyText>();
    }

    public Image imgScoreIcon;
    public MyText txtTargetScore;
    public Slider sliderProgress;
    public Image imgContentBg;
    public Image imgArror;
    public Image imgQuality;
    public Image imgPropIcon;
    public MyText txtPropCount;
    public ButtonPress btnPropInfo;
    public Image imgFinish;
    public Image imgLock;
    public MyText txtLock;
}
