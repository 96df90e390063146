/*
 * Drives one step of the tutorial overlay from a Data_Guide. It dims the screen with a shader mask
 * around the focus object, cuts a clickable hollow over it, shows a bobbing finger, and types out
 * a queue of dialogue lines with speaker portraits. InitView filters Say into sayWords and lays
 * out the word panel, which starts the first line. It then either ends the step at once or places
 * the mask, hollow and finger, waiting 0.2 seconds after a camera move for non-UI targets. Hollow
 * taps and SayDelay timers call OnClickBtnBg, which advances the dialogue and, once the lines run
 * out, reports GuideCheckType.Default. A skip button appears after 5 seconds without dialogue
 * progress when the step allows skipping.
 */
using System.Collections.Generic;
using Dortario.Framework;
using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 引导窗口
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIGuideWindow)]
public class UIGuideWindow : UIWindow
{
    [UIViewBinding]
    private uiUIGuideWindow ui;

    /// <summary>
    /// Tween typing the current line. While it plays, further taps are ignored.
    /// </summary>
    private Tweener sayTween;
    /// <summary>
    /// Tween shrinking the circular mask radius. It is killed before a new one starts and in
    /// HideMaskAndFinger.
    /// </summary>
    private Tweener grayTween;
    /// <summary>
    /// Fixed key, so scheduling the finger re-show replaces any pending timer instead of adding
    /// another.
    /// </summary>
    private const string UIGuideTimerKey = "UIGuideTimerKey";
    private GameObject focusObj;
    private Transform focusObjTrans;
    /// <summary>
    /// Pending dialogue text ids. The head is the line on screen, and it is removed only when its
    /// typing completes.
    /// </summary>
    private List<string> sayWords = new List<string>();
    private Data_Guide data;
    
    // 这里用黑色
    private readonly Color COlOR_BG_CIRCLE_BLACK = Color.black * 0.3f;
    /// <summary>
    /// Multiplying black by a scalar also scales alpha, so the square mask is 75% opaque while the
    /// circle mask is 30%.
    /// </summary>
    private readonly Color COlOR_BG_SQUARE_BLACK = Color.black * 0.75f;


    protected override async ETTask OnAwake()
    {
        // Hollow taps count as manual clicks, so they are subject to the SayDelay guard in
        // OnClickBtnBg.
        ui.hollowMask_ButtonPress.onClick.AddListener(() =>
        {
            OnClickBtnBg(false);
        });
        // Pointer retargeting applies only when the step's click area is visible. With no data it
        // stays off.
        ui.PointerRetarget_AreaPointerRetargetCenter.SetValidFunc(() => { return data?.IsClickVisible ?? false; });
        ui.jumpBtn.AddListener(OnClickJump);
    }
    protected override void OnDestroy()
    {
    }


    #region UI

    public void InitView(Data_Guide data)
    {
        this.data = data;
        (focusObj, focusObjTrans) = data.GetFocusObject();
        // Blank entries and the literal "0" are dropped. For example, Say ["a", "0", " "] yields a
        // single line "a".
        sayWords.Clear();
        foreach (var i in data.Say)
        {
            if (string.IsNullOrWhiteSpace(i) == false && i != "0")
            {
                sayWords.Add(i);
            }
        }

        // Runs before the end check. When there are words, it also types the first line straight
        // away.
        InitWordPanel(data.TextAreaType);

        // 引导结束
        if (data.EndConditions.Length == 1 &&
            data.EndConditions[0] == GuideCheckType.UIWindowAfterShow &&
            sayWords.Count == 0)
        {
            // A step with UIWindowAfterShow as its only end condition and no dialogue finishes
            // immediately. The overlay is cleared and a Default check is sent, skipping the mask,
            // finger and jump-button setup.
            HideMaskAndFinger();
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.Default);
            return;
        }

        // For non-UI targets the camera is retargeted first. The placement then runs 0.2 seconds
        // later, because it converts the object's world position through the main camera.
        if (InitCameraFollow())
        {
            GameEntity.TimerCtrl.Delay(0.2f, () =>
            {
                InitMaskAndBg();
                InitHollowSize();
                UpdateFinger(data);
            });
        }
        else
        {
            InitMaskAndBg();
            InitHollowSize();
            UpdateFinger(data);
        }
        ShowJumpBtn(false);
        ResetShowJumpGuideBtn();

        // The tap-to-continue hint needs its flag and a visible mask, and is shown only when there
        // is no dialogue.
        var isShowClickText = data.IsShowClickText && data.IsMaskVisible && !(sayWords.Count > 0);
        ui.tapContinue.gameObject.SetActive(isShowClickText);
    }

    public void HideMaskAndFinger()
    {
        // The colour tween is killed first so it cannot fade the mask back in after alpha is
        // forced to 0.
        ui.dark.DOKill();
        ui.dark.SetAlpha(0);
        ui.dark.rectTransform.anchoredPosition = Vector2.zero;
        ui.hollow.sizeDelta = Vector2.zero;
        SetTarget(null);
        grayTween?.Kill();
        // Drops a pending finger re-show so the finger stays hidden.
        GameEntity.TimerCtrl.RemoveTimerByKey(UIGuideTimerKey);
        HideFinger();
    }

    private void SetTarget(RectTransform rectTransform)
    {
        ui.hollowMask_HollowOutMask.SetTarget(rectTransform);
        ui.PointerRetarget_AreaPointerRetargetCenter.SetTarget(rectTransform);
    }

    private bool InitCameraFollow()
    {
        // UI targets need no camera move. Any other focus object makes the camera follow it or
        // jump to its position.
        if (focusObj != null && !(focusObjTrans is RectTransform))
        {
            if (data.IsFollow)
            {
                GameEntity.CameraCtrl.SetTarget(focusObj.transform, 0.5f, offset: data.Offset);
            }
            else
            {
                GameEntity.CameraCtrl.SetTargetPos(focusObj.transform.position, -1, null, true, 0.0f);
            }

            return true;
        }

        return false;
    }

    private void InitMaskAndBg()
    {
        // The dark layer is centred on the focus. UI targets use their position directly, world
        // targets are converted into this window's rect, and a missing transform resets to the
        // centre.
        if (focusObj != null)
        {
            if (focusObjTrans is RectTransform)
            {
                ui.dark.transform.position = focusObjTrans.position;
            }
            else if (focusObjTrans != null)
            {
                ui.dark.transform.position =
                    GameEntity.CameraCtrl.mainCamera.WorldToWorldPointInRectangle(focusObjTrans.position,
                        ui.transform as RectTransform);
            }
            else
            {
                ui.dark.rectTransform.anchoredPosition = Vector2.zero;
            }
        }

        // An invisible mask is still positioned. Only its alpha is zeroed, and the hollow is set
        // up separately.
        if (!data.IsMaskVisible)
        {
            ui.dark.SetAlpha(0);
            return;
        }

        // With no focus object the whole screen is dimmed, with the shader origin at zero.
        if (focusObj == null)
        {
            // 全遮罩
            ui.dark.color = COlOR_BG_CIRCLE_BLACK;
            ui.dark.material.SetInt("_MaskType", 0);
            ui.dark.material.SetVector("_Origin", new Vector4(0, 0, 0, 0));
            return;
        }

        // MaskShape: 0:circle 1:square
        var maskType = data.FocusShape == 0 ? 0 : 1;
        ui.dark.material.SetInt("_MaskType", maskType);
        if (maskType == 0)
        {
            ui.dark.color = Color.clear;
            // The circle mask fades from clear to 30% black over 0.5 seconds.
            ui.dark.DOColor(COlOR_BG_CIRCLE_BLACK, 0.5f);

            float size = 100;
            ui.dark.material.SetVector("_Origin", new Vector4(0, 0, size, 0));
            grayTween?.Kill();
            // Animates the shader radius from 100 down to 30 over 0.5 seconds, writing _Origin
            // each update. On start it hides the finger and schedules one re-show after 0.3
            // seconds, while the hole is still closing.
            grayTween = DOTween.To(() => size, x => { size = x; }, 30, 0.5f)
                .OnUpdate(() => { ui.dark.material.SetVector("_Origin", new Vector4(0, 0, size, 0)); })
                .OnStart(() =>
                {
                    HideFinger();
                    GameEntity.TimerCtrl.RemoveTimerByKey(UIGuideTimerKey);
                    GameEntity.TimerCtrl.AddTimer(UIGuideTimerKey, 0.3f, 1,
                        () =>
                        {
                            UpdateFinger(data);
                        }
                    );
                });
        }
        else
        {
            ui.dark.color = COlOR_BG_SQUARE_BLACK;
            // World targets get a 30 by 30 square. UI targets use their own rect size.
            float width = 30;
            float height = 30;

            if (focusObjTrans is RectTransform rect)
            {
                width = rect.rect.width;
                height = rect.rect.height;
            }

            ui.dark.material.SetVector("_Origin", new Vector4(
                0,
                0,
                width,
                height));

        }
    }

    private void InitHollowSize()
    {
        ui.PointerRetarget_Image.gameObject.SetActive(true);
        ui.hollowMask_ButtonPress.gameObject.SetActive(true);
        ui.hollow.gameObject.SetActive(true);

        // When clicks are not visible, a zero-size hollow and a null target leave nothing to click
        // through.
        if (data.IsClickVisible == false)
        {
            ui.hollow.sizeDelta = Vector2.zero;
            SetTarget(null);
            return;
        }

        if (focusObj == null)
        {
            // 引导的ui没有激活，先激活了引导层，否则hollowMask的follow会出问题，闪一下
            ui.PointerRetarget_Image.gameObject.SetActive(false);
            ui.hollowMask_ButtonPress.gameObject.SetActive(false);
            ui.hollow.gameObject.SetActive(false);
            return;
        }

        // World targets get a fixed 250 by 250 hollow. UI targets match their rect exactly.
        var defaultSize = new Vector2(250, 250);
        if (focusObjTrans is RectTransform rect)
        {
            ui.hollow.sizeDelta = rect.rect.size;
        }
        else
        {
            ui.hollow.sizeDelta = defaultSize;
        }

        // Binds both the hollow-out mask and the pointer retargeter to the hollow rect.
        SetTarget(ui.hollow);
    }

    private void InitWordPanel(int areaType)
    {
        var hasWord = sayWords.Count > 0;
        ui.wordPanel_Image.gameObject.SetActive(hasWord);

        if (hasWord)
        {
            // Area 0 is a bottom band stretched across the lower 47% of the screen. Area 1 is
            // top-anchored and stretched, 950 units down. Area 2 is centred, 400 units below the
            // middle. Any other value is logged and keeps the previous layout.
            switch (areaType)
            {
                case 0:
                    // 下部可上移对话框位置
                    RectTransform rectTransform = ui.wordPanel_Image.transform as RectTransform;
                    rectTransform.anchorMin = new Vector2(0f, 0f);
                    rectTransform.anchorMax = new Vector2(1f, 0.47f);
                    rectTransform.anchoredPosition = new Vector2(0f, 0f);
                    break;
                case 1:
                    RectTransform rectTransform01 = ui.wordPanel_Image.transform as RectTransform;
                    rectTransform01.anchorMin = new Vector2(0f, 1f);
                    rectTransform01.anchorMax = new Vector2(1f, 1f);
                    rectTransform01.anchoredPosition = new Vector2(0f, -950f);
                    break;
                case 2:
                    // 中部
                    RectTransform rectTransform02 = ui.wordPanel_Image.transform as RectTransform;
                    rectTransform02.anchorMin = new Vector2(0.5f, 0.5f);
                    rectTransform02.anchorMax = new Vector2(0.5f, 0.5f);
                    rectTransform02.anchoredPosition = new Vector2(0f, -400);
                    break;
                default:
                    UnityEngine.Debug.LogError($"UIGuide.InitWordPanel()未处理的 areaType:{areaType}");
                    break;
            }
            
            // auto=true bypasses the SayDelay guard, so the first line starts without a tap.
            OnClickBtnBg(true);
        }
    }

    private void OnClickBtnBg(bool auto)
    {
        if (!auto)
        {
            // Manual taps are ignored while timed dialogue still has lines. The SayDelay timer
            // drives those lines instead.
            if (data.SayDelay > 0 && sayWords.Count >= 1)
                return;
        }

        // A tap while a line is still typing is ignored.
        if (sayTween != null && sayTween.IsPlaying())
            return;

        // 对话
        if (sayWords.Count > 0)
        {
            // The queue holds text ids, which are resolved to the display string here.
            string sayWord = GameEntity.LanguageCtrl.GetById(sayWords[0]);

            if (sayTween != null && sayTween.IsPlaying())
            {
                // 如果在播对话，则立即显示全文
                sayTween.Kill();
                ui.say.text = sayWord;
                sayWords.RemoveAt(0);
            }
            else
            {
                ui.say.text = "";
                // The line is removed only after typing ends. That keeps it counted in sayWords
                // when the speaker index is computed below.
                sayTween = ui.say.DOText(sayWord, 0.5f).OnComplete(() => { sayWords.RemoveAt(0); });
                // 说话对象（策划坑爹的顺序KEY）
                int numGuideRoles = data.GuideRoleId.Length;
                // The index counts lines already started. For example, with 3 roles and 3 lines
                // the first line uses index 0. When 2 lines remain it uses index 1. An
                // out-of-range index keeps the previous portrait and name.
                int ix = numGuideRoles - sayWords.Count;

                if (ix >= 0 && ix < numGuideRoles)
                {
                    // 角色
                    var guideRole = data.GuideRoleId[ix];
                    // 表情
                    int faceId = data.Face[ix];
                    var path = GuideCfgHelper.GetFaceIconPath(guideRole, faceId);

                    // An empty face path hides the portrait, but the speaker name below is still
                    // set.
                    if (string.IsNullOrEmpty(path))
                    {
                        ui.icon.enabled = false;
                    }
                    else
                    {
                        ui.icon.enabled = true;
                        ui.icon.SetSpritePath(path, true);
                        var rolePos = GuideCfgHelper.GetRolePosByRoleId(guideRole);
                        var posInUIGuide = GuideCfgHelper.GetPosInUIGuideByRoleId(guideRole);
                        // 根据配置设置头像位置
                        Vector2 anchor =
                            (rolePos == GuideRolePos.Left ? new Vector2(0, 1) : new Vector2(1, 1));
                        // Left-positioned roles anchor to the top-left corner (0,1), all others to
                        // the top-right (1,1). The offset comes from the role config.
                        ui.icon.rectTransform.anchorMin = anchor;
                        ui.icon.rectTransform.anchorMax = anchor;

                        ui.icon.rectTransform.anchoredPosition = posInUIGuide;
                    }

                    ui.name.text = GuideCfgHelper.GetRoleNameByRoleId(guideRole);
                }
            }

            // An empty tween serves as a SayDelay timer that calls back with auto=true. With
            // SayDelay 2 and 3 lines, line two starts 2 seconds after line one and line three 2
            // seconds after that, and then no timer follows.
            if (data.SayDelay > 0 && sayWords.Count > 1)
            {
                // 对话配置有延迟，且有多段对话
                float time = 0;
                DOTween.To(() => time, x => time = x, 0, data.SayDelay).OnComplete(() => { OnClickBtnBg(true); });
            }

            // Each line advance restarts the 5-second skip-button countdown.
            ResetShowJumpGuideBtn();
            return;
        }

        // 有镂空区域，是否是点击内容可见
        if (focusObj != null && data.IsClickVisible)
        {
            // When a clickable focus is shown, a tap here does not finish the step.
            return;
        }

        ui.wordPanel_Image.gameObject.SetActive(false);
        // Reached after all lines are shown. It hides the panel and lets the guide controller move
        // on.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.Default);
    }

    // 暗幕显示
    public void SetDarkActive(bool isShow)
    {
        // 0.3 matches the circle mask's alpha.
        ui.dark.SetAlpha(isShow ? 0.3f : 0);
    }

    private void HideFinger()
    {
        // The looping tween must be killed, or it keeps running on the hidden finger.
        fingerTween?.Kill();
        ui.finger.gameObject.SetActive(false);
    }

    const float DURATION_ANIM = 0.5f;

    Tweener fingerTween;

    private void UpdateFinger(Data_Guide cfg)
    {
        HideFinger();

        // 检查手指显示,
        if (cfg.IsShowFinger && focusObj != null)
        {
            // With direction 0 the finger starts 120 units below the focus and rises to it.
            // Otherwise it is rotated (180,0,-30), starts 180 above and moves to 60 above. Both
            // yoyo endlessly at 0.5 seconds per leg.
            bool isDown = data.FingerDirection == 0;

            // 对齐位置
            float fingerVPos = 0;
            if (focusObjTrans is RectTransform)
            {
                // The finger is first placed at the focus in world space, so that its local y can
                // be offset below.
                ui.finger.transform.position = focusObjTrans.position;
            }
            else
            {
                ui.finger.transform.position =
                    GameEntity.CameraCtrl.mainCamera.WorldToWorldPointInRectangle(focusObjTrans.position,
                        ui.transform as RectTransform);
            }

            fingerVPos = isDown ? ui.finger.transform.localPosition.y - 120 : ui.finger.transform.localPosition.y + 180;
            ui.finger.transform.rotation = isDown ? Quaternion.Euler(0, 0, 0) : Quaternion.Euler(180, 0, -30);

            ui.finger.transform.localPosition = new Vector2(ui.finger.transform.localPosition.x, fingerVPos);

            fingerTween = ui.finger.transform.DOLocalMoveY(fingerVPos + (isDown ? 120 : -120), DURATION_ANIM)
                .SetEase(Ease.OutSine)
                .SetLoops(-1, LoopType.Yoyo)
                .SetDelay(0.05f)
                .OnStart(() =>
                {
                    // Shown only when the tween starts, after the 0.05-second delay, so it does
                    // not appear at a stale position.
                    ui.finger.SetActive(true);
                });
        }
        
        
    }
    
    /// <summary>
    /// Fixed key, so every reset replaces the pending skip-button timer.
    /// </summary>
    const string TK_WAIT_SHOW_JUMP_BTN = "WAIT_SHOW_JUMP_BTN";
    // 5s 内都没收到对话通知则显示 jumpBtn
    const float Delay_ShowJumpGuideBtn = 5;
    
    /// <summary>
    /// 重设 跳过引导按钮显示
    /// </summary>
    void ResetShowJumpGuideBtn()
    {
        ShowJumpBtn(false);
        // The old timer is removed before adding a new one, so at most one countdown is pending.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_WAIT_SHOW_JUMP_BTN);
        var isShow = true;
        // With no data the skip button is allowed. Only a step with CanJumpGuide false suppresses
        // it.
        if (data != null && !data.CanJumpGuide) isShow = false;
        if (isShow)
        {
            GameEntity.TimerCtrl.AddTimer(TK_WAIT_SHOW_JUMP_BTN, Delay_ShowJumpGuideBtn, 1,
                () =>
                {
                    ShowJumpBtn(isShow);
                }, "Default", -1
            );
        }
    }
    
    // 显示忽略按钮
    public void ShowJumpBtn(bool show)
    {
        ui.jumpBtn.SetActive(show);
    }

    void OnClickJump()
    {
        // Skipping is delegated to the guide controller, which owns the current step.
        GameEntity.GuideCtrl.JumpCurrentGuide();
    }
}
#endregion
