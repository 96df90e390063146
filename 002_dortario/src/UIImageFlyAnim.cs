/*
 * Pooled animation that moves a fixed set of child Images. Awake caches each child's Image once.
 * PlayAnim scatters every image to a random offset and then moves them all to the end point.
 * PlayOneAnim uses only the first child, shrinking it as it moves. Both set a timer for the total
 * duration that releases the object to GameEntity.FlyAnim and then calls onFinishAction.
 */
using Dortario.Framework;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 图片飞行动画
/// </summary>
public class UIImageFlyAnim : GameObjectPoolItem
{
    /// <summary>
    /// Follows child order. PlayOneAnim relies on index 0, and a child without an Image adds a null
    /// entry.
    /// </summary>
    private List<Image> flyImgList = new List<Image>();

    private void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            flyImgList.Add(transform.GetChild(i).GetComponent<Image>());
        }
    }

    /// <summary>
    /// 随机爆发
    /// </summary>
    /// <param name="spritePath">图片资源路径</param>
    /// <param name="startWorldPos">爆发起始世界坐标</param>
    /// <param name="endWorldPos">收回终止世界坐标</param>
    /// <param name="outRadius">爆发半径范围</param>
    /// <param name="outDuration">爆发动画持续时间</param>
    /// <param name="inDuration">回收动画持续时间</param>
    public void PlayAnim(string spritePath, Vector3 startWorldPos, Vector3 endWorldPos, float outRadius = 200, float outDuration = 0.5f, float inDuration = 0.5f, Action onFinishAction = null)
    {
        gameObject.SetActive(true);

        // Both z values are set to the parent's z so the images stay on the UI plane whatever
        // depth the caller passed.
        startWorldPos.z = transform.parent.position.z;
        endWorldPos.z = transform.parent.position.z;
        // The radius has a floor of 0.1, so a zero or negative radius still yields a valid random
        // range.
        if (outRadius < 0.1f)
        {
            outRadius = 0.1f;
        }
        float negativeRadius = outRadius * -1;

        foreach (var item in flyImgList)
        {
            //设置图片和位置
            item.SetSpritePath(spritePath);
            item.SetNativeSize();//图片原始尺寸没有缩放

            item.transform.position = startWorldPos;
            item.transform.localRotation = Quaternion.identity;
            item.transform.localScale = Vector3.one;
            item.gameObject.SetActive(true);

            //爆发
            Vector3 outVec = new Vector3(UnityEngine.Random.Range(negativeRadius, outRadius), UnityEngine.Random.Range(negativeRadius, outRadius), 0) + item.transform.localPosition;
            item.transform.DOLocalMove(outVec, outDuration)
                .OnComplete(() =>
                {
                    //收回
                    item.transform.DOMove(endWorldPos, inDuration)
                        .OnComplete(() =>
                        {
                            //动画隐藏
                            item.gameObject.SetActive(false);
                        });
                });
        }

        // The release timer runs apart from the tweens. With the defaults it fires after 0.5 + 0.5
        // = 1 second.
        GameEntity.TimerCtrl.Delay((outDuration + inDuration), () =>
        {
            GameEntity.FlyAnim.Release(this);
            onFinishAction?.Invoke();
        });
    }

    /// <summary>
    /// 单图标飞行动画
    /// </summary>
    /// <param name="spritePath"></param>
    /// <param name="startWorldPos"></param>
    /// <param name="endWorldPos"></param>
    /// <param name="duration"></param>
    public void PlayOneAnim(string spritePath, Vector3 startWorldPos, Vector3 endWorldPos, float duration, Action onFinishAction = null)
    {
        gameObject.SetActive(true);

        startWorldPos.z = transform.parent.position.z;
        endWorldPos.z = transform.parent.position.z;

        // Needs at least one child Image. The remaining children are hidden so no leftover images
        // from an earlier burst show.
        var img = flyImgList[0];
        //设置图片和位置
        img.gameObject.SetActive(true);
        img.SetSpritePath(spritePath);
        img.SetNativeSize();

        img.transform.position = startWorldPos;
        img.transform.localRotation = Quaternion.identity;
        img.transform.localScale = Vector3.one;

        for (int i = 1; i < flyImgList.Count; i++)
        {
            flyImgList[i].gameObject.SetActive(false);
        }

        //飞行
        img.transform.DOScale(0.4f, duration);
        img.transform.DOMove(endWorldPos, duration);

        GameEntity.TimerCtrl.Delay(duration, () =>
        {
            GameEntity.FlyAnim.Release(this);
            onFinishAction?.Invoke();
        });
    }
}
