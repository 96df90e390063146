/*
 * Finds the gallery's progress text and scroll rect by path once, in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using CircularScrollView;
using Dortario.Framework;
using DG.Tweening;
using MoreMountains.Feedbacks;

public class uiUISkinGalleryContent : MonoBehaviour
{
    public MyText SkinProgressText;
    public ScrollRect GalleryScroll;

    private void Awake()
    {
        SkinProgressText = this.transform.Find("#Content/#Horizontal/SkinProgressText").GetComponent<MyText>();
        GalleryScroll = this.transform.Find("#Content/GalleryScroll").GetComponent<ScrollRect>();
    }
}
