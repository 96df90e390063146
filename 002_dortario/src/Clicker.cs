/*
 * Keeps a click callback for a pooled object: OnShow caches its BoxCollider2D and stores the
 * action, and OnClick runs it if one is set.
 */
using System;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 设置接到吸引的点击碰撞体
/// </summary>
public class Clicker : GameObjectPoolItem, IClickable
{
    private Action m_OnClick;
    public BoxCollider2D BoxCollider2D { get; private set; }

    public void OnShow(Action onClick)
    {
        BoxCollider2D = GetComponent<BoxCollider2D>();
        this.m_OnClick = onClick;
    }

    public void OnClick()
    {
        m_OnClick?.Invoke();
    }
}
