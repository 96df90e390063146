/*
 * Finds a reward entry's widgets in Awake. Every path other than bg itself is nested under bg,
 * including the icon, the texts, the markers and the Spine SkeletonGraphic. A missing path makes
 * the matching GetComponent call throw.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiDailyTaskRewardItem: MonoBehaviour
{
    public ButtonPress bg;
    public Image icon;
    public MyText count;
    public Image angle;
    public MyText rewardScore;
    public Image redDot;
    public Image GetNode;
    public Spine.Unity.SkeletonGraphic spineNode;
    void Awake()
    {
        bg=transform.Find("bg").GetComponent<ButtonPress>();
        icon=transform.Find("bg/icon").GetComponent<Image>();
        count=transform.Find("bg/count").GetComponent<MyText>();
        angle=transform.Find("bg/angle").GetComponent<Image>();
        rewardScore=transform.Find("bg/rewardScore").GetComponent<MyText>();
        redDot=transform.Find("bg/redDot").GetComponent<Image>();
        GetNode=transform.Find("bg/GetNode").GetComponent<Image>();
        spineNode=transform.Find("bg/spineNode").GetComponent<Spine.Unity.SkeletonGraphic>();
    }
}
