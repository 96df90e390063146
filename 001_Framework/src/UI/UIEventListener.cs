using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pointer callbacks of one UI object (GameObjectExtension.OnClick / OnClickDown / OnClickUp /
/// OnDrag). A click passes the stored args to its callback.
/// </summary>
public class UIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public Action<object> onClick;
    public object args;
    public Action<PointerEventData> onClickDown;
    public Action<PointerEventData> onClickUp;
    public Action<PointerEventData> onDrag;

    public void OnPointerClick(PointerEventData eventData) => onClick?.Invoke(args);
    public void OnPointerDown(PointerEventData eventData) => onClickDown?.Invoke(eventData);
    public void OnPointerUp(PointerEventData eventData) => onClickUp?.Invoke(eventData);
    public void OnDrag(PointerEventData eventData) => onDrag?.Invoke(eventData);

    public void RemoveAll()
    {
        onClick = null;
        args = null;
        onClickDown = null;
        onClickUp = null;
        onDrag = null;
    }
}
