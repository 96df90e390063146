/*
 * Drives a device's floating bar: a countdown progress fill, a product icon, and a harvest button
 * that shows the harvest value. DOAround starts a countdown. Each UpdateProgress call advances it
 * by the frame time until it reports completion. Clicking harvest hides the button and raises an
 * event carrying the device id. The profit-updated event and SetHarvestText both refresh the
 * displayed value.
 */
using Dortario.Framework;
using ET;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DeviceBarItem : UIElement
{
    [UIViewBinding]
    private uiDeviceBarItem ui;

    private float m_Timer;
    private int m_DeviceId;
    private float m_Duration = 1f;
    /// <summary>
    /// A negative value means the device's own Profit is shown; SetHarvestText stores an override,
    /// and passing a negative value there switches back to Profit.
    /// </summary>
    private double m_harvestValue = -1;

    protected override async ETTask OnAwake()
    {
        ui.Harvest_Button.onClick.AddListener(OnClickHarvest);
    }

    public void OnShow(int deviceId)
    {
        m_DeviceId = deviceId;
        SetProgress(0);
        ActiveButton(false);
        Data_Product cfg = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId);
        ui.Icon.SetSpritePath(cfg.IconPath());
    }

    protected override void OnDestroy()
    {
        ui.Harvest_Button.onClick.RemoveAllListeners();
    }

    private void OnClickHarvest()
    {
        // Hiding the button first stops repeated clicks from raising the event again until
        // ActiveButton(true) is called.
        ActiveButton(false);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnClickHarvest", m_DeviceId));
    }

    public void DOAround(float duration)
    {
        ui.Progress.fillAmount = 0;
        m_Duration = duration;
        m_Timer = duration;
    }

    /// <summary>
    /// The fill is the elapsed share of the duration. With duration 2 and 0.5 s elapsed, the timer
    /// is 1.5 and the fill is 0.25. Returns true once the timer reaches zero or goes below it.
    /// </summary>
    public bool UpdateProgress()
    {
        m_Timer -= Time.deltaTime;
        SetProgress(1f - m_Timer / m_Duration);
        return m_Timer <= 0;
    }

    public void ActiveButton(bool isActive)
    {
        ui.Harvest_Button.interactable = isActive;
        ui.Harvest_Button.SetActive(isActive);
        if (isActive) {
            UpdateProfitDisplay();
        }
    }

    public void SetProgressColor(Color color)
    {
        ui.Progress.color = color;
    }

    public void SetProgressEmpty()
    {
        ui.Progress.fillAmount = 0;
    }

    [EventBinding("Event_OnDeviceProfitUpdated")]
    private void OnDeviceLvlUpgrade(BaseEventArgs baseEventArgs)
    {
        UpdateProfitDisplay();
    }

    private void UpdateProfitDisplay()
    {
        if (!GameEntity.Terrain.IsActivityTerrain)
            return;

        if (!GameEntity.Device.TryGetDeviceById(m_DeviceId, out var device))
            return;

        double harvestValue = m_harvestValue < 0 ? device.Profit : m_harvestValue;
        ui.Harvest_Value_MyText?.SetCurrencyCountText(harvestValue);

        //强制更新按钮宽度
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Harvest_Button?.transform as RectTransform);
    }

    private void SetProgress(float value)
    {
        // Exactly zero hides the bar's parent instead of drawing an empty fill; any other value
        // reactivates the parent.
        if (value == 0)
        {
            ui.Progress.transform.parent.gameObject.SetActive(false);
            return;
        }

        if (!ui.Progress.transform.parent.gameObject.activeInHierarchy)
        {
            ui.Progress.transform.parent.gameObject.SetActive(true);
        }

        ui.Progress.fillAmount = value;
    }

    public void SetHarvestText(double value) {
        m_harvestValue = value;
        UpdateProfitDisplay();
    }

    public void SetScale(float value) {
        ui.tranContent.localScale = Vector3.one * value;
    }
}
