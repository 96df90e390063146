/*
 * Plays the second story: the Spine animations "start" and then "end" run in sequence, and named
 * events inside them pop up left or right speech frames with localized text. When each animation
 * completes, both frames are cleared and the handlers unhooked. Then either the next animation
 * starts or, after the last one, the button that ends the story is revealed. currIndex tracks the
 * shared position in animNames.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;
using System.Collections.Generic;
using Spine;

public class Story2 : StoryBase
{
    private SkeletonGraphic spine;
    private RectTransform leftStore;
    private RectTransform rightStore;
    private MyText leftStoreTxt;
    private MyText rightStoreTxt;
    private Button btn;

    /// <summary>
    /// Order matters here: currIndex walks this list, and reaching its end shows the end button.
    /// </summary>
    private List<string> animNames = new List<string>()
    {
        "start",
        "end"
    };

    private int currIndex = 0;
    public override int StoryId => 2;

    protected override void Awake()
    {
        this.spine = this.transform.Find("Spine").GetComponent<SkeletonGraphic>();
        this.leftStore = this.transform.Find("LeftStory").GetComponent<RectTransform>();
        this.rightStore = this.transform.Find("RightStory").GetComponent<RectTransform>();
        this.leftStoreTxt = this.transform.Find("LeftStory/Text").GetComponent<MyText>();
        this.rightStoreTxt = this.transform.Find("RightStory/Text").GetComponent<MyText>();
        this.btn = this.transform.Find("Btn").GetComponent<Button>();
        this.btn.onClick.AddListener(base.End);
        this.btn.gameObject.SetActive(false);
        // Frames start hidden at zero scale and grow in when their event fires.
        ResetStoryFrameScale();
    }

    public override void Play()
    {
        PlayNextAnim();
    }

    private void ResetStoryFrameScale()
    {
        this.leftStore.localScale = Vector3.zero;
        this.rightStore.localScale = Vector3.zero;
    }

    private void PlayNextAnim()
    {
        // Both handlers are attached for each animation and removed in OnAnimComplete, so they
        // never stack across the two animations.
        this.spine.AnimationState.SetAnimation(0, animNames[currIndex], false).Complete += OnAnimComplete;
        this.spine.AnimationState.Event += OnStartAnimEventTrigger;
    }

    private void OnStartAnimEventTrigger(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "event01")
        {
            this.leftStoreTxt.SetTextID("Caricature_2");
            this.leftStore.DOScale(1f, 0.2f);
        }
        else if (e.Data.Name == "event02")
        {
            // The other frame is hidden first, so only one speech frame is visible at a time.
            this.leftStore.localScale = Vector3.zero;
            this.rightStoreTxt.SetTextID("Caricature_3");
            this.rightStore.DOScale(1f, 0.2f);
        }
        else if (e.Data.Name == "event03")
        {
            this.rightStore.localScale = Vector3.zero;
            this.leftStoreTxt.SetTextID("Caricature_4");
            this.leftStore.DOScale(1f, 0.2f);
        }
    }

    private void OnAnimComplete(TrackEntry entry)
    {
        ResetStoryFrameScale();
        this.spine.AnimationState.Complete -= OnAnimComplete;
        this.spine.AnimationState.Event -= OnStartAnimEventTrigger;
        currIndex++;
        if (currIndex >= animNames.Count)
        {
            this.btn.gameObject.SetActive(true);
            return;
        }
        PlayNextAnim();
    }
}
