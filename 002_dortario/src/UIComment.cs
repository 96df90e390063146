/*
 * Runs a star-rating window. Awake collects each star's child image under the star panel and wires
 * each star button to BtnStar with its own index. Before showing, every star is made visible and
 * the fifth star's alpha loops 0 to 1 and back in a yoyo tween held in seq. Hiding the window or
 * picking a star kills that tween. Picking the last star closes the window and opens the comment
 * guide; any other star shows a tip and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using DG.Tweening;
using Dortario.PB;

[UIWindowConfigBinding(58)]
public class UIComment : UIWindow
{
    [UIViewBinding]
    private uiUIComment ui;


    public Image[] stars;
    public Sequence seq;
    protected override async ETTask OnAwake()
    {
        ui.btnClose.onClick.AddListener(ToCloseWindow);


        stars = new Image[ui.starPanel.transform.childCount];
        for (int i = 0; i < stars.Length; i++)
        {
            // Copy the loop counter so each listener captures its own value; otherwise every
            // lambda shares one variable and gets its final value.
            var index = i;
            var starBtn = ui.starPanel.transform.GetChild(index);
            stars[index] = starBtn.GetChild(0)?.GetComponent<Image>();

            var btn = starBtn.GetComponent<Button>();
            btn?.onClick.AddListener(() => BtnStar(index));
        }
    }

    protected override void OnDestroy()
    {
    }


    protected override async ETTask OnBeforeShow(object[] args)
    {
        for (var i = 0; i < stars.Length; i++)
        {
            stars[i].gameObject.SetActive(true);
        }
        stars[4].SetAlpha(0);
        seq = DOTween.Sequence();
        seq.Append(stars[4].DOFade(1, 1));
        seq.SetLoops(-1, LoopType.Yoyo).Play();

    }

    protected override async ETTask OnAfterHide()
    {
        seq?.Kill();
        seq = null;
    }



    public void BtnStar(int _index)
    {
        // Kill the fade first so the running tween cannot overwrite the SetAlpha(1) applied below.
        seq?.Kill();
        seq = null;
        ui.starPanel.Stop();

        var index = _index;
        // With five children in the star panel, only index 4 counts as the top rating; indices 0
        // to 3 take the non-five-star path.
        var isMax = index == stars.Length - 1;
        for (var i = 0; i < stars.Length; i++)
        {
            var item = stars[i];
            item.transform.localScale = Vector3.one;
            item.gameObject.SetActive(i <= index);
            item.SetAlpha(1);
        }
        if (isMax)
        {
            BtnFiveStar();
        }
        else
        {
            BtnNoFiveStar();
        }
    }
    private void BtnNoFiveStar()
    {
        GameEntity.TipCtrl.Tip("Common_176", 600, 700);
        ToCloseWindow();
    }
    private void BtnFiveStar()
    {
        ToCloseWindow();
        GameEntity.FiveStarGuide.GoToComment();
    }
}
