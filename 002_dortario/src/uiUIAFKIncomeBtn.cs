/*
 * Looks up the parts of the AFK income button under this transform in Awake and exposes them as
 * public fields. The ButtonPress and the SkeletonGraphic both come from the same "btn" child.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIAFKIncomeBtn : MonoBehaviour
{
    public ButtonPress btn_ButtonPress;
    public Spine.Unity.SkeletonGraphic btn_SkeletonGraphic;
    public Image redPoint;
    public MyText curLevel;
    public MyText incomeTxt;

    /// <summary>
    /// Transform.Find returns null for a missing path, so a renamed child makes the GetComponent
    /// call throw.
    /// </summary>
    private void Awake()
    {
        btn_ButtonPress = transform.Find("btn").GetComponent<ButtonPress>();
        btn_SkeletonGraphic = transform.Find("btn").GetComponent<Spine.Unity.SkeletonGraphic>();
        redPoint = transform.Find("btn/#/redPoint").GetComponent<Image>();
        curLevel = transform.Find("btn/curLevel").GetComponent<MyText>();
        incomeTxt = transform.Find("btn/#/incomeTxt").GetComponent<MyText>();
    }
}
