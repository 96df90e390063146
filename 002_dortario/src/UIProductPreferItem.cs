/*
 * Represents one selectable device in a production-preference list. InitView stores the list index
 * and the click callback. It then shows the device icon, dimmed when the device has no level in
 * the current terrain, marks the item if it is the device chosen for a running preference, and
 * shows a task or top-profit hint icon. A click passes the index back through the callback, but
 * only when no preference is running or cooling down and the device level is above zero.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIProductPreferItem : UIElement
{
    // ====================== UI组件引用，统一用[UIViewBinding]标记 ======================
    [UIViewBinding] private uiUIProductPreferItem ui;
    /// <summary>
    /// Public so the list can read which device this item shows. A null device in InitView leaves
    /// its earlier value.
    /// </summary>
    public int DeviceId;
    private int itemIndex;
    private System.Action<int> onClickCallback;

    #region 生命周期

    protected override async ETTask OnAwake()
    {
        this.ui.btn.AddListener(OnClickBtn);
    }

    protected override void OnDestroy()
    {
    }

    #endregion

    #region Data

    #endregion

    #region View

    public void InitView(int itemIndex, Device device, System.Action<int> onClickCallback)
    {
        this.itemIndex = itemIndex;
        this.onClickCallback = onClickCallback;

        // A null device still updates the index and the callback, but the icon, the markers and
        // DeviceId keep what they showed before.
        if (device == null)
        {
            return;
        }

        this.DeviceId = device.Id;
        this.ui.selectIcon.SetSpritePath(device.IconPath);
        var deviceLvl = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, this.DeviceId);
        var normalColor = Color.white;
        // Level 0 or below gives alpha 0.3, so unowned devices look faded. Level 1 or more is
        // fully opaque.
        normalColor.a = deviceLvl <= 0 ? 0.3f : 1f;
        this.ui.selectIcon.SetColor(normalColor);

        // The current-selection highlight starts off, and SetSelect turns it on from outside.
        this.ui.curSelectNode_Image.SetActive(false);

        this.CheckIsSelected();
        this.CheckShowTaskIcon();
    }

    private void CheckIsSelected()
    {
        if (GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum() == ProductPreferStateEnum.Start)
        {
            this.ui.isSelectedNode.SetActive(GameEntity.DataCtrl.ProductPrefer.GetProductPreferDeviceId() == this.DeviceId);
        }
        else
        {
            this.ui.isSelectedNode.SetActive(false);
        }
    }

    private void CheckShowTaskIcon()
    {
        this.ui.taskIcon.SetActive(false);
        // 先检查主线任务
        var curTaskId = GameEntity.MainTaskCtrl.GetCurrentTaskId();
        // With no current main task this returns before the top-profit check, so neither hint
        // shows.
        if (curTaskId <= 0)
        {
            return;
        }

        var taskCfg = MainTaskCfgHelper.GetTaskCfg(curTaskId);
        if (taskCfg != null)
        {
            // The main task wins: if it is a product_sell task whose first parameter is this
            // device, the task icon shows and the profit check is skipped.
            if (taskCfg.TaskType == TaskEnum.product_sell.ToString() && taskCfg.TaskParams[0] == DeviceId)
            {
                this.ui.taskIcon.SetActive(true);
                this.ui.taskIcon.SetSpritePath( "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Task.png");
                return;
            }
        }

        // 再检查收益最高的
        if (GameEntity.Device.GetProfitPerMinuteMaxDeviceId() == this.DeviceId)
        {
            this.ui.taskIcon.SetActive(true);
            this.ui.taskIcon.SetSpritePath( "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Profit.png");
        }
    }

    public void SetSelect(bool isSelect)
    {
        this.ui.curSelectNode_Image.SetActive(isSelect);
    }

    #endregion

    #region Event

    private void OnClickBtn()
    {
        var productPreferState = GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum();
        // Picking is blocked while a preference is running or cooling down.
        if (productPreferState == ProductPreferStateEnum.CD || productPreferState == ProductPreferStateEnum.Start)
        {
            return;
        }

        var deviceLvl = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, this.DeviceId);
        if (deviceLvl <= 0)
        {
            return;
        }
        // The index is sent, not the device, so the caller maps it back to its own list.
        this.onClickCallback?.Invoke(this.itemIndex);
    }

    #endregion
}
