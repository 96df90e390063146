/*
 * Two screen-following customer wait indicators driven by the base countdown fields m_LeftTime and
 * m_TotalTime, which both read in OnUpdate while IsEnable is set. WaitingCircle fills radially and
 * may play a timed face pop. Its visibility combines its own flag with the in-scene flag through
 * CanvasGroup alpha. WaitingProgress fills a horizontal bar and toggles its children as it enters
 * or leaves the screen view.
 */
using DG.Tweening;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class WaitingCircle : AutoFollowEntity
{
    private Image bg;
    private Image mFillImage1;
    private Image faceImg;
    private CanvasGroup cg;
    /// <summary>
    /// Backing field for IsVisible. The setter calls UpdateShow only when the value changes, so
    /// setting the same value twice does nothing.
    /// </summary>
    private bool m_isVisible;

    public bool IsVisible
    {
        get { return m_isVisible;   }
        set
        {
            if(m_isVisible != value)
            {
                m_isVisible = value;
                UpdateShow();
            }
        }
    }

    public int CustomerId { get; private set; }

    protected override void OnAwake()
    {
        bg = transform.Find("bg").GetComponent<Image>();
        mFillImage1 = transform.Find("fill1").GetComponent<Image>();
        faceImg = transform.Find("face").GetComponent<Image>();
        cg = transform.GetOrAddComponent<CanvasGroup>();

        // The 70×70 rect with a centred anchor sets the size and pivot this entity uses for
        // following.
        RectSize = new Vector2(70, 70);
        AnchorPos = new Vector2(0.5f, 0.5f);
    }

    protected override void OnInit()
    {
        IsVisible = true;
    }
    
    protected override void OnInScreenView()
    {
        UpdateShow();
    }

    protected override void OnOutScreenView()
    {
        UpdateShow();
    }

    private void UpdateShow()
    {
        // Fully shown only when visible and m_isInSence are both true. Alpha is used instead of
        // deactivating, so the object keeps updating while hidden. The screen-view callbacks
        // re-run this so the in-scene change takes effect.
        cg.alpha = m_isVisible && m_isInSence ? 1 : 0;
    }

    /// <summary>
    /// 设置是否显示
    /// </summary>
    public void SetVisible(bool isVisible)
    {
        IsVisible = isVisible;
    }
    
    public void SetType(int customerID,bool isSuccess,bool isBlue = false)
    {
        this.CustomerId = customerID;
        // Green for success and yellow otherwise; isBlue then overrides either colour with the hex
        // colour.
        mFillImage1.color = isSuccess ? new Color(0.20392157f, 1, 0.45882353f) : new Color(1, 1, 0.20392157f);;
        if (isBlue)
        {
            mFillImage1.color = ColorUtils.HexToColor("00d9ff");
        }
        faceImg.gameObject.SetActive(!isSuccess);
        // Face timeline: it starts transparent, scales to 1 and fades in over 0.3 seconds after 1
        // second, then shrinks and fades out over 0.3 seconds after 2.5 seconds. DOKill clears the
        // tweens of any earlier call first.
        if (!isSuccess)
        {
            faceImg.color = new Color(1, 1, 1, 0);
            var trans = faceImg.transform;
            trans.DOKill();
            trans.DOScale(1, 0.3f).SetDelay(1f).SetEase(Ease.OutBack);
            trans.DOScale(0, 0.3f).SetDelay(2.5f).SetEase(Ease.InQuart);
            faceImg.DOKill();
            faceImg.DOFade(1, 0.3f).SetDelay(1f);
            faceImg.DOFade(0, 0.3f).SetDelay(2.5f);
        }
    }

    protected override void OnUpdate()
    {
        if (!IsEnable)
        {
            return;
        }
        // The fill grows as time runs down. For example, with a total of 10 and 4 left, the fill
        // is 1 − 0.4 = 0.6.
        mFillImage1.fillAmount = Mathf.Clamp01(1-m_LeftTime / m_TotalTime);
    }
}

public class WaitingProgress : AutoFollowEntity
{
    private RectTransform progressTrans;
    private Image iconImg0;
    private Image iconImg1;
    private int customerID;
    /// <summary>
    /// Chooses both the icon shown and the direction the bar moves in OnUpdate.
    /// </summary>
    private bool isExercise;
    
    protected override void OnAwake()
    {
        iconImg0 = transform.Find("bg/#0").GetComponent<Image>();
        iconImg1 = transform.Find("bg/#1").GetComponent<Image>();
        progressTrans = transform.Find("slider/progress").GetComponent<RectTransform>();

        RectSize = new Vector2(50, 100);
        AnchorPos = new Vector2(0.5f, 0.5f);
    }

    protected override void OnInScreenView()
    {
        // Unlike WaitingCircle, this hides by deactivating every child, so the children must be
        // restored when the entity comes back into view.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    protected override void OnOutScreenView()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    
    public void SetType(int customerID, bool isSuccess, bool isExercise)
    {
        this.customerID = customerID;
        this.isExercise = isExercise;

        iconImg0.gameObject.SetActive(isExercise);
        iconImg1.gameObject.SetActive(!isExercise);
        // Null-checked because the progress node may lack an Image; when it has one, the bar is
        // tinted orange-yellow.
        var img = progressTrans.GetComponent<Image>();
        if (img != null)
        {
            img.color = new Color(1, 0.8f, 0);
        }
    }

    /// <summary>
    /// Only sets the base IsTimeStop flag; the bar stays where it is.
    /// </summary>
    public void StartStuck()
    {
        IsTimeStop = true;
    }

    public void StopStuck()
    {
        IsTimeStop = false;
        // Refills the countdown, so after being stuck the bar restarts from full time instead of
        // resuming.
        m_LeftTime = m_TotalTime;
    }

    protected override void OnUpdate()
    {
        if (!IsEnable)
        {
            return;
        }

        if (isExercise)
        {
            // Exercise bars shrink over a 200-unit width. For example, with a total of 10 and 4
            // left, the width is 0.4 × 200 = 80.
            progressTrans.sizeDelta = new Vector2(Mathf.Clamp01(m_LeftTime / m_TotalTime) * 200, 40);
        }
        else
        {
            // Other bars grow instead. With the same numbers the width is (10 − 4) / 10 × 200 =
            // 120.
            progressTrans.sizeDelta = new Vector2(Mathf.Clamp01((m_TotalTime - m_LeftTime) / m_TotalTime) * 200, 40);
        }
    }
}
