/*
 * Drives a device's progress bar on a scene-following entity. OnShow binds the device module,
 * resets state and subscribes to the automation event. DOAround starts a round, and OnUpdate then
 * advances the bar each frame until the bar reports the round complete. An async waiter then
 * decides whether the action button shows, and the automation event hides that button for the
 * matching device.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;

public class DeviceBarItem_AutoFollow : SceneAutoFollowEntityBase
{
    public bool IsCompleted { get; private set; }
    /// <summary>
    /// True from DOAround until the round ends; OnUpdate does nothing while it is false.
    /// </summary>
    private bool m_CanStart = false;

    private AutonomyModule m_AutonomyModule;
    private DeviceBarItem m_DeviceBarItem;
    private TowerDefenceModule m_TowerDefenceModule;

    protected override void OnAwake()
    {
        base.OnAwake();
        m_DeviceBarItem = new DeviceBarItem();
        m_DeviceBarItem.Awake(this.gameObject);
    }

    public void OnShow(AutonomyModule autonomyModule)
    {
        m_CanStart = false;
        IsCompleted = false;
        m_AutonomyModule = autonomyModule;
        // Null for devices that are not towers, which selects the harvest branch in OnUpdate and
        // in isShowButton.
        m_TowerDefenceModule = autonomyModule as TowerDefenceModule;
        m_DeviceBarItem.OnShow(autonomyModule.DeviceId);

        GameEntity.EventCtrl.AddListener("Manager_ActiveAutomatic", OnActiveAutomatic);
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (m_CanStart is false || IsCompleted)
        {
            return;
        }

        if (m_TowerDefenceModule != null)
        {
            // Progress pauses while a tower can fire or, for other devices, while a harvest is
            // ready.
            if (m_TowerDefenceModule.CanFire)
            {
                return;
            }
        }
        else if (m_AutonomyModule.CanHarvest)
        {
            return;
        }

        // UpdateProgress returns true once the bar reaches the end of the round.
        var result = m_DeviceBarItem.UpdateProgress();
        if (result)
        {
            IsCompleted = true;
        }
    }

    protected override void OnDestroy()
    {
        GameEntity.EventCtrl.RemoveListener("Manager_ActiveAutomatic", OnActiveAutomatic);
        m_DeviceBarItem.Destroy();
        base.OnDestroy();
    }

    public void DOAround(float duration)
    {
        m_CanStart = true;
        IsCompleted = false;
        m_DeviceBarItem.DOAround(duration);
        WaitCompletedAsync().Coroutine();
    }

    private async ETTask WaitCompletedAsync()
    {
        // Resumes after OnUpdate sets IsCompleted, then sets the button's visibility and stops
        // further updates.
        await new WaitUntil(() => IsCompleted);
        m_DeviceBarItem.ActiveButton(isShowButton());
        m_CanStart = false;
    }

    private bool isShowButton()
    {
        if (m_TowerDefenceModule != null)
        {
            // A tower shows the button when it has no bullets, and other devices show it when
            // automation is not active.
            return !m_TowerDefenceModule.HaveBullet;
        }

        return !m_AutonomyModule.IsActiveAutomatic;
    }

    public void ActiveButton(bool active)
    {
        m_DeviceBarItem.ActiveButton(active);
    }

    private void OnActiveAutomatic(BaseEventArgs eventArgs)
    {
        EventArgsOne<int> args = eventArgs as EventArgsOne<int>;
        if (args == null)
        {
            return;
        }

        // The event carries a manager config id, which is mapped to a device id so that only the
        // bar for that device reacts.
        var deviceId = ManagerCfgHelper.GetDeviceId(args.param1);
        if (deviceId != m_AutonomyModule.DeviceId)
        {
            return;
        }

        m_DeviceBarItem.ActiveButton(false);
    }

    public void SetProgressColor(Color color)
    {
        m_DeviceBarItem.SetProgressColor(color);
    }

    public void SetProgressEmpty()
    {
        m_DeviceBarItem.SetProgressEmpty();
    }

    public void SetHarvestText(double value)
    {
        m_DeviceBarItem.SetHarvestText(value);
    }

    public void SetScale(float value)
    {
        m_DeviceBarItem.SetScale(value);
    }
}
