/*
 * Drives a Unity camera from stored parameter objects, one per source, with exactly one active at
 * a time. Each late update, UpdatePosAndSize either moves the active parameters along a follow
 * target, clears drag data when the pointer is released, or applies one-finger pan and two-finger
 * pinch input; it then copies position and size onto the transform and camera. Scripted moves
 * (SetTarget, SetTargetPos) and SetSize tween the parameters rather than the transform, so this
 * per-frame copy is what actually moves the camera, and CanOperate blocks user input while those
 * moves run. A one-second timer started in InitCtrl compares registered objects against the
 * viewport and fires an event when one enters or leaves view.
 */
using DG.Tweening;
using Dortario.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 管理摄相机
/// </summary>
public class CameraCtrl: BaseCtrl
{
    [HideInInspector]
    public UnityEngine.Camera mainCamera;
    [HideInInspector]
    public CameraArgsSource CurrentCamArgsSource;
    /// <summary>
    /// One parameter set per source; AddOrUpdateCameraArgs overwrites an existing entry, and only
    /// ChangeUsingCameraArgs makes an entry the active one.
    /// </summary>
    private Dictionary<CameraArgsSource, CameraArgs> cameraArgsDic = new Dictionary<CameraArgsSource, CameraArgs>();

    /// <summary>
    /// Saved in Awake so SetCameraEnable(true) can restore it after the mask was set to zero.
    /// </summary>
    private int defaultCullingMask;//初始摄相机cullingmask

    public const float DefaultCameraSize = 10;

    /// <summary>
    /// Timer key for the per-frame retargeting that SetTarget registers; StopCurrentMove and the
    /// tween's OnKill remove it.
    /// </summary>
    private const string TK_SetTarget = "TK_SetTarget";
    /// <summary>
    /// Timer key for the stay delay in SetTargetPos, so a new move can cancel a pending arrival
    /// callback.
    /// </summary>
    private const string TK_CamDelayInvoke = "TK_CamDelayInvoke";
    /// <summary>
    /// Shake tween id; UpdateCameraPos checks it to stop overwriting the shaken transform.
    /// </summary>
    private const string TK_CamShake = "TK_CamShake";
    private const string viewPortCheckEventTimer = "viewPortCheckEventTimer";

    /// <summary>
    /// Registered objects keyed by event name; the one-second check walks this dictionary.
    /// </summary>
    private Dictionary<string, GameObject> viewPortCheckDic = new Dictionary<string, GameObject>();
    /// <summary>
    /// Last visibility reported per event name; a name is absent until its first check, which makes
    /// that check always fire.
    /// </summary>
    private Dictionary<string, bool> viewPortCheckDicIsInScreen = new Dictionary<string, bool>();
    /// <summary>
    /// Stored on the active parameters, so each source keeps its own flag; reads false and ignores
    /// writes while no parameters are active.
    /// </summary>
    public bool CanOperate
    {
        get => cameraArgs?.CanOperate ?? false;
        private set
        {
            if (cameraArgs==null)
                return;
            cameraArgs.CanOperate = value;
        }
    }
    /// <summary>
    /// Fractions of screen width for IsInAreaOfScreen: the full width, 0 to 1.
    /// </summary>
    public static readonly Vector2 HORIZONTAL = new Vector2(0, 1);
    /// <summary>
    /// Fractions of screen height: on a 1920-pixel-high screen the vertical band runs from 192 to
    /// 960 pixels.
    /// </summary>
    public static readonly Vector2 VERTICAL = new Vector2(0.1f, 0.5f);
   
    
    private CameraArgs cameraArgs;
    /// <summary>
    /// Kept so that a new SetSize can kill the previous size tween before starting another.
    /// </summary>
    private Tweener sizeChangeTweener;//已进行的sizeChange


    /// <summary>
    /// Keeps the active parameters' z so that every move stays in the XY plane; it needs active
    /// parameters.
    /// </summary>
    private Vector3 GetTargetPosition(Vector3 pos)
    {
        return new Vector3(pos.x, pos.y, cameraArgs.Pos.z);
    }

    /// <summary>
    /// Registers the per-frame update here, so it runs from Awake onward but does nothing until
    /// some parameters are active.
    /// </summary>
    void Awake()
    {
        mainCamera = GetComponentInChildren<UnityEngine.Camera>();
        defaultCullingMask = mainCamera.cullingMask;
        BaseEntity.TimerCtrl.AddLateUpdate("CameraUpdatePosAndScale", UpdatePosAndSize, false);
    }

    /// <summary>
    /// Activates the Terrain parameters only if they were registered beforehand; input stays off
    /// for one frame.
    /// </summary>
    public override void InitCtrl()
    {
        ChangeUsingCameraArgs(CameraArgsSource.Terrain);
        CanOperate = false;
        GameEntity.TimerCtrl.NextFrame(() =>
        {
            CanOperate = true;
        });
        InitViewPortCheck();
    }

    /// <summary>
    /// Kills tweens on the transform and clears the viewport checks; the late-update and viewport
    /// timers stay registered.
    /// </summary>
    public void Dispose()
    {
        transform.DOKill();
        RemoveAllCheckGb();
    }

    /// <summary>
    /// Does not change which parameters are active, even when the source is the current one.
    /// </summary>
    public void AddOrUpdateCameraArgs(CameraArgsSource source, CameraArgs args, bool isNeedResetPosAndSize = true)
    {
        cameraArgsDic[source] = args;
        if (isNeedResetPosAndSize)
        {
            args.ResetPosAndSize();
        }

    }


    public bool IsExistCameraArgs(CameraArgsSource source)
    {
        return cameraArgsDic.ContainsKey(source);
    }

    /// <summary>
    /// An unregistered source leaves the current parameters and CurrentCamArgsSource unchanged.
    /// </summary>
    public void ChangeUsingCameraArgs(CameraArgsSource source)
    {
        if (cameraArgsDic.ContainsKey(source))
        {
            cameraArgs = cameraArgsDic[source];
            CurrentCamArgsSource = source;
        }
    }

    private void UpdatePosAndSize()
    {
        if (cameraArgs==null)
            return;
        ProcessFollowAndFinger();
        SetCurrentArgs2Camera();
    }

    /// <summary>
    /// Following takes priority over everything; a pointer release clears drag data even while
    /// input is blocked; pan and pinch run only when CanOperate is set, the press did not begin on
    /// UI and no window is open.
    /// </summary>
    private void ProcessFollowAndFinger()
    {
        if (cameraArgs.IsNeedFollow())
        {
            ProcessFollowTrans();
        }
        else if (InputUtility.IsPointerUp())
        {
            ProcessPointerUp();
        }
        else if (CanOperate) //没有跟随时且坐标轴控制可用,接受输入操作信息
        {
            //点击ui 则不接收操作
            if (cameraArgs.IsTouchUI)
            {
                return;
            }
            if (GameEntity.UICtrl.HasOpenWindow2())
            {
                return;
            }
            ProcessPos();
            ProcessSize();
        }

    }

    private void SetCurrentArgs2Camera()
    {
        UpdateCameraPos();
        UpdateCameraSize();
    }


    /// <summary>
    /// Each frame snaps to the follow target and counts FollowSeconds down by deltaTime until the
    /// parameters report that following should stop.
    /// </summary>
    private void ProcessFollowTrans()
    {
        cameraArgs.Pos = GetTargetPosition(cameraArgs.GetFollowPos());
        cameraArgs.FollowSeconds -= Time.deltaTime;
        if (cameraArgs.IsNeedStopFollow())
        {
            StopFollow();
        }
    }

    /// <summary>
    /// Public so that callers can end a follow early; it also re-enables input.
    /// </summary>
    public void StopFollow()
    {
        cameraArgs.ClearFollowData();
        CanOperate = true;
    }

    private void ProcessPointerUp()
    {
        cameraArgs.ClearOneFingerData();
    }


    /// <summary>
    /// A one-pointer press only records whether it began over main UI; on a move, the first frame
    /// stores the start point and later frames pan.
    /// </summary>
    void ProcessPos()
    {
        if (InputUtility.IsPointersDown(1))
        {
            //点到ui
            if (GameEntity.UICtrl.IsPointerOverUI(UIGroupEnum.Main))
            {
                cameraArgs.IsTouchUI = true;
            }
        }
        else if (InputUtility.IsPointersMoved(1))
        {
            if (cameraArgs.IsOneFingerDataEmpty())
            {
                InitOneFingerData();
            }
            else
            {
                CalCurrentPos();
            }
        }


        void InitOneFingerData()
        {
            cameraArgs.LastOneTouchPos = InputUtility.PointerPos;
        }

        void CalCurrentPos()
        {
            var currentPos = InputUtility.PointerPos;
            // Last minus current inverts the drag so that the content follows the finger: last
            // (100,100), current (110,100) and SpeedMoving 0.02 give (-0.2,0,0) before rotation.
            var subPos = cameraArgs.LastOneTouchPos.Value - currentPos;
            var direction = new Vector3(subPos.x, subPos.y, 0) * cameraArgs.SpeedMoving;
            // Rotating by the camera's orientation maps the screen-space drag onto the camera's
            // own axes.
            direction = transform.rotation * direction;
            var newPos = direction + cameraArgs.Pos;

            newPos.x = Mathf.Clamp(newPos.x, cameraArgs.ClampX.x, cameraArgs.ClampX.y);
            newPos.y = Mathf.Clamp(newPos.y, cameraArgs.ClampY.x, cameraArgs.ClampY.y);
            // Depth comes from the transform, not from the parameters.
            newPos.z = transform.position.z;

            cameraArgs.Pos = newPos;
            cameraArgs.LastOneTouchPos = currentPos;
        }

    }


    /// <summary>
    /// On the first frame with two touches, the baseline is set to the current positions, so that
    /// frame yields no size change.
    /// </summary>
    void ProcessSize()
    {
        if (Input.touchCount == 1)
        {
            cameraArgs.IsTwoFinger = false;
        }
        else if (Input.touchCount == 2)
        {
            var touch0 = Input.GetTouch(0);
            var touch1 = Input.GetTouch(1);

            if (!cameraArgs.IsTwoFinger)
            {
                cameraArgs.IsTwoFinger = true;
                cameraArgs.TwoTouchPos0 = touch0.position;
                cameraArgs.TwoTouchPos1 = touch1.position;
            }

            float currentDis = Vector2.Distance(touch0.position, touch1.position);
            float lastDis = Vector2.Distance(cameraArgs.TwoTouchPos0, cameraArgs.TwoTouchPos1);

            var subSize = currentDis - lastDis;
            if (subSize != 0)
            {
                //缩放倍率  越大双指拉动带来的缩放越大
                var zoomRatio = DefaultCameraSize;
                // Spreading fingers shrinks the size (zooms in): a 5-pixel spread with deltaTime
                // 0.02 and ratio 10 lowers the size by 1.
                var newSize = cameraArgs.Size - subSize * zoomRatio * Time.deltaTime;
                ManualSetSize(newSize);
            }

            // The baseline moves every frame, so each frame's zoom uses only that frame's change
            // in finger distance.
            cameraArgs.SetTwoTouchPos(touch0.position, touch1.position);
        }
    }

    /// <summary>
    /// While the shake tween drives the transform, this copy is skipped; the frame after the shake
    /// ends, the transform returns to the stored position.
    /// </summary>
    void UpdateCameraPos()
    {
        if (DOTween.IsTweening(TK_CamShake))
            return;
        transform.position = cameraArgs.Pos;
    }

    /// <summary>
    /// Size means orthographic size for orthographic cameras and field of view in degrees
    /// otherwise.
    /// </summary>
    void UpdateCameraSize()
    {
        if (mainCamera.orthographic)
        {
            mainCamera.orthographicSize = cameraArgs.Size;
        }
        else
        {
            mainCamera.fieldOfView = cameraArgs.Size;
        }
    }

    /// <summary>
    /// Falls back to the default when no parameters are active.
    /// </summary>
    public float GetSize()
    {
        return cameraArgs?.Size ?? DefaultCameraSize;
    }

    public Vector3 GetPosition()
    {
        return cameraArgs.Pos;
    }

    /// <summary>
    /// A culling mask of zero draws no layers while the camera component stays enabled.
    /// </summary>
    public void SetCameraEnable(bool enable)
    {
        mainCamera.cullingMask = enable ? defaultCullingMask : 0;
    }

    /// <summary>
    /// Applies only to the currently active parameters.
    /// </summary>
    public void SetClampSize(Vector2 xSize, Vector2 ySize)
    {
        cameraArgs.ClampX = xSize;
        cameraArgs.ClampY = ySize;
    }

    public void SetSizeRange(float min, float max)
    {
        cameraArgs.MinSize = min;
        cameraArgs.MaxSize = max;
    }

    /// <summary>
    /// Sets the size at once with clamping; the event carries the requested value before SetSize
    /// clamps it.
    /// </summary>
    private void ManualSetSize(float size)
    {
        SetSize(size, 0, true);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Camera_Size_ManualChange", size));
    }

    /// <summary>
    /// A negative time means SpeedStopping and zero means immediate; any running size tween is
    /// killed first so that two tweens never write Size.
    /// </summary>
    public void SetSize(float size, float time= -1, bool isLimited = true)
    {
        if (time < 0)
        {
            time = cameraArgs.SpeedStopping;
        }

        if (isLimited)
        {
            size = Mathf.Clamp(size, cameraArgs.MinSize, cameraArgs.MaxSize);
        }
        sizeChangeTweener?.Kill();
        if (time == 0)
        {
            cameraArgs.Size = size;
        }
        else
        {
            sizeChangeTweener = DOTween.To(() => cameraArgs.Size,
                x => cameraArgs.Size = x,
                size, time);
        }

    }



    #region --相机震动--

    /// <summary>
    /// The shake is a transform tween, so StopCurrentMove and Dispose, which kill tweens on the
    /// transform, also stop it.
    /// </summary>
    public void CameraShakeAni(float duration, float strength = 1, int vibrato = 10,
        float randomness = 90, bool snapping = false, bool fadeOut = true)
    {
        this.transform.DOShakePosition(duration, strength, vibrato, 
            randomness, snapping, fadeOut).SetId(TK_CamShake);
    }



    #endregion



    /// <summary>
    /// 设置镜头跟随
    /// target 跟随目标， camMoveTime 移动到目标的时间， followTime 到达后持续跟随的时间， offset 目标偏移
    /// </summary>
    public void SetTarget(Transform target, float camMoveTime = -1, float followTime = 0,Vector3 offset = default)
    {
        // Without active parameters the request is dropped silently; a busy camera only logs a
        // warning and the new target replaces the old one.
        if (cameraArgs == null)
            return;
        if (target == null)
        {
            Debug.LogError("Error 摄像机跟随目标为空！");
            return;
        }

        if (!CanOperate)
        {
            Debug.LogWarning("Warning:摄像机跟随冲突,当前正在跟随中！新目标：" + target.name);
        }

        CanOperate = false;


        if (camMoveTime < 0)
        {
            camMoveTime = cameraArgs.SpeedStopping;
        }

        // Killing the previous move tween runs its OnKill, which sets CanOperate to true, so the
        // next line turns input off again.
        StopCurrentMove();
        CanOperate = false;
        Vector3 endPos = GetTargetPosition(target.position + offset);


        // The tween moves the stored position; setting the transform as its target lets
        // transform.DOKill find it.
        var tweener = DOTween.To(() => cameraArgs.Pos,
            x => cameraArgs.Pos = x, endPos, camMoveTime).SetEase(Ease.Linear).SetTarget(transform);

        //持续跟随
        GameEntity.TimerCtrl.AddLateUpdate(TK_SetTarget, () =>
        {
            // Once the tween is completed or killed, this late-update handler removes itself.
            if (tweener == null || !tweener.IsActive())
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(TK_SetTarget);
                return;
            }

            var elapseTime = tweener.Elapsed(true);
            // Re-aiming at the target's current position and jumping back to the elapsed time lets
            // the tween chase a moving target over the remaining duration.
            tweener.ChangeEndValue(GetTargetPosition(target.position + offset)).Goto(elapseTime, true);
        });

        //跟随成功 开始滞留
        tweener.OnComplete(() =>
        {
            // After arrival, a positive followTime hands control to the per-frame follow in
            // ProcessFollowAndFinger.
            if (followTime > 0)
            {
                cameraArgs.SetFollowData(target, followTime, offset);
            }
        });


        tweener.OnKill(() =>
        {
            // Runs on completion or when the tween is killed, so the retarget timer never outlives
            // the tween.
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_SetTarget);
            CanOperate = true;
        });
    }

    /// <summary>
    /// Kills every tween on the transform, including shakes and earlier moves, and cancels both the
    /// retargeting and stay-delay timers.
    /// </summary>
    private void StopCurrentMove()
    {
        transform.DOKill();
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_SetTarget);
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_CamDelayInvoke);
    }




    /// <summary>
    /// Unlike SetTarget, this clamps the destination to the pan bounds and can skip the tween when
    /// the camera is already close.
    /// </summary>
    public void SetTargetPos(Vector3 position, float moveDuration = -1, Action action = null, bool isClamp = true, float stayTime = 0)
    {
        if (cameraArgs == null)
            return;
        if (!CanOperate)
        {
            Debug.LogWarning($"Warning:摄像机跟随冲突,当前正在跟随中！新目标：{position}");
        }

        if (moveDuration < 0)
        {
            moveDuration = cameraArgs.SpeedStopping;
        }

        StopCurrentMove();
        Vector3 endPos = GetTargetPosition(position);

        if (isClamp)
        {
            endPos.x = Mathf.Clamp(endPos.x, cameraArgs.ClampX.x, cameraArgs.ClampX.y);
            endPos.y = Mathf.Clamp(endPos.y, cameraArgs.ClampY.x, cameraArgs.ClampY.y);
        }

        //进行移动
        if (Vector2.Distance(transform.position, endPos) <= cameraArgs.MoveLimitDis)
        {
            Arrive();
            return;
        }

        CanOperate = false;

            DOTween.To(() => cameraArgs.Pos,
                x => cameraArgs.Pos = x, endPos, moveDuration).SetEase(Ease.Linear)
                .SetTarget(transform).OnComplete(Arrive).SetAutoKill(true);
        


        // Runs the callback on the next frame and re-enables input, either at once or after a
        // one-shot delay of stayTime that a new move can cancel.
        void Arrive()
        {
            if (stayTime > 0)
            {
                GameEntity.TimerCtrl.AddTimer(TK_CamDelayInvoke, stayTime, 1, () =>
                {
                    GameEntity.TimerCtrl.NextFrame(action);
                    CanOperate = true;
                });
            }
            else
            {   
                GameEntity.TimerCtrl.NextFrame(action);
                CanOperate = true;
            }

        }

    }

    #region  视口检查

    /// <summary>
    /// Removing first keeps repeated InitCtrl calls from stacking a second check timer.
    /// </summary>
    private void InitViewPortCheck()
    {
        // 移除计时器
        GameEntity.TimerCtrl.RemoveTimerByKey(viewPortCheckEventTimer); 
        // 添加新计时器 
        GameEntity.TimerCtrl.AddTimer(viewPortCheckEventTimer, 1.0f, -1, ViewportCheck);

    }


    private void ViewportCheck()
    {

        foreach (var pair in viewPortCheckDic)
        {
            // 通过key调用方法
            string eventName = pair.Key;
            CheckOneEventGbInScreen(eventName);
        }
    }

    /// <summary>
    /// 是否在屏幕范围内
    /// </summary>
    public bool IsInAreaOfScreen(AxisType axisType, Vector3 worldPosition)
    {
        // Screen pixels with the origin at the bottom left; the bounds below are exclusive.
        Vector3 screenPosition = mainCamera.WorldToScreenPoint(worldPosition);

        float screenWidth = Screen.width;
        float screenHeight = Screen.height;

        // 计算水平和垂直轴线上的区域边界
        float xMin = screenWidth * HORIZONTAL[0];
        // On a 1080-wide screen the horizontal band is 0 to 1080, so only points strictly inside
        // the width pass.
        float xMax = screenWidth * HORIZONTAL[1];
        float yMin = screenHeight * VERTICAL[0];
        float yMax = screenHeight * VERTICAL[1];

        switch (axisType)
        {
            case AxisType.Horizontal: // 判断是否处于水平区域内
                return screenPosition.x > xMin && screenPosition.x < xMax;
            case AxisType.Vertical: // 判断是否处于垂直区域内
                return screenPosition.y > yMin && screenPosition.y < yMax;
            case AxisType.Both: // 判断是否同时处于水平和垂直区域内
                return screenPosition.x > xMin && screenPosition.x < xMax &&
                       screenPosition.y > yMin && screenPosition.y < yMax;
            default:
                // Any value outside the three cases throws instead of returning false.
                throw new ArgumentOutOfRangeException(nameof(axisType), axisType, "Invalid AxisType provided.");
        }
    }

    /// <summary>
    /// 计算物体的屏幕坐标与屏幕中心的距离
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public Vector2 GetScreenDistanceFromCenter(Vector3 position)
    {
        // 将物体的世界坐标转换为屏幕坐标
        Vector3 screenPosition = mainCamera.WorldToScreenPoint(position);

        // 计算屏幕中心位置
        float screenCenterX = Screen.width / 2f;
        float screenCenterY = Screen.height / 2f;

        // 计算物体相对于屏幕中心的距离
        float distanceX = screenPosition.x - screenCenterX;
        // Positive x is right of centre and positive y is above it, because screen y grows upward.
        float distanceY = screenPosition.y - screenCenterY;

        // 返回相对于屏幕中心的距离
        return new Vector2(distanceX, distanceY);

    }

    /// <summary>
    /// 检查这个物品是否在屏幕内
    /// </summary>
    /// <param name="eventName"></param>
    private void CheckOneEventGbInScreen(string eventName)
    {
        bool seenOrNot;
        // Called only with keys taken from the registered dictionary, so a value is found.
        viewPortCheckDic.TryGetValue(eventName, out var gb);
        //// 检查对象是否在摄像机的视口范围内
        Vector3 gbPos = gb.transform.position;
        // Viewport coordinates run 0 to 1 across the visible area; the strict comparisons count
        // the exact edges as outside.
        Vector3 pos = GameEntity.CameraCtrl.mainCamera.WorldToViewportPoint(gbPos);
        if (pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f)
        {
            seenOrNot = true;
            // 对象在摄像机的视口内
        }
        else
        {
            seenOrNot = false;
            // 对象不在摄像机的视口内

        }

        bool indown = false;

        bool isDisappear = false;

        // 如果该事件不存在状态记录
        if (!viewPortCheckDicIsInScreen.TryGetValue(eventName, out isDisappear))
        {
            // The first check of a name always fires, reporting its initial visibility.
            indown = true;
        }
        else
        {
            // 与记录中的初始状态作对比
            indown = seenOrNot != isDisappear ? true : false;
        }

        //更新视口状态
        viewPortCheckDicIsInScreen[eventName] = seenOrNot;

        // Fires only on a change; the flag is true when the object is now inside the view.
        if (indown)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_GbNotInScreenEvent", eventName, seenOrNot));
        }
    }

    /// <summary>
    /// Null objects are ignored, and a duplicate name is logged and rejected, keeping the first
    /// object.
    /// </summary>
    public void AddViewportCheck(string eventName, GameObject gb)
    {
        if (gb == null)
            return;

        if (viewPortCheckDic.ContainsKey(eventName))
        {
            Debug.LogError("AddViewportCheck " + eventName + " already exists");
            return;
        }

        viewPortCheckDic[eventName] = gb;
    }

    /// <summary>
    /// Dropping the stored visibility means that registering the name again fires a fresh event.
    /// </summary>
    public void RemoveViewportCheckGb(string eventName)
    {
        viewPortCheckDic.Remove(eventName);
        viewPortCheckDicIsInScreen.Remove(eventName);
    }

  /// <summary>
  /// The one-second timer keeps running and iterates an empty dictionary.
  /// </summary>
  public void RemoveAllCheckGb()
    {
        viewPortCheckDic.Clear();
        viewPortCheckDicIsInScreen.Clear();
    }
    #endregion
}
