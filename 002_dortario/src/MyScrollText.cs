/*
 * Marquee-scrolls the MyText on the first child inside this object's own rect, in one of four
 * directions at a fixed speed. Enabling calls ScrollStart, which runs a coroutine that measures
 * the text and the rect after layout, waits delay seconds and starts a chain of linear tweens.
 * Disabling calls ScrollStop, which stops the coroutine, kills the tween and puts the text back at
 * its anchor. SetText and SetTextID change the text and, while the component is active, restart
 * the scroll so the new sizes are measured.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MyScrollText : MonoBehaviour
{
    [Header("长度超过了才会滚动")]
    public bool overFlow = false;

    [Header("是否来回滑动")]
    public bool isPingPong = false;

    [Header("滑动延迟（秒）")]
    public float delay = 0f;

    [Header("滑动方向")]
    public ScrollDirection scrollDirection = ScrollDirection.Left;

    /// <summary>
    /// Given in units per second. GetTime divides each pass's distance by this value to get the
    /// tween duration.
    /// </summary>
    public float speed = 30f;
    
    private MyText desc;
    private RectTransform descParent;
    private Vector2 size;
    private Vector2 sizeParent;
    Tweener tweener;
    private float time;
    private void Awake()
    {
        // The scrolled text must be the first child and must carry MyText, while the rect it is
        // measured against is this object's own.
        desc = this.transform.GetChild(0).GetComponent<MyText>();
        descParent = this.transform.GetComponent<RectTransform>();
    }

    void OnEnable()
    {
        ScrollStart();
    }

    private void OnDisable()
    {
        ScrollStop();
    }

    public void ScrollStart()
    {
        StartCoroutine(TweenStart());
    }

    public void ScrollStop()
    {
        StopAllCoroutines();
        TweenStop();
    }


    public void SetText(string text)
    {
        // Awake is called directly when it has not run yet, so text can be set before the object
        // is first activated. The null-conditional call is skipped when no MyText was found.
        if (desc == null) Awake();
        desc?.SetText(text);
        // While inactive, only the text changes, and OnEnable starts the scroll later with fresh
        // measurements.
        if (!isActiveAndEnabled) return;
        ScrollStop();
        ScrollStart();
    }

    public void SetTextID(string id)
    {
        if (desc == null) Awake();
        desc?.SetTextID(id);
        if (!isActiveAndEnabled) return;
        ScrollStop();
        ScrollStart();
    }
    IEnumerator TweenStart()
    {
        if(tweener!=null)tweener.Kill();
        // Waiting until the end of the frame lets the preferred size reflect newly set text before
        // it is read.
        yield return new WaitForEndOfFrame();
        SetAnchorsAndPivot();
        size = new Vector2(desc.preferredWidth, desc.preferredHeight);
        Rect rect = descParent.rect;
        sizeParent = new Vector2(rect.width, rect.height);
        // The text is reset to its anchor before the delay, so it sits at rest while waiting.
        desc.rectTransform.anchoredPosition = Vector3.zero;
        yield return new WaitForSeconds(delay);
        time = GetTime(true);
        // With overFlow set, text that fits inside the rect along the scroll axis stays still
        // until it is restarted.
        if (overFlow)
        {
            if (IsOverFlow())
            {
                Tween();
            }
        }
        else
        {
            Tween();
        }
    }
    bool IsOverFlow()
    {
        switch (scrollDirection)
        {
            case ScrollDirection.Right:
            case ScrollDirection.Left:
                return size.x > sizeParent.x;
            case ScrollDirection.Down:
            case ScrollDirection.Up:
                return size.y > sizeParent.y;
            default:
                return false;
        }
    }
    /// <summary>
    /// 设置锚点和轴心
    /// </summary>
    private void SetAnchorsAndPivot()
    {
        Vector2 anc = new Vector2(.5f,.5f);
        Vector2 pivot = new Vector2(.5f,.5f);
        switch (scrollDirection)
        {
            case ScrollDirection.Left:
                anc.x = 0f;
                pivot.x = 0f;
                break;
            case ScrollDirection.Right:
                anc.x = 1f;
                pivot.x = 1f;
                break;
            case ScrollDirection.Up:
                anc.y = 1f;
                pivot.y = 1f;
                break;
            case ScrollDirection.Down:
                anc.y = 0f;
                pivot.y = 0f;
                break;
        }

        desc.rectTransform.anchorMin = anc;
        desc.rectTransform.anchorMax = anc;
        desc.rectTransform.pivot = pivot;
    }
    /// <summary>
    /// 根据滑动方向匹配滑动速度
    /// </summary>
    /// <param name="isFirstScroll">是否是第一次滑动</param>
    /// <returns></returns>
    float GetTime(bool isFirstScroll)
    {
        switch (scrollDirection)
        {
            case ScrollDirection.Right:
            case ScrollDirection.Left:
                // The first pass covers only the text length, and later passes cover the rect plus
                // the text. For a 500-wide text in a 200-wide rect at speed 30, that is about 16.7
                // s and then about 23.3 s.
                if (!isFirstScroll)
                    return (sizeParent.x + size.x) / speed;
                else
                    return size.x / speed;
            case ScrollDirection.Down:
            case ScrollDirection.Up:
                if (!isFirstScroll)
                    return (sizeParent.y + size.y) / speed;
                else
                    return size.y / speed;
            default:
                return 0f;
        }

    }
    /// <summary>
    /// 重新获得下次滑动终点
    /// </summary>
    /// <returns></returns>
    Vector2 GetEndPos()
    {
        switch (scrollDirection)
        {
            case ScrollDirection.Left:
                // With the anchor and pivot on the left edge, -size.x moves the text one
                // text-width beyond the rect's left edge.
                return new Vector2(-size.x, 0f);
            case ScrollDirection.Right:
                return new Vector2(size.x, 0f);
            case ScrollDirection.Up:
                return new Vector2(0f, size.y);
            case ScrollDirection.Down:
                return new Vector2(0f, -size.y);

            default:
                return Vector2.zero;
        }
    }
    /// <summary>
    /// 下次滑动起始位置
    /// </summary>
    /// <returns></returns>
    Vector2 GetStarPos()
    {
        switch (scrollDirection)
        {
            case ScrollDirection.Left:
                // The next pass begins one rect-width from the anchor on the opposite side, so the
                // text enters from there.
                return new Vector2(sizeParent.x, 0f);
            case ScrollDirection.Right:
                return new Vector2(-sizeParent.x, 0f);
            case ScrollDirection.Up:
                return new Vector2(0f, -sizeParent.y);
            case ScrollDirection.Down:
                return new Vector2(0f, sizeParent.y);
            default:
                return Vector2.zero;
        }
    }

    void Tween()
    {
        if(tweener!=null)tweener.Kill();
        tweener = desc.rectTransform.DOAnchorPos(GetEndPos(), time).SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                //来回滚动的参数旧反向滑动 
                if (isPingPong)
                    scrollDirection = (ScrollDirection)(-(int)scrollDirection);
                // The anchors and pivot are reapplied after every pass, whether or not the
                // direction changed.
                SetAnchorsAndPivot();
                desc.rectTransform.anchoredPosition = GetStarPos();
                time = GetTime(false);
                Tween();
            });
    }

    void TweenStop()
    {
        if(tweener!=null)tweener.Kill();
        // Returning the text to its anchor leaves it readable after scrolling stops.
        desc.rectTransform.anchoredPosition = Vector3.zero;
    }

    /// <summary>
    /// 滑动方向
    /// </summary>
    public enum ScrollDirection
    {
        /// <summary>
        /// The values come in negative pairs, so negating one yields the opposite direction.
        /// </summary>
        Up = 1,
        Down = -1,
        Left = 2,
        Right = -2,
    }
}
