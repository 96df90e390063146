/*
 * Looks up the parts of the level progress display in Awake and exposes them as public fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExplorePlayerInfoItem : MonoBehaviour
{
    public Slider ProgressBar;
    public Spine.Unity.SkeletonGraphic spineLvProgress;
    public Image greenArrow;
    public MyText Level;
    public ButtonPress progressBtn;
    public MyText MaxLevel;

    private void Awake()
    {
        ProgressBar = transform.Find("ProgressBar").GetComponent<Slider>();
        // The progress skeleton and the green arrow sit under the slider's "#Mask" child; the
        // level text and the progress button are direct children of ProgressBar.
        spineLvProgress = transform.Find("ProgressBar/#Mask/spineLvProgress").GetComponent<Spine.Unity.SkeletonGraphic>();
        greenArrow = transform.Find("ProgressBar/#Mask/greenArrow").GetComponent<Image>();
        Level = transform.Find("ProgressBar/Level").GetComponent<MyText>();
        progressBtn = transform.Find("ProgressBar/progressBtn").GetComponent<ButtonPress>();
        // MaxLevel is looked up at the root, outside ProgressBar.
        MaxLevel = transform.Find("MaxLevel").GetComponent<MyText>();
    }
}
