/*
 * Finds the skin list's scroll rect by path once, in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using CircularScrollView;
using Dortario.Framework;
using DG.Tweening;
using MoreMountains.Feedbacks;

public class uiUISkinGetContent : MonoBehaviour
{
    public ScrollRect SkinScroll;

    private void Awake()
    {
        SkinScroll = this.transform.Find("#Content/#Background/SkinScroll").GetComponent<ScrollRect>();
    }
}
