/*
 * Wraps one pooled GameObject that follows a Transform or a fixed world point. In 2D mode it is
 * mapped through the battle camera into the UI canvas; in 3D mode it is placed in world space at
 * target plus offset. Awake binds the GameObject once, and each Init sets target, lifetime and
 * offset, places the object and registers a per-entity late update. Each update counts the
 * lifetime down unless IsTimeStop is set, then runs OnUpdate, SetPos and SetScale. When time runs
 * out or the target is lost, HideSelf hands the entity back to AutoFollowCtrl's pool.
 */
using System;
using Dortario.Framework;
using UnityEngine;

public class AutoFollowEntity
{
    protected const string AUTOFOLLOW_KEY = "AUTOFOLLOW_KEY";
    /// <summary>
    /// Shared by all instances; each Awake takes the next value, which gives every entity its own
    /// timer key in SetEnable.
    /// </summary>
    static int ID_GENERATOR = 1;

    private int id;                             // 每个组件实例化时都会获得一个不重复的ID

    public int ID
    {
        get { return id; }
    }

    private bool _isEnable;
    public bool IsEnable
    {
        get
        {
            return _isEnable;
        }
    }

    /// <summary>
    /// When true, Update skips the countdown, so the entity stays until something hides it.
    /// </summary>
    public bool IsTimeStop
    {
        get { return m_isTimeStop; }
        set { m_isTimeStop = value; }
    }

    public string path;
    public Transform transform;
    protected RectTransform rectTransform;
    public GameObject gameObject;
    protected Transform _followTransform;
    protected Vector3 _followPos;

    public Vector3 _offSet;

    protected Action hideAction;

    protected TimerEvent m_timer;
    protected float m_LeftTime;
    protected float m_TotalTime;
    protected bool m_isTimeStop;
    protected string m_timeRateType;
    // 以下用于检查是否在视线内
    protected Vector2 xSize;
    protected Vector2 ySize;
    /// <summary>
    /// Only the 3D Init sets this and nothing clears it; AutoFollowCtrl uses it to choose this
    /// entity's list and pool.
    /// </summary>
    protected bool useIn3D;
    protected Vector2 RectSize = Vector2.zero;      // 避免每帧GC，初始化然后复用
    protected Vector2 AnchorPos = Vector2.zero;     // 避免每帧GC，初始化然后复用

    /// <summary>
    /// Starts true, so the first off-screen check calls OnOutScreenView; the view hooks run only
    /// when this flag flips.
    /// </summary>
    protected bool m_isInSence = true;

    private EventBinder _evtBinder = new EventBinder();

    public bool UseIn3D
    {
        get { return useIn3D; }
    }

    #region protected functions

    protected virtual void OnAwake()
    {
        
    }

    protected virtual void OnInit()
    {

    }

    protected virtual void OnUpdate()
    {

    }

    protected virtual void OnDestroy()
    {

    }

    protected virtual void OnInScreenView()
    {
        // The default shows the element at scale one, and SetScale then applies the camera-based
        // scale in the same update.
        transform.localScale = Vector3.one;
    }

    protected virtual void OnOutScreenView()
    {
        transform.localScale = Vector3.zero;
    } 
    #endregion

    #region Public

    /// <summary>
    /// new 出来以后由外部调用一次
    /// </summary>
    /// <param name="_gameObject"></param>
    public void Awake(GameObject _gameObject)
    {
        id = ID_GENERATOR++;
        gameObject = _gameObject;
        transform = _gameObject.transform;
        // The root must be a RectTransform, because its size and pivot are read right after this.
        rectTransform = transform as RectTransform;
        _evtBinder.Init(this);
        RectSize = rectTransform.sizeDelta;
        AnchorPos = rectTransform.pivot;
        OnAwake();
        // The screen bounds are computed here only, from the size and pivot just read.
        CalculateScreenRange();
    }

    public void Destory()
    {
        // Runs the hook, disables and unregisters the entity, then drops its references and
        // disposes the binder; Init or SetEnable would then fail on the cleared gameObject.
        OnDestroy();
        SetDisable();
        gameObject = null;
        transform = null;
        rectTransform = null;

        _evtBinder.Dispose();
        _evtBinder = null;
    }

    /// <summary>
    /// 自动跟随组件初始化（2d
    /// </summary>
    /// <param name="followTarget"></param>
    /// <param name="leastTime"></param>
    /// <param name="offset">跟随目标的坐标偏移值</param>
    public void Init(Transform followTarget, float leastTime, Vector3 offset, Vector3 followPos, string timeRateType)
    {
        // A null target switches to a fixed world point; with a target, the fixed point is zeroed
        // and ignored.
        if (followTarget == null)
        {
            _followTransform = null;
            _followPos = followPos;
        }
        else
        {
            _followTransform = followTarget;
            _followPos = Vector3.zero;
        }
        // Both counters start at the lifetime, and ResetTotalTime depends on their ratio.
        m_LeftTime = leastTime;
        m_TotalTime = leastTime;
        _offSet = offset;
        m_isTimeStop = false;
        m_timeRateType = timeRateType;
        transform.localScale = Vector3.one;
        // The entity is placed before it is enabled so it appears at the right spot; SetEnable
        // adds the late update only if none is registered yet.
        SetPos();
        SetEnable();
        OnInit();
    }

    /// <summary>
    /// 自动跟随组件初始化（3d
    /// </summary>
    /// <param name="followTarget"></param>
    /// <param name="leastTime"></param>
    /// <param name="offset">跟随目标的坐标偏移值</param>
    public void Init(Transform followTarget, float leastTime, Vector3 offset, string timeRateType)
    {
        if (followTarget == null)
        {
            // Returns without enabling when the target is null, leaving the entity hidden with no
            // update.
            return;
        }
        else
        {
            _followTransform = followTarget;
        }
        m_LeftTime = leastTime;
        m_TotalTime = leastTime;
        _offSet = offset;
        m_isTimeStop = false;
        m_timeRateType = timeRateType;
        useIn3D = true;
        transform.localScale = Vector3.one;
        SetPos();
        SetEnable();
        OnInit();
    }

    /// <summary>
    /// 刷新跟随物体，不重制计算数据
    /// </summary>
    /// <param name="followTarget"></param>
    protected void UpdateFollowTarget(Transform followTarget)
    {
        if (followTarget == null)
        {
            // Losing the target hides the entity; in 3D mode this happens from SetPos as soon as
            // the followed Transform is null or destroyed.
            HideSelf();
            return;
        }
        _followTransform = followTarget;
        this.transform.position = _followTransform.position + _offSet;
    }

    /// <summary>
    /// 重置跟随点位置
    /// </summary>
    /// <param name="followTarget"></param>
    public void ResetPos(Transform followTarget, Vector3 followPos = default(Vector3))
    {
        if (followTarget == null)
        {
            _followTransform = null;
            _followPos = followPos;
        }
        else
        {
            _followTransform = followTarget;
            _followPos = Vector3.zero;
        }
        SetPos();
    }

    /// <summary>
    /// 隐藏触发回调
    /// </summary>
    /// <param name="act"></param>
    public void SetHideCallBack(Action act)
    {
        // SetDisable clears the callback, so it must be set again after each reuse.
        hideAction = act;
    }

    /// <summary>
    /// 使能气泡
    /// </summary>
    public void SetEnable()
    {
        _isEnable = true;
        gameObject.SetActive(true);
        if (m_timer == null)
        {
            m_timer = GameEntity.TimerCtrl.AddLateUpdate(AUTOFOLLOW_KEY + id, Update);
        }
    }

    /// <summary>
    /// 失能气泡
    /// </summary>
    public void SetDisable()
    {
        _isEnable = false;
        _followTransform = null;
        // Clearing the target and callback means a pooled entity holds no reference to its
        // previous user.
        _followPos = Vector3.zero;
        hideAction = null;
        gameObject.SetActive(false);
        if (m_timer != null)
        {
            GameEntity.TimerCtrl.RemoveTimer(m_timer);
            m_timer = null;
        }
    }

    public virtual void Hide()
    {
        HideSelf();
    }
    #endregion

    private void HideSelf()
    {
        // This guard keeps a disabled entity from being put into the pool twice.
        if (!_isEnable)
            return;
        // A throwing callback is logged, so the entity still returns to the pool.
        try
        {
            if (hideAction != null)
                hideAction();
        }
        catch(System.Exception e)
        {
            Debug.LogError(e);
        }

        GameEntity.AutoFollowCtrl.RemoveAutoFollowEntity(this);
        
    }

    protected void Update()
    {
        if (!_isEnable)
        {
            return;
        }
        // 子类在派生的时候，可能是计时回收也可能是计次回收
        if (m_isTimeStop)
        {
            //无处理
        }
        else
        {
            // 如果计时回收，时间到了就回收
            if (m_LeftTime > 0)
            {
                // Counts down with the delta time for m_timeRateType, floored at 0. The entity
                // hides on the update after the count reaches 0, so a lifetime of 0 hides on the
                // first update without running OnUpdate.
                m_LeftTime = Mathf.Max(0, m_LeftTime - GameEntity.TimeRateCtrl.DeltaTime(m_timeRateType));
            }
            else
            {
                HideSelf();
                return;
            }
        }

        OnUpdate();
        SetPos();
        SetScale();
    }

    /// <summary>
    /// 改变剩余时间
    /// </summary>
    /// <param name="time"></param>
    public void ResetTotalTime(float time)
    {
        // Keeps the remaining fraction: 1 s left of 4 with a new time of 8 gives 2 s left. A total
        // of 0 leaves 0, so the entity hides on its next update unless time is stopped.
        m_LeftTime = m_TotalTime == 0 ? 0 : m_LeftTime / m_TotalTime * time;
        m_TotalTime = time;
    }

    protected virtual void SetPos()
    {
        if (useIn3D)
        {
            // 3D mode places the object in world space through UpdateFollowTarget and skips the
            // view test.
            UpdateFollowTarget(_followTransform);
            return;
        }

        // 最后要放到这个位置上
        Vector3 post = (_followTransform != null ? _followTransform.position : _followPos) + _offSet;

        // 相机中心圆 xz平面上的点为(0,0) 下面坐标和半径都是根据这个计算出来的
        var camera = GameEntity.Battle.GetBattleCamera();
        // Viewport coordinates run from 0 to 1 across the screen; the bounds from
        // CalculateScreenRange reach past that, so the element counts as visible until it is fully
        // off-screen.
        Vector3 vp = camera.WorldToViewportPoint(post);

        // 确定是否进入视野
        if (vp.x > xSize.x && vp.x < xSize.y && vp.y > ySize.x && vp.y < ySize.y)
        {
            if (!m_isInSence)
            {
                m_isInSence = true;
                OnInScreenView();
            }
        }
        else
        {
            if (m_isInSence)
            {
                m_isInSence = false;
                OnOutScreenView();
            }
            // Off-screen, the anchored position is left unchanged.
            return;
        }

        // 计算到目标位置的屏幕局部位置
        var viewportPos = camera.WorldToScreenPoint(post);
        // The screen point is mapped into the UI canvas with the UI camera; if the mapping fails,
        // the previous position stays.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(GameEntity.UICtrl.UICanvasRectTransform,
            viewportPos, GameEntity.UICtrl.UICamera, out Vector2 pos))
        {
            rectTransform.anchoredPosition3D = new Vector3(pos.x, pos.y, 0);
        }
    }

    /// <summary>
    /// 根据相机xz缩放大小
    /// </summary>
    protected virtual void SetScale()
    {
        // Off-screen elements keep the zero scale set by OnOutScreenView.
        if (!m_isInSence)
            return;

        float scale = GameEntity.CameraCtrl.GetSize();
        // Scale varies inversely with camera size: size 5 gives 2 and size 20 gives 0.5.
        transform.localScale = Vector3.one * 10 / scale;
    }

    /// <summary>
    /// 根据屏幕宽高计算出屏幕坐标系的最大范围
    /// 0表示边缘坐标，1表示屏幕中心坐标
    /// ((x +-) * 矩形宽度 / 屏幕宽度)
    /// </summary>
    private void CalculateScreenRange()
    {

        // For example, pivot 0.5, width 200 and a 1000-pixel-wide screen give x bounds of -0.1 to
        // 1.1, so the pivot may pass either edge by half the rect width.
        xSize.x = (AnchorPos.x - 1) * RectSize.x / Screen.width;
        xSize.y = 1 + AnchorPos.x * RectSize.x / Screen.width;

        ySize.x = (AnchorPos.y - 1) * RectSize.y / Screen.height;
        ySize.y = 1 + AnchorPos.y * RectSize.y / Screen.height;
    }

    /// <summary>
    /// 设置矩形大小
    /// </summary>
    /// <param name="size"></param>
    public void SetRectSize(Vector2 size)
    {
        // Replaces the size that CalculateScreenRange reads; that method runs from Awake.
        RectSize = size;
    }
    
    /// <summary>
    /// 设置矩形原点
    /// </summary>
    /// <param name="anchor"></param>
    public void SetAnchorPos(Vector2 anchor)
    {
        // Replaces the pivot that CalculateScreenRange reads in Awake.
        AnchorPos = anchor;
    }
}
