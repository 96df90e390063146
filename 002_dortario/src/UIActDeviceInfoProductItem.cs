/*
 * Shows a device's product icon, its current renovation level, and a bar comparing how many of the
 * first required renovation item the backpack holds against the amount needed.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIActDeviceInfoProductItem : UIElement
{
    [UIViewBinding] uiUIActDeviceInfoProductItem ui;

    private int deviceID;

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {

    }

    public void InitView(int deviceID)
    {
        this.deviceID = deviceID;

        Data_Product config = DeviceCfgHelper.GetProductCfgByDeviceId(deviceID);
        ui.imgProduct.SetSpritePath(config.IconPath());

        int lv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceID);
        ui.txtRenovateLv.SetText($"Lv.{lv}");

        SetProgressBar(lv);
    }

    /// <summary>
    /// At max level it returns before touching the bar, so the bar and count keep their previous
    /// values. Example: holding 30 of 60 needed gives rate 0.5 and a bar 100 wide. With no required
    /// items the rate is 1, giving a full bar that reads 0/0.
    /// </summary>
    private void SetProgressBar(int lv)
    {
        var isMaxLv = DeviceRenovateCfgHelper.IsDeviceRenovateLvMax(deviceID);
        if (isMaxLv)
        {
            return;
        }

        var (propIds, propCounts) = DeviceRenovateCfgHelper.GetDeviceRenovateNeedProps(deviceID, lv);
        // Reads propIds[0] only when the list from config is non-empty.
        int pieceId = propIds.Length == 0 ? 0 : propIds[0];
        double p = propIds.Length == 0 ? 0 : GameEntity.BackpackCtrl.GetPropsCount(pieceId);
        float maxP = propIds.Length == 0 || propCounts.Length == 0 ? 0 : (float)propCounts[0];
        float rate = (propIds.Length == 0 || propCounts.Length == 0 ? 1 : (float)p / maxP);
        rate = Mathf.Clamp01(rate);
        ui.ProgressBar.rectTransform.sizeDelta = new Vector2(200 * rate, 30);
        ui.PieceNum.SetText($"{p}/{maxP}");
    }
}
