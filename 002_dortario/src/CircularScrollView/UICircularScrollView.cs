using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CircularScrollView;

/// <summary>
/// A list view on a ScrollRect. Init takes the first child of the scroll content as the item
/// template; ShowList makes one item from it for each entry, lays the items out from the top-left
/// corner in lines of m_Row along m_Direction, and calls the callback with each item and its
/// number, counted from 1. Indexes taken by the other methods count from 0.
/// </summary>
public class UICircularScrollView : MonoBehaviour
{
    public EDirection m_Direction;
    /// <summary>
    /// Items side by side across the scroll direction.
    /// </summary>
    public int m_Row = 1;
    public Vector2 m_Spacing;

    private RectTransform m_Content;
    private RectTransform m_Viewport;
    private GameObject m_Template;
    private Vector2 m_StartPos;
    private Action<GameObject, int> m_Callback;
    private readonly List<GameObject> m_Items = new List<GameObject>();
    private int m_Count;
    private Coroutine m_Moving;
    private Coroutine m_Growing;

    private bool IsVertical => m_Direction == EDirection.Vertical;
    private int Row => Mathf.Max(1, m_Row);
    private Vector2 ItemSize => ((RectTransform)m_Template.transform).rect.size;
    private float Step => IsVertical ? ItemSize.y + m_Spacing.y : ItemSize.x + m_Spacing.x;
    private float ViewLength => IsVertical ? m_Viewport.rect.height : m_Viewport.rect.width;
    private float ContentLength => Mathf.Max(0, (m_Count + Row - 1) / Row * Step - (IsVertical ? m_Spacing.y : m_Spacing.x));
    /// <summary>
    /// How far the content is scrolled from its first item.
    /// </summary>
    private float Offset => IsVertical ? m_Content.anchoredPosition.y - m_StartPos.y : m_StartPos.x - m_Content.anchoredPosition.x;

    /// <summary>
    /// A second call only replaces the callback.
    /// </summary>
    public void Init(Action<GameObject, int> callback)
    {
        m_Callback = callback;
        if (m_Template != null)
        {
            return;
        }
        var scrollRect = GetComponent<ScrollRect>();
        m_Content = scrollRect.content;
        m_Viewport = scrollRect.viewport != null ? scrollRect.viewport : (RectTransform)transform;
        m_StartPos = m_Content.anchoredPosition;
        var template = (RectTransform)m_Content.GetChild(0);
        template.anchorMin = template.anchorMax = template.pivot = new Vector2(0, 1);
        m_Template = template.gameObject;
        m_Template.SetActive(false);
    }

    /// <summary>
    /// Shows count items, making the missing ones and hiding the surplus, then fills each through
    /// the callback. With bAnim the items grow in one after another.
    /// </summary>
    public void ShowList(int count, bool bAnim = false)
    {
        if (m_Growing != null)
        {
            StopCoroutine(m_Growing);
            m_Items.ForEach(item => item.transform.localScale = Vector3.one);
        }
        m_Count = count;
        int row = Row;
        var size = ItemSize;
        for (int i = 0; i < count; i++)
        {
            if (i == m_Items.Count)
            {
                m_Items.Add(Instantiate(m_Template, m_Content));
            }
            int line = i / row, place = i % row;
            var pos = IsVertical
                ? new Vector2(place * (size.x + m_Spacing.x), -line * (size.y + m_Spacing.y))
                : new Vector2(line * (size.x + m_Spacing.x), -place * (size.y + m_Spacing.y));
            ((RectTransform)m_Items[i].transform).anchoredPosition = pos;
            m_Items[i].SetActive(true);
        }
        for (int i = count; i < m_Items.Count; i++)
        {
            m_Items[i].SetActive(false);
        }
        m_Content.SetSizeWithCurrentAnchors(IsVertical ? RectTransform.Axis.Vertical : RectTransform.Axis.Horizontal, ContentLength);
        UpdateList();
        m_Growing = bAnim && isActiveAndEnabled ? StartCoroutine(GrowIn()) : null;
    }

    /// <summary>
    /// Fills every shown item again through the callback.
    /// </summary>
    public void UpdateList()
    {
        for (int i = 0; i < m_Count; i++)
        {
            m_Callback?.Invoke(m_Items[i], i + 1);
        }
    }

    /// <summary>
    /// Scrolls so the item at index comes to the start of the view, or as near as the content
    /// allows; over duration seconds when it is above 0. scrollType is taken for the callers'
    /// sake and does not change the target.
    /// </summary>
    public void MoveToIndex(int index, int scrollType = 0, float duration = 0, Action onComplete = null)
    {
        float target = Mathf.Clamp(index / Row * Step, 0, Mathf.Max(0, ContentLength - ViewLength));
        if (m_Moving != null)
        {
            StopCoroutine(m_Moving);
            m_Moving = null;
        }
        if (duration > 0 && isActiveAndEnabled)
        {
            m_Moving = StartCoroutine(Move(target, duration, onComplete));
            return;
        }
        SetOffset(target);
        onComplete?.Invoke();
    }

    /// <summary>
    /// True when the item at index is not wholly inside the view.
    /// </summary>
    public bool ItemIsOutRangeByIndex(int index)
    {
        float start = index / Row * Step;
        float end = start + (IsVertical ? ItemSize.y : ItemSize.x);
        return start < Offset || end > Offset + ViewLength;
    }

    /// <summary>
    /// The item shown at index, or null.
    /// </summary>
    public GameObject GetItemByIndex(int index)
    {
        return index >= 0 && index < m_Count ? m_Items[index] : null;
    }

    private IEnumerator Move(float target, float duration, Action onComplete)
    {
        float from = Offset;
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            SetOffset(Mathf.Lerp(from, target, t / duration));
            yield return null;
        }
        SetOffset(target);
        m_Moving = null;
        onComplete?.Invoke();
    }

    private void SetOffset(float offset)
    {
        m_Content.anchoredPosition = IsVertical
            ? new Vector2(m_Content.anchoredPosition.x, m_StartPos.y + offset)
            : new Vector2(m_StartPos.x - offset, m_Content.anchoredPosition.y);
    }

    private IEnumerator GrowIn()
    {
        for (int i = 0; i < m_Count; i++)
        {
            m_Items[i].transform.localScale = Vector3.zero;
        }
        for (int i = 0; i < m_Count; i++)
        {
            m_Items[i].transform.localScale = Vector3.one;
            yield return null;
        }
        m_Growing = null;
    }
}
