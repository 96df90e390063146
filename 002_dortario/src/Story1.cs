/*
 * Plays the first story. A Spine intro animation runs, then a looping idle plays while a localized
 * caption types out. The button ends the story only after the typing has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

public class Story1 : StoryBase
{
    private SkeletonGraphic spine;
    private Button btn;
    private MyText text;
    private bool isEnd;

    public override int StoryId => 1;

    protected override void Awake()
    {
        this.spine = this.GetComponentInChildren<SkeletonGraphic>();
        this.btn = this.GetComponentInChildren<Button>();
        this.text = this.GetComponentInChildren<MyText>();
        this.btn.onClick.AddListener(Btn);
        this.text.SetActive(false);
        // isEnd gates the button, so taps during the animation or the typing are ignored.
        this.isEnd = false;
    }

    public override void Play()
    {
        this.spine.Play("start", 0, false).OnComplete((e) =>
        {
            PlayTextAnim();
            this.spine.Play("idle", 0, true);
        });
    }

    private void PlayTextAnim()
    {
        this.text.SetActive(true);
        string str = GameEntity.LanguageCtrl.GetById("Caricature_1", Dortario.Framework.Language.Default);

        // Types the full string over one second at constant speed, then lets the button end the
        // story.
        text.DOText(str, 1).SetEase(Ease.Linear).OnComplete(()=> 
        {
            this.isEnd = true;
        });
    }

    private void Btn()
    {
        if (!this.isEnd)
            return;
        this.End();
    }
}
