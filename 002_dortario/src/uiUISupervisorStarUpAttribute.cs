/*
 * Binds the parts of one star-up attribute row by direct child name in Unity Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dortario.Framework;


public class uiUISupervisorStarUpAttribute : MonoBehaviour
{
    public MyText AttributeText;
    public MyText FromValue_MyText;
    public Spine.Unity.BoneFollowerGraphic FromValue_BoneFollowerGraphic;
    public MyText ToValue_MyText;
    public Spine.Unity.BoneFollowerGraphic ToValue_BoneFollowerGraphic;
    public Image Arrow;
    public MyText MaxValue;
    public Spine.Unity.SkeletonGraphic UpAnim;

    void Awake()
    {
        AttributeText = transform.Find("AttributeText").GetComponent<MyText>();
        FromValue_MyText = transform.Find("FromValue").GetComponent<MyText>();
        // FromValue and ToValue each carry both a text and a BoneFollowerGraphic on one node, so
        // each path yields two references.
        FromValue_BoneFollowerGraphic = transform.Find("FromValue").GetComponent<Spine.Unity.BoneFollowerGraphic>();
        ToValue_MyText = transform.Find("ToValue").GetComponent<MyText>();
        ToValue_BoneFollowerGraphic = transform.Find("ToValue").GetComponent<Spine.Unity.BoneFollowerGraphic>();
        Arrow = transform.Find("Arrow").GetComponent<Image>();
        MaxValue = transform.Find("MaxValue").GetComponent<MyText>();
        UpAnim = transform.Find("UpAnim").GetComponent<Spine.Unity.SkeletonGraphic>();
    }
}
