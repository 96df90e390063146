/*
 * Sets a bar's width to a fraction of the size it had in Awake, either at once or as a DOTween
 * size tween. Only the LeftToRight direction changes the width.
 */
using UnityEngine;
using DG.Tweening;

public class Prograss : MonoBehaviour
{
    public PrograssDirection prograssDirection;
    Vector2 initialVec;
    RectTransform prograss;
    void Awake()
    {
        prograss = transform as RectTransform;
        initialVec = new Vector2(prograss.rect.width, prograss.rect.height);
        if (prograssDirection == PrograssDirection.LeftToRight)
        {
            // With the pivot and both anchors on the left edge, the bar grows from the left. Point
            // anchors also make sizeDelta equal the bar's real size.
            prograss.pivot = new Vector2(0, prograss.pivot.y);
            prograss.anchorMin = new Vector2(0, 0.5f);
            prograss.anchorMax = new Vector2(0, 0.5f);
        }
    }
    void Start()
    {
    }
    /// <summary>
    /// Set the progress percentage, animated over duration when it is not 0
    /// </summary>
    public void SetPrograssPercent(float percent, float duration = 0f)
    {
        float x = initialVec.x,
            y = initialVec.y;
        if (prograssDirection == PrograssDirection.LeftToRight)
        {
            x = percent * initialVec.x;
        }
        Vector2 v = new Vector2(x, y);
        if (duration != 0)
        {
            prograss.DOSizeDelta(v, duration);
        }
        else
        {
            prograss.sizeDelta = v;
        }
    }

}
