/*
 * Resolves the milestone item's nodes on Awake. Every other node sits under bg, so bg is both the
 * click target and the parent of the icon, texts, markers and spine.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiReturnRewardPointsItem : MonoBehaviour
{  
    public ButtonPress bg;
    public Image icon;
    public MyText count;
    public Image angle;
    public MyText rewardScore;
    public Image redDot;
    public Image GetNode;
    /// <summary>
    /// This spine graphic is shown and looped only in the claimable state.
    /// </summary>
    public SkeletonGraphic spineNode;
    
    private void Awake()
    {
        bg = transform.Find("bg").GetComponent<ButtonPress>();
        icon = transform.Find("bg/icon").GetComponent<Image>();
        count = transform.Find("bg/count").GetComponent<MyText>();
        angle = transform.Find("bg/angle").GetComponent<Image>();
        rewardScore = transform.Find("bg/rewardScore").GetComponent<MyText>();
        redDot = transform.Find("bg/redDot").GetComponent<Image>();
        GetNode = transform.Find("bg/GetNode").GetComponent<Image>();
        spineNode = transform.Find("bg/spineNode").GetComponent<SkeletonGraphic>();
    }
}   
