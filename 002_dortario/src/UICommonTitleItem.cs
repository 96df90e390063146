/*
 * Plays the "start" animation on its Spine graphic each time the object is enabled.
 */
using Spine.Unity;
using UnityEngine;

/// <summary>
/// 一个带动态内容的小标题
/// </summary>
public class UICommonTitleItem:MonoBehaviour
{
    [SerializeField]
    private SkeletonGraphic titleSpine;
    private void OnEnable()
    {
        //出现动画
        titleSpine.Play("start");
    }
}
