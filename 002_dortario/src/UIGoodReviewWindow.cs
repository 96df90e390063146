/*
 * Shows a five-star rating prompt and routes the player by the rating they pick. On awake it
 * caches the five star images and gives each star button a closure that carries its star count.
 * Each time the window is shown, all stars are lit and the fifth one fades in and out in an
 * endless loop, and hiding the window kills that loop. Clicking a star stops the loop and lights
 * stars up to that count. It then tracks an event, shows a tip unless all five were picked, closes
 * the window, and for five stars only calls the comment guide. The seq field is shared by the
 * show, hide and click paths, so each path kills it before replacing it or leaving.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(105)]
public class UIGoodReviewWindow : UIWindow
{
    [UIViewBinding] private uiUIGoodReviewWindow ui;

    private const int TOTAL_STAR_NUM = 5;

    /// <summary>
    /// Holds the count from the last star clicked, 1 to 5. ProcessCurStarNum reads it right after
    /// the click handler sets it.
    /// </summary>
    private int curSelectStarNum = 0;

    private Image[] starTrans;

    private Sequence seq;


    protected override async ETTask OnAwake()
    {
        InitStarTrans();

        ui.star1.AddListener(BtnResponseProducer(1));
        ui.star2.AddListener(BtnResponseProducer(2));
        ui.star3.AddListener(BtnResponseProducer(3));
        ui.star4.AddListener(BtnResponseProducer(4));
        ui.star5.AddListener(BtnResponseProducer(5));

        ui.closeBtn.AddListener(ToCloseWindow);
    }

    protected override ETTask OnBeforeShow(object[] args)
    {
        InitSequence();
        return base.OnBeforeShow(args);
    }

    protected override ETTask OnAfterHide()
    {
        TryCelarSequence();
        return base.OnAfterHide();
    }

    protected override void OnDestroy()
    {
    }

    private void InitStarTrans()
    {
        starTrans = new Image[TOTAL_STAR_NUM];
        for (int i = 0; i < TOTAL_STAR_NUM; i++)
        {
            // Expects starNode to have at least five children, each with an Image on its own first
            // child. Slot i is the image for star i+1.
            starTrans[i] = ui.starNode.transform.GetChild(i).GetChild(0).GetComponent<Image>();
        }
    }


    /// <summary>
    /// Copies id into curId, so each of the five handlers keeps its own star count.
    /// </summary>
    private System.Action BtnResponseProducer(int id)
    {
        // declare local variate
        int curId = id;

        return () =>
        {
            // set star num
            curSelectStarNum = curId;

            // reset sequence
            TryCelarSequence();

            // set ui
            SetNStarActive(curId);

            // change UI and go to comment system
            ProcessCurStarNum();
        };
    }

    private void SetNStarActive(int num)
    {
        for (int i = 0; i < TOTAL_STAR_NUM; i++)
        {
            // For example, num 3 shows slots 0, 1 and 2 and hides 3 and 4. Alpha goes back to 1
            // because the looping fade may have left the fifth star partly transparent.
            starTrans[i].SetActive(i < num);
            starTrans[i].SetAlpha(1);
        }
    }

    private void ProcessCurStarNum()
    {
        GameEntity.NativeCtrl.TrackAppLovinEvent("product_review");

        if (curSelectStarNum != 5)
        {
            GameEntity.TipCtrl.Tip("GoodReview_3");
        }

        // For fewer than five stars the tip comes first and then the close. For five stars the
        // window closes before the comment guide runs.
        ToCloseWindow();

        if (curSelectStarNum == 5)
        {
            GameEntity.FiveStarGuide.GoToComment();
        }
    }

    private void InitSequence()
    {
        TryCelarSequence();

        // set sequence
        foreach (var img in starTrans)
        {
            img.SetActive(true);
        }

        // The fifth star starts fully transparent so the first fade runs from 0 up to 1.
        starTrans[4].SetAlpha(0);

        seq = DOTween.Sequence();
        seq.Append(starTrans[4].DOFade(1, 1));
        // A loop count of -1 repeats forever, and Yoyo reverses each pass. With DOFade(1, 1) the
        // fifth star fades between 0 and 1 over one second each way.
        seq.SetLoops(-1, LoopType.Yoyo).Play();
    }

    private void TryCelarSequence()
    {
        // Nulling seq after Kill makes repeated calls do nothing, since the null-conditional then
        // skips.
        seq?.Kill();
        seq = null;
    }
}
