/*
 * Forwards pointer presses and releases that land inside a target rectangle to whatever UI element
 * lies under that rectangle's center, but only while a caller-supplied check returns true. Callers
 * supply the check with SetValidFunc and the rectangle with SetTarget, and Update does nothing
 * each frame until both are set. On a press inside the rectangle, it raycasts at the rectangle's
 * center and calls the first down handler it finds, skipping this object. On a release, it repeats
 * the raycast and calls the up, click and IClickable handlers, but only if the press also started
 * inside the rectangle.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 遮罩区域的射线转发
/// 只有在有效状态才会转发
/// </summary>
public class AreaPointerRetargetCenter: MonoBehaviour
{
    /// <summary>
    /// The event system and a reusable event data object are both captured on enable, and the same
    /// event object is passed to every forwarded press and release.
    /// </summary>
    EventSystem m_eventSystem;
    PointerEventData m_pointerEvent;
    [SerializeField]
    private RectTransform checkAreaRect;
    private bool isDownInRect=false;
    private Func<bool> isValidFunc;

    private void OnEnable()
    {
        // Clears any serialized target, so SetTarget must be called again after every enable
        // before anything is forwarded.
        checkAreaRect = null;
        m_eventSystem = EventSystem.current;
        m_pointerEvent = new PointerEventData(m_eventSystem);
        m_pointerEvent.button = PointerEventData.InputButton.Left;
    }

    public void SetValidFunc(Func<bool> func)
    {
        isValidFunc = func;
    }
    public void SetTarget(RectTransform target)
    {
        checkAreaRect = target;
    }
    void Update()
    {
        if (isValidFunc == null || !isValidFunc.Invoke()) return;
        if (checkAreaRect == null) return;
        //检测点击
        if (InputUtility.IsPointersDown(1))
        {
            if (RectTransformUtility.RectangleContainsScreenPoint(checkAreaRect, InputUtility.PointerPos, GameEntity.UICtrl.UICamera))
            {
                isDownInRect = true;
                // The raycast uses the rectangle's center converted to screen space, not the real
                // pointer position, so the element at the center gets the event wherever inside
                // the rectangle the press landed.
                m_pointerEvent.position = (Vector2)(GameEntity.UICtrl.UICamera.WorldToScreenPoint(checkAreaRect.position));
                List<RaycastResult> raycastResults = new List<RaycastResult>();
                m_eventSystem.RaycastAll(m_pointerEvent, raycastResults);
                if (raycastResults.Count > 0)
                {
                    foreach (var item in raycastResults)
                    {
                        //排除自身
                        if (item.gameObject == this.gameObject)
                            continue;
                        // GetComponentInParent lets a hit on a child graphic reach a handler on an
                        // ancestor, and the loop stops at the first hit that has one.
                        IPointerDownHandler m_pointerDownHandler = item.gameObject.GetComponentInParent<IPointerDownHandler>();
                        if (m_pointerDownHandler!=null)
                        {
                            m_pointerDownHandler.OnPointerDown(m_pointerEvent);
                            break;
                        }
                        
                    }
                }
            }
        }
        //检测抬起
        if (InputUtility.IsPointersUp(1))
        {
            // Checking isDownInRect keeps a release inside the rectangle from being forwarded when
            // its press began outside it.
            if (isDownInRect && RectTransformUtility.RectangleContainsScreenPoint(checkAreaRect, InputUtility.PointerPos, GameEntity.UICtrl.UICamera))
            {
                m_pointerEvent.position = (Vector2)(GameEntity.UICtrl.UICamera.WorldToScreenPoint(checkAreaRect.position));
                List<RaycastResult> raycastResults = new List<RaycastResult>();
                m_eventSystem.RaycastAll(m_pointerEvent, raycastResults);
                if (raycastResults.Count > 0)
                {
                    foreach (var item in raycastResults)
                    {
                        //排除自身
                        if (item.gameObject == this.gameObject)
                            continue;
                        var pointerUpHandler = item.gameObject.GetComponentInParent<IPointerUpHandler>();
                        var pointerClickHandler = item.gameObject.GetComponentInParent<IPointerClickHandler>();
                        var clickAble = item.gameObject.GetComponentInParent<IClickable>();
                        if (pointerClickHandler!=null || pointerUpHandler!=null || clickAble != null)
                        {
                            pointerUpHandler?.OnPointerUp(m_pointerEvent);
                            pointerClickHandler?.OnPointerClick(m_pointerEvent);
                            clickAble?.OnClick();
                            break;
                        }
                    }
                }
            }
            // Reset on every release, forwarded or not, so each press and release pair is judged
            // on its own.
            isDownInRect = false;
        }
    }
}
