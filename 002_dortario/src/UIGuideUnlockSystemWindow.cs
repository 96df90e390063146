/*
 * Shows a popup announcing a newly unlocked system with its icon, name and description. When the
 * player taps the mask, it flies the icon to the matching on-screen element and then closes. The
 * task-group InitView fills the view from a task-phase config; the other two InitView overloads
 * take explicit sprite and text ids, and one of them also records a system id. Taps are blocked
 * from OnBeforeShow until the GuideSystemShowTime delay scheduled by InitView fires. OnClickMask
 * picks its route from the recorded system id first, then the config's bound system, or otherwise
 * only checks the guide and closes.
 */
using DG.Tweening;
using Dortario.Framework;
using Dortario.PB;
using ET;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIGuideUnlockSystemWindow)]
public class UIGuideUnlockSystemWindow : UIWindow
{
    [UIViewBinding]
    private uiUIGuideUnlockSystemWindow ui;

    /// <summary>
    /// The icon's starting anchored position. Each InitView restores it because the fly animation
    /// moves and shrinks the icon.
    /// </summary>
    private Vector2 defaultPos;
    /// <summary>
    /// Only the task-group overload assigns this. OnClickMask and PlayIconFly read it.
    /// </summary>
    private Data_Guide_Task_Phase cfg;
    /// <summary>
    /// The task-group overload sets this to None, and the four-argument overload sets the passed
    /// id. When it is not None it takes priority over cfg in OnClickMask.
    /// </summary>
    private SystemIDEnum currentSystemIdEnum;

    /// <summary>
    /// One sequence is created on first use and reused by every later PlayTargetAnim call.
    /// </summary>
    private Sequence sequence;
    
    protected override async ETTask OnAwake()
    {
        // This is captured once, before any flight has moved the icon.
        defaultPos = ui.systemIcon.rectTransform.anchoredPosition;
        ui.maskBtn.AddListener(OnClickMask);
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Keeps the popup from being dismissed before it has been visible for the configured show
        // time.
        ui.maskBtn.image.raycastTarget = false;
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// 解锁系统
    /// </summary>
    /// <param name="taskGroupId"></param>
    public void InitView(int taskGroupId)
    {
        // Cleared so that an id left by an earlier four-argument call cannot redirect the next
        // mask tap.
        currentSystemIdEnum = SystemIDEnum.None;
        cfg = GuideCfgHelper.GetTaskPhaseCfg(taskGroupId);

        //如果没有这个任务阶段，直接关闭界面
        if (cfg == null)
        {
            ToCloseWindow();
            return;
        }
        
        // Undoes the move and half-scale left by a previous flight in this window.
        ui.systemIcon.rectTransform.anchoredPosition = defaultPos;
        ui.systemIcon.transform.localScale = Vector3.one;
        ui.hideNode.SetActive(true);

        UpdateSystemInfo();
        
        GameEntity.TimerCtrl.Delay(NormalCfgHelper.Data.GuideSystemShowTime,
            () => { ui.maskBtn.image.raycastTarget = true; });
    }

    /// <summary>
    /// 查看功能简介
    /// </summary>
    /// <param name="spritePath"></param>
    /// <param name="name"></param>
    /// <param name="desc"></param>
    public void InitView(string spritePath,string name,string desc)
    {
        ui.systemIcon.rectTransform.anchoredPosition = defaultPos;
        ui.systemIcon.transform.localScale = Vector3.one;
        ui.hideNode.SetActive(true);

        ui.systemIcon.SetSpritePath(spritePath);
        ui.systemName.SetTextID(name);
        ui.systemDesc.SetTextID(desc);
        
        GameEntity.TimerCtrl.Delay(NormalCfgHelper.Data.GuideSystemShowTime,
            () => { ui.maskBtn.image.raycastTarget = true; },false);
    }

    public void InitView(SystemIDEnum systemIDEnum,string spritePath,string name,string desc)
    {
        // Recorded before delegating, so OnClickMask flies the icon to this system's element
        // instead of using cfg.
        currentSystemIdEnum = systemIDEnum;

        InitView(spritePath, name, desc);
    }
    
    private void UpdateSystemInfo()
    {
        ui.systemIcon.SetSpritePath(cfg.UnlockFeatureIconPath);
        ui.systemName.SetTextID(cfg.UnlockFeatureName);
        ui.systemDesc.SetTextID(cfg.UnlockFeatureDesc);
    }

    private void PlayIconFly()
    {
        var element = GameEntity.SystemCtrl.GetElementBySystemId(cfg.BindedSystem);

        // The order element is switched on with its components disabled for the flight, and is
        // re-enabled once the icon lands.
        if (cfg.BindedSystem == SystemIDEnum.ProductOrder)
        {
            element.gameObject.SetActive(true);
            (element as UIMainOrderItem).SetComponentEnable(false);
        }
        
        // Hiding this node leaves only the icon visible while it flies.
        ui.hideNode.SetActive(false);
        
        // After 0.05 seconds the icon drops to half scale and moves to the element's world
        // position over 1 second.
        GameEntity.TimerCtrl.Delay(0.05f, () =>
        {
            ui.systemIcon.transform.localScale = Vector3.one * 0.5f;

            ui.systemIcon.transform.DOMove(element.transform.position, 1)
                .OnComplete(() =>
                {
                    //检查引导功能解锁
                    GameEntity.GuideCtrl.CheckGuide(GuideCheckType.StoryObjClicked);
                    
                    // The system is unlocked only when the icon arrives. The target then pulses
                    // and the window closes.
                    GameEntity.SystemCtrl.TryUnlockSystemByID(cfg.BindedSystem);
                    
                    PlayTargetAnim(element.transform);
                    
                    if (cfg.BindedSystem == SystemIDEnum.ProductOrder)
                    {
                        (element as UIMainOrderItem).SetComponentEnable(true);
                    }
                    
                    ToCloseWindow();
                });
        });
    }

    private void PlayTargetAnim(Transform target)
    {
        if (sequence == null)
        {
            sequence = DOTween.Sequence();
        }

        // Scales the target to 1.25x in 0.15 seconds and back to 1x in 0.1 seconds. The sequence
        // is restarted only when it is not already playing.
        sequence.Append(target.DOScale(Vector2.one * 1.25f, 0.15f));
        sequence.Append(target.DOScale(Vector2.one, 0.1f));

        if (sequence.IsPlaying() == false)
        {
            sequence.Restart();
        }
    }

    private void OnClickMask()
    {
        if (currentSystemIdEnum != SystemIDEnum.None)
        {
            var element = GameEntity.SystemCtrl.GetElementBySystemId(currentSystemIdEnum);
            // The cast gives null for other element types. The null-conditional calls then skip
            // the lock handling, but the flight still runs.
            var supervisorElement = element as UIMainSupervisorItem;
            supervisorElement?.SetUILock();
            
            ui.hideNode.SetActive(false);
        
            GameEntity.TimerCtrl.Delay(0.05f, () =>
            {
                ui.systemIcon.transform.localScale = Vector3.one * 0.5f;

                ui.systemIcon.transform.DOMove(element.transform.position, 1)
                    .OnComplete(() =>
                    {
                        // Only the Supervisor system gets its lock display refreshed after the
                        // icon lands.
                        if (currentSystemIdEnum == SystemIDEnum.Supervisor)
                        {
                            supervisorElement?.UpdateUILock();
                        }
                        
                        ToCloseWindow();
                    });
            });
        }
        else if (cfg != null && cfg.BindedSystem != SystemIDEnum.None)
        {
            // Used when no system id was recorded but the config names a bound system.
            PlayIconFly();
        }
        else
        {
            //检查引导功能解锁
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.StoryObjClicked);
            // With no system to fly to, the popup only reports the click to the guide and closes.
            ToCloseWindow();
        }

    }
}
