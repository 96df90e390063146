/*
 * Turns pointer events on a 2D collider into down, up and click callbacks, and ignores all of them
 * while a UI window is open. A press starts a timer that Update advances in unscaled time. A click
 * fires only if the release comes within 0.3 seconds and 5 pixels of the press. Any AudioTrigger
 * on the same object sounds on the press.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Collider2D))]
public class BaseColliderClick : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerClickHandler
{
    private bool isClick;
    private float time;
    private Vector2 clickPos;
    private UnityAction<PointerEventData> clickAction;
    private UnityAction<PointerEventData> downAction;
    private UnityAction<PointerEventData> upAction;

    private AudioTrigger mAudioTrigger = null;
    
    private AudioTrigger audioTrigger
    {
        get
        {
            // While no AudioTrigger is found, every access queries the component again; once one
            // exists it is cached.
            if (null == mAudioTrigger)
            {
                mAudioTrigger = transform.GetComponent<AudioTrigger>();
            }
            return mAudioTrigger;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (GameEntity.UICtrl.HasOpenWindow())
        {
            return;
        }
        //播放音乐
        if (audioTrigger != null)
        {
            audioTrigger.PlayAudio();
        }
        
        // The timer is reset here so the hold time checked in OnPointerClick covers only this
        // press.
        time = 0;
        isClick = true;
        clickPos = eventData.position;
        downAction?.Invoke(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (GameEntity.UICtrl.HasOpenWindow())
        {
            return;
        }
        // Up and click also require the camera to allow operation; down does not check this.
        if (!GameEntity.CameraCtrl.CanOperate)
        {
            return;
        }
        upAction?.Invoke(eventData);
        isClick = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (GameEntity.UICtrl.HasOpenWindow())
        {
            return;
        }
        if (!GameEntity.CameraCtrl.CanOperate)
        {
            return;
        }
        var maxTime = 0.3f;
        if (time <= maxTime)
        {
            // The distance is in screen pixels; a press at (100,100) and a release at (103,104)
            // are 5 apart, which still counts as a click.
            if ((clickPos-eventData.position).magnitude<=5)
            {
                clickAction?.Invoke(eventData);
            }
        }
    }

    /// <summary>
    /// Each setter keeps a single callback and replaces any earlier one.
    /// </summary>
    public void SetClickAction(UnityAction<PointerEventData> action)
    {
        clickAction = action;
    }

    public void SetDownAction(UnityAction<PointerEventData> action)
    {
        downAction = action;
    }
    public void SetUpAction(UnityAction<PointerEventData> action)
    {
        upAction = action;
    }

    private void Update()
    {
        if (isClick)
        {
            time += Time.unscaledDeltaTime;
        }
    }
}
