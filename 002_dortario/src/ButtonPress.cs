/*
 * Extends the UI Button with its own action callbacks, optional auto-repeat while held, a short
 * shrink-and-restore tween, an optional shrink while held, and a click sound. Pointer down records
 * the press and the starting scale, Update fires the action repeatedly while the press lasts, and
 * pointer up or exit ends it. Actions registered here run through DoAction, which also plays the
 * tween and the audio.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class ButtonPress : Button
{
    /// <summary>
    /// Counts seconds while the button is held. It is set to -0.1 on down and on click, so the
    /// first repeat waits tickMax plus 0.1 seconds.
    /// </summary>
    float tick = 0f;
    bool press = false;
    protected Action action;
    protected Action actionDown;
    protected Action actionUp;
    protected Action actionExit;

    [Tooltip("连续点击的间隔")] public float tickMax = 0.1f;
    [Tooltip("是否可以按压，连续点击")] public bool hasPress = false;
    [Tooltip("是否激活点击缩放")] public bool hasScale = true;
    [Tooltip("是否激活点击特效")] public bool hasEffect = false;
    [Tooltip("是否播放点击音效")] public bool isPlayAudio = true;
    [Tooltip("点击音效id,-1表示默认")] public int audioID = -1;
    [Tooltip("hold scale anim")] public bool hasHoldScaleAnim = false;
    
    /// <summary>
    /// The scale that tweens return to. It is refreshed on pointer down only when no tween on this
    /// transform is playing, so a press in the middle of a tween does not capture a shrunk scale.
    /// </summary>
    float originScale = 1f;

    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="action"></param>
    /// <param name="hasPress">是否可以按压，连续点击</param>
    /// <param name="hasEffect">是否激活点击特效</param>
    /// <param name="hasScale">是否激活点击缩放</param>
    /// <param name="tickMax">连续点击的间隔</param>
    public void AddListener(Action action, bool hasPress = false, bool hasEffect = false, bool hasScale = true,
        float tickMax = 0.1f)
    {
        // Besides adding the action, this overload overwrites the press, effect, scale and
        // interval settings for the whole button.
        this.action += action;
        this.hasPress = hasPress;
        this.tickMax = tickMax;
        this.hasEffect = hasEffect;
        this.hasScale = hasScale;
    }

    public void AddListener(Action action)
    {
        this.action += action;
    }

    public void RemoveListener(Action action)
    {
        this.action -= action;
    }

    public void RemoveAllListeners()
    {
        action = null;
        actionDown = null;
        actionUp = null;
        actionExit = null;
    }

    public void AddListenerDownUp(Action actionDown, Action actionUp)
    {
        this.actionDown += actionDown;
        this.actionUp += actionUp;
    }

    public void AddListenerExit(Action actionExit)
    {
        this.actionExit += actionExit;
    }

    protected override void OnEnable()
    {
        press = false;
    }

    void Update()
    {
        if (!interactable)
            return;
        if (hasPress)
        {
            if (press)
            {
                tick += Time.deltaTime;
                // With tickMax at 0.1, a held button first fires about 0.2 s after down, since
                // tick starts at -0.1. After that it fires roughly every 0.1 s, because tick goes
                // back to 0 after each firing.
                if (tick > tickMax)
                {
                    tick = 0;
                    DoAction();
                }
            }
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        if (!interactable)
            return;
        // Unity sends the click after the up event, which has already cleared press, so a normal
        // click fires once. While press is still set, for example through SetPressEnable, the
        // click does not fire the action.
        if (!press)
        {
            DoAction();
            tick = -0.1f;
        }
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        if (!interactable)
            return;
        
        tick = -0.1f;
        press = true;

        if (actionDown != null)
            actionDown();
        
        if (!DOTween.IsTweening(transform, true))
        {
            originScale = transform.localScale.x;
        }
        
        ShowHoldAnim(true);

    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        if (!interactable)
            return;
        
        press = false;

        if (actionUp != null)
            actionUp();
        
        ShowHoldAnim(false);

    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        if (!interactable)
            return;
        
        press = false;
        
        if (actionExit != null)
            actionExit();
        
        ShowHoldAnim(false);
    }

    void DoAction()
    {
        if (action != null)
            action();
        PlayEffect();
        PlayAudio();
    }

    void PlayEffect()
    {
        if (hasScale)
        {
            // DOKill stops any running scale tween first, so repeated firings start again from
            // originScale instead of stacking.
            transform.DOKill();
            transform.DOScale(originScale * 0.95f, 0.1f).OnComplete(() =>
            {
                transform.DOScale(originScale, 0.1f);
            });
        }
    }

    void PlayAudio()
    {
        if (!isPlayAudio)
            return;
        // Any audioID of zero or below falls back to sound 102.
        int id = audioID > 0 ? audioID : 102;
        GameEntity.AudioCtrl.PlayAudio2D(id);
    }

    public void SetPressEnable(bool press)
    {
        this.press = press;
    }

    public void SetEnable(bool enable)
    {
        this.enabled = enable;
    }

    public void SetGray(bool isGray)
    {
        if (isGray)
        {
            UIHelper.SetBtnToColor(this, ButtonColor.Gray);
        }
        else
        {
            UIHelper.ResetBtnColor(this);
        }
    }

    private void ShowHoldAnim(bool isDown)
    {
        if(!hasHoldScaleAnim) return;
        if (isDown)
        {
            transform.DOKill();
            transform.DOScale(originScale * 0.95f, 0.05f);
        }
        else
        {
            transform.DOKill();
            transform.DOScale(originScale, 0.05f);
        }
    }

}
