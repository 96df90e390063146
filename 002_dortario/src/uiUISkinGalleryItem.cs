/*
 * Holds the gallery cell's widgets, found once in Awake by path under this transform;
 * UISkinGalleryItem reads them through its binding field. Spine is the animation whose change
 * event triggers activation, GroupArea is the parent for the created group items, and most text
 * nodes also give a ContentSizeFitter from the same child.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using DG.Tweening;
using MoreMountains.Feedbacks;

public class uiUISkinGalleryItem : MonoBehaviour
{
    public SkeletonGraphic Spine;
    public MyText GroupNameText_MyText;
    public ContentSizeFitter GroupNameText_ContentSizeFitter;
    public MyText GroupProgressText_MyText;
    public ContentSizeFitter GroupProgressText_ContentSizeFitter;
    public HorizontalLayoutGroup GroupArea;
    public MyText BuffInfoText_MyText;
    public ContentSizeFitter BuffInfoText_ContentSizeFitter;
    public ButtonPress ActivateButton;
    public MyText ActivateText;
    public Image RedDot;
    public MyText ActivityText_MyText;
    public ContentSizeFitter ActivityText_ContentSizeFitter;

    private void Awake()
    {
        // A missing path makes Transform.Find return null and the chained GetComponent throw,
        // stopping the rest of Awake.
        Spine = this.transform.Find("#Background/Spine").GetComponent<SkeletonGraphic>();
        GroupNameText_MyText = this.transform.Find("#Background/GroupNameText").GetComponent<MyText>();
        GroupNameText_ContentSizeFitter = this.transform.Find("#Background/GroupNameText").GetComponent<ContentSizeFitter>();
        GroupProgressText_MyText = this.transform.Find("#Background/GroupProgressText").GetComponent<MyText>();
        GroupProgressText_ContentSizeFitter = this.transform.Find("#Background/GroupProgressText").GetComponent<ContentSizeFitter>();
        GroupArea = this.transform.Find("#Background/GroupArea").GetComponent<HorizontalLayoutGroup>();
        BuffInfoText_MyText = this.transform.Find("#Background/BuffInfoText").GetComponent<MyText>();
        BuffInfoText_ContentSizeFitter = this.transform.Find("#Background/BuffInfoText").GetComponent<ContentSizeFitter>();
        ActivateButton = this.transform.Find("#Background/ActivateButton").GetComponent<ButtonPress>();
        // ActivateText and RedDot are children of the activate button, so their paths run through
        // it.
        ActivateText = this.transform.Find("#Background/ActivateButton/ActivateText").GetComponent<MyText>();
        RedDot = this.transform.Find("#Background/ActivateButton/RedDot").GetComponent<Image>();
        ActivityText_MyText = this.transform.Find("#Background/ActivityText").GetComponent<MyText>();
        ActivityText_ContentSizeFitter = this.transform.Find("#Background/ActivityText").GetComponent<ContentSizeFitter>();
    }
}
