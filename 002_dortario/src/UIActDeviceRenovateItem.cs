/*
 * Renovation cost button for a device. At max level it shows only the max layout. Otherwise it
 * shows the two items a renovation costs, colours each count red when the backpack falls short,
 * and shows a red dot when the config helper reports that renovation is possible. Tapping opens
 * the renovation confirm window.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIActDeviceRenovateItem : UIElement
{
    [UIViewBinding] uiUIActDeviceRenovateItem ui;

    private int deviceID;

    /// <summary>
    /// Text and outline colours for the enough and not-enough states.
    /// </summary>
    private readonly Color COLOR_ENOUGH = ColorUtils.HexToColor("FFFFFF");
    private readonly Color COLOR_NOT_ENOUGH = ColorUtils.HexToColor("D73E3E");

    private readonly Color COLOR_OUTLINE_ENOUGH = ColorUtils.HexToColor("275E1A");
    private readonly Color COLOR_OUTLINE_NOT_ENOUGH = ColorUtils.HexToColor("661D1B");

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClickRenovate);
    }

    protected override void OnDestroy()
    {

    }

    public void InitLockView()
    {
        ui.UnlockNode.SetActive(false);
        ui.LockNode.SetActive(true);
    }

    public void InitView(int deviceID)
    {
        this.deviceID = deviceID;

        bool isMaxLv = DeviceRenovateCfgHelper.IsDeviceRenovateLvMax(deviceID);
        ui.LockNode.SetActive(false);
        ui.UnlockNode.SetActive(!isMaxLv);
        ui.MaxNode.SetActive(isMaxLv);

        if (!isMaxLv)
        {
            UpdateUpgradeCost();
            UpdateRedDot();
        }
    }

    private void UpdateUpgradeCost()
    {
        // Expects at least two entries in both arrays from config: index 0 is the piece item and
        // index 1 the upgrade item. Fewer entries throw IndexOutOfRangeException.
        var propInfo = DeviceRenovateCfgHelper.GetDeviceRenovateNeedProps(deviceID, GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceID));
        var (propIds, propCounts) = propInfo;
        ui.imgPieceProp.SetPropSprite(propIds[0]);
        double existPiece = GameEntity.BackpackCtrl.GetPropsCount(propIds[0]);
        double needPiece = propCounts[0];
        bool pieceMeetsNeeds = existPiece >= needPiece;
        string pieceColorCode = pieceMeetsNeeds ? "FFFFFF" : "D73E3E";
        // Piece text shows held/needed with only the held part coloured; for example, holding 40
        // of 50 needed shows the 40 in red.
        ui.txtPieceNeedCount.SetText($"<color=#{pieceColorCode}>{UnitUtils.ConvertCurrencyFormat(existPiece)}</color>/{UnitUtils.ConvertCurrencyFormatDynamic(needPiece)}");

        ui.imgUpgradeProp.SetPropSprite(propIds[1]);
        var existProp = GameEntity.BackpackCtrl.GetPropsCount(propIds[1]);
        var needProp = propCounts[1];
        bool propMeetsNeeds = existProp >= needProp;
        string propColorCode = propMeetsNeeds ? "FFFFFF" : "D73E3E";
        // Upgrade item text shows only the needed amount, with text and outline coloured by
        // whether enough is held.
        ui.txtUpgradePropNeedCount.SetText($"<color=#{propColorCode}>{UnitUtils.ConvertCurrencyFormatDynamic(needProp)}</color>");
        ui.txtUpgradePropNeedCount.GetComponent<Text2DOutline>().OutlineColor = propMeetsNeeds ? COLOR_OUTLINE_ENOUGH : COLOR_OUTLINE_NOT_ENOUGH;

        // The Renovate label and its outline turn red if either item falls short.
        bool costMeetsNeeds = pieceMeetsNeeds && propMeetsNeeds;
        ui.txtRenovate.SetColor(costMeetsNeeds ? COLOR_ENOUGH : COLOR_NOT_ENOUGH);
        ui.txtRenovate.GetComponent<Text2DOutline>().OutlineColor = costMeetsNeeds ? COLOR_OUTLINE_ENOUGH : COLOR_OUTLINE_NOT_ENOUGH;
    }

    private void UpdateRedDot()
    {
        ui.imgRedDot.SetActive(DeviceRenovateCfgHelper.IsDeviceCanRenovate(deviceID));
    }

    private void OnClickRenovate()
    {
        GameEntity.ActivityTerrain.RemoveHaveNewDevice(deviceID);
        GameEntity.UICtrl.OpenWindow<UIActRenovateConfirmWindow>((win) =>
        {
            win.InitView(deviceID);
        });
    }
}
