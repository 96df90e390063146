/*
 * A window where the player picks one device to prefer, starts or ends that preference, and
 * watches its remaining time or cooldown. InitView starts InitViewAsync without awaiting it; that
 * method reads the current state, builds or reuses one list item per device, then draws one of
 * three layouts: NotStart, Start or CD. The selection fields are shared by OnClickItem,
 * UpdateSelectIconByNotStart and OnClickBtnStart, and OnBeforeHide resets them. A countdown event
 * refreshes only the timer text, while a state-change event redraws the whole view.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding(180)]
public class UIProductPreferWindow : UIWindow
{
    #region 组件

    [UIViewBinding] private uiUIProductPreferWindow ui;
    /// <summary>
    /// Outline on the start button's text, recoloured for each state; every use checks for null
    /// because GetComponent returns null when the component is absent.
    /// </summary>
    private Text2DOutline outline;

    #endregion

    #region 变量

    /// <summary>
    /// Device picked while in NotStart; any value of 0 or less counts as no selection, both for the
    /// icon and for the start button.
    /// </summary>
    private int curSelectDevieId;
    /// <summary>
    /// Index into itemList of the highlighted item. OnClickItem clears this item's highlight before
    /// moving, so it must stay a valid index whenever that method runs.
    /// </summary>
    private int curSelectIndex;
    /// <summary>
    /// Item pool that grows to the device count and never shrinks; extra items are hidden instead
    /// of destroyed.
    /// </summary>
    private List<UIProductPreferItem> itemList = new List<UIProductPreferItem>();

    #endregion

    #region 原始方法

    protected override async ETTask OnAwake()
    {
        outline = ui.btnStartTxt.GetComponent<Text2DOutline>();
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnStart.AddListener(OnClickBtnStart);
    }

    protected override void OnDestroy()
    {
        itemList.ForEach(x => x.Destroy());
        itemList.Clear();
        // The list is null after destroy, so InitItems and OnClickItem must not run on this window
        // again.
        itemList = null;
        outline = null;
    }

    protected override async ETTask OnBeforeHide()
    {
        // On the next open, index 0 is the item whose highlight OnClickItem clears first, and no
        // device counts as selected.
        curSelectDevieId = 0;
        curSelectIndex = 0;
    }

    #endregion

    #region 初始化界面

    public void InitView()
    {
        // Coroutine() runs the async method without awaiting it, so this call returns before the
        // items exist.
        InitViewAsync().Coroutine();
    }

    private async ETTask InitViewAsync()
    {
        // State is read once, before the await; the switch below draws the layout for this value.
        ProductPreferStateEnum state = GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum();
        await InitItems();
        switch (state)
        {
            case ProductPreferStateEnum.NotStart:
                InitViewByNotStart();
                // Items must exist before this call, since it indexes itemList; with no devices
                // itemList may be empty, so the first item is selected only when one exists.
                if (itemList.Count > 0)
                {
                    OnClickItem(0);
                }
                break;
            case ProductPreferStateEnum.Start:
                InitViewByStart();
                break;
            case ProductPreferStateEnum.CD:
                InitViewByCD();
                break;
        }
    }

    private void InitViewByNotStart()
    {
        // At this point the icon reflects the old selection, or the unselected node when the id is
        // 0; OnClickItem(0) below redraws it.
        UpdateSelectIconByNotStart();
        ui.selectTimeSlider.SetActive(false);
        ui.cdTxt.SetActive(false);
        ui.curSelectContinueTxt.SetTextID("Preference_3",
            TimeFormatUtils.ToString(NormalCfgHelper.Data.ProductPreferDurationTime, TimeUnit.Minute, Language.Default));
        ui.curSelectContinueTxt.SetActive(true);
        // Each state sets its own button sprite, outline colour and text key; NotStart uses Btn3
        // and Preference_8.
        ui.btnStart.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn3.png", false);
        if (outline != null)
        {
            outline.OutlineColor = ColorUtils.HexToColor("1B5689", 1f);
        }
        ui.btnStartTxt.SetTextID("Preference_8");
    }

    private void UpdateSelectIconByNotStart()
    {
        bool isSelected = curSelectDevieId > 0;
        ui.unSelectNode.SetActive(!isSelected);
        ui.selectBg.SetActive(isSelected);
        if (isSelected)
        {
            Device device = GameEntity.Device.GetDeviceById(curSelectDevieId);
            if (device != null)
            {
                ui.selectIcon.SetSpritePath(device.IconPath, false);
            }
        }

        // A tip for the current task wins over the max-profit tip. Example: the task is
        // product_sell with TaskParams[0] equal to the selected id, so Preference_7 shows and the
        // method returns before the profit check.
        Data_Task taskCfg = MainTaskCfgHelper.GetTaskCfg(GameEntity.MainTaskCtrl.GetCurrentTaskId(), -1);
        bool showTip = false;
        if (taskCfg != null)
        {
            if (taskCfg.TaskType == TaskEnum.product_sell.ToString() && taskCfg.TaskParams[0] == curSelectDevieId)
            {
                showTip = true;
            }
        }
        ui.curMaxIncomeTxt.SetActive(showTip);
        if (showTip)
        {
            ui.curMaxIncomeTxt.SetTextID("Preference_7");
            return;
        }

        // Reached only when no task tip applies; Preference_6 shows only when the selected device
        // is the one with the highest profit per minute.
        showTip = GameEntity.Device.GetProfitPerMinuteMaxDeviceId() == curSelectDevieId;
        ui.curMaxIncomeTxt.SetActive(showTip);
        if (showTip)
        {
            ui.curMaxIncomeTxt.SetTextID("Preference_6");
        }
    }

    private void InitViewByStart()
    {
        ui.unSelectNode.SetActive(false);
        ui.selectBg.SetActive(true);
        // The icon comes from the stored preference's device id, not from curSelectDevieId.
        Device device = GameEntity.Device.GetDeviceById(GameEntity.DataCtrl.ProductPrefer.GetProductPreferDeviceId());
        ui.selectIcon.SetSpritePath(device.IconPath, false);
        ui.cdTxt.SetActive(false);
        ui.curSelectContinueTxt.SetActive(false);
        ui.curMaxIncomeTxt.SetActive(false);
        ui.selectTimeSlider.SetActive(true);
        // Fills the timer text and slider at once instead of waiting for the next countdown event.
        UpdatePreferTimeCountdown();
        ui.btnStart.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn4.png", false);
        if (outline != null)
        {
            outline.OutlineColor = ColorUtils.HexToColor("7B2424", 1f);
        }
        ui.btnStartTxt.SetTextID("Preference_9");
    }

    private void InitViewByCD()
    {
        ui.unSelectNode.SetActive(true);
        ui.selectBg.SetActive(false);
        ui.curSelectContinueTxt.SetActive(false);
        ui.curMaxIncomeTxt.SetActive(false);
        ui.selectTimeSlider.SetActive(false);
        ui.cdTxt.SetActive(true);
        UpdatePreferTimeCountdown();
        ui.btnStart.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png", false);
        if (outline != null)
        {
            outline.OutlineColor = ColorUtils.HexToColor("494949", 1f);
        }
        ui.btnStartTxt.SetTextID("Preference_10");
    }

    private void UpdatePreferTimeCountdown()
    {
        ProductPreferStateEnum state = GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum();
        if (state == ProductPreferStateEnum.Start)
        {
            double leftSeconds = (GameEntity.DataCtrl.ProductPrefer.GetPreferDurationTime() - GameEntity.DateTime.Now).TotalSeconds;
            ui.selectTimeTxt.SetTextID("Preference_4", TimeFormatUtils.ToString(leftSeconds, TimeUnit.Second, Language.Default));
            // Fraction of the configured duration still left, where the duration is in minutes.
            // Example: 30 minutes and 900 s left gives 900/1800 = 0.5, so the slider drains from 1
            // toward 0.
            float progress = (float)(leftSeconds / (NormalCfgHelper.Data.ProductPreferDurationTime * 60));
            ui.selectTimeSlider.SetValue(progress);
            return;
        }

        if (state == ProductPreferStateEnum.CD)
        {
            double cdSeconds = (GameEntity.DataCtrl.ProductPrefer.GetCDEndTime() - GameEntity.DateTime.Now).TotalSeconds;
            ui.cdTxt.SetTextID("Preference_5", TimeFormatUtils.ToString(cdSeconds, TimeUnit.Second, Language.Default));
        }
    }

    private async ETTask InitItems()
    {
        IReadOnlyList<Device> devices = GameEntity.Device.Devices;
        if (devices == null)
        {
            return;
        }

        int count = devices.Count;
        // Example: 3 pooled items and 5 devices creates 2 more; 5 items and 3 devices creates
        // none, and items 3 and 4 are hidden by the loop below.
        if (count > itemList.Count)
        {
            int needCount = count - itemList.Count;
            await CreateItems(needCount);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            UIProductPreferItem item = itemList[i];
            if (i < count)
            {
                item.SetActivatedState(true);
                // Each item gets its index and OnClickItem, so a click reports the list index that
                // OnClickItem uses.
                item.InitView(i, devices[i], OnClickItem);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    private async ETTask CreateItems(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            // Items are created one at a time and appended in order, so list index i matches
            // device i.
            UIProductPreferItem item = await GameEntity.UICtrl.CreateElement<UIProductPreferItem>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/ProductPrefer/UIProductPreferItem.prefab", null);
            itemList.Add(item);
        }
    }

    #endregion

    #region UI事件

    private void OnClickItem(int itemIndex)
    {
        // Clears the old highlight before moving the index.
        UIProductPreferItem item = itemList[curSelectIndex];
        item.SetSelect(false);
        curSelectIndex = itemIndex;
        item = itemList[curSelectIndex];
        item.SetSelect(true);
        // The selected id is read from the item, not looked up from the device list.
        curSelectDevieId = item.DeviceId;
        UpdateSelectIconByNotStart();
    }

    private void OnClickBtnStart()
    {
        switch (GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum())
        {
            case ProductPreferStateEnum.NotStart:
                if (curSelectDevieId <= 0)
                {
                    // A hard-coded tip is shown and nothing starts.
                    GameEntity.TipCtrl.Tip("未选择产品！", 600f, 700f, 1f, true, null);
                    return;
                }
                GameEntity.ProductPrefer.StartProductPrefer(curSelectDevieId);
                InitView();
                return;
            // In Start the button ends the preference; in CD it has no case and does nothing.
            case ProductPreferStateEnum.Start:
                GameEntity.ProductPrefer.EndProductPrefer();
                InitView();
                return;
        }
    }

    #endregion

    #region 事件方法

    [EventBinding("Event_ProductPrefer_CountDown")]
    private void OnCountDown(BaseEventArgs args)
    {
        // Redraws only the timer text and slider, not the layout.
        UpdatePreferTimeCountdown();
    }

    [EventBinding("Event_ProductPrefer_StateChange")]
    private void OnStateChange(BaseEventArgs args)
    {
        // A full redraw, including the item list and the layout for the new state.
        InitView();
    }

    #endregion
}
