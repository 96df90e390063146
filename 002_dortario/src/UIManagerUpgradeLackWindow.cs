/*
 * Shows the shortfall when a manager cannot be upgraded from held resources. Assigning ManagerID
 * loads the manager config, max and current level, the piece and prop amounts needed for the next
 * level, and the held amounts, then redraws. RefreshUI lists only the costs still missing, the
 * level step, icons and the diamond price for the upgrade. The buy button hands off to
 * TryBuyAndUpgrade. Either bound event reassigns ManagerID to itself so every value is reloaded,
 * which means ManagerID must be set before the window draws anything.
 */
using ET;
using Dortario.Framework;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI窗体：UIManagerUpgradeLackWindow 经理升级不足
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIManagerUpgradeLackWindow)]
public class UIManagerUpgradeLackWindow : UIWindow
{
    [UIViewBinding]
    uiUIManagerUpgradeLackWindow ui;
    #region 属性

    private int managerID;
    public int ManagerID {
        get {
            return managerID;
        }
        set {
            managerID = value;
            // A missing config is only logged and the setter keeps going; a current level equal to
            // the max level is likewise only logged.
            cfg = ManagerCfgHelper.GetManagerCfg(value);
            maxLv = ManagerCfgHelper.GetManagerMaxLv(value);
            if (cfg == null)
            {
                Debug.LogError(string.Format("经理ID = {0} 的cfg为null", managerID));
            }
            curLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
            if (maxLv == curLv)
            {
                Debug.LogError(string.Format("尝试在MaxLv时打开经理 {0} 的", managerID));
            }
            // Costs are looked up for the next level, so a manager at Lv.3 is priced for Lv.4.
            pieceNeed = ManagerCfgHelper.GetUpgradePieceNum(ManagerID, curLv + 1);
            curPieceNum = GameEntity.DataCtrl.Manager.GetManagerPieceNum(managerID);
            propNeed = ManagerCfgHelper.GetUpgradePropNum(ManagerID, curLv + 1);
            // The held prop amount comes from the current activity's upgrade prop rather than from
            // this manager, and is a double, unlike the piece count.
            curPropNum = ActivityTerrainCfgHelper.GetCurUpgradePropCount();
            RefreshUI();
        }
    }
    #endregion
    #region 字段
    int curLv;
    int maxLv;
    int pieceNeed;
    int curPieceNum;
    int propNeed;
    double curPropNum;
    Data_Manager cfg;
    #endregion

    /// <summary>
    /// UI窗体初始化时添加按钮点击事件及变量初始赋值操作。
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.BtnNo.AddListener(this.ToCloseWindow);
        ui.closeBtn.AddListener(this.ToCloseWindow);
        ui.BtnBuy.AddListener(OnTryBuy);
    }

    protected override void OnDestroy()
    {

    }

    #region private方法

    void RefreshUI()
    {
       
        int itemId = ActivityTerrainCfgHelper.GetCurUpgradePropId();
        ImageExtention.SetSpritePath(ui.upgradePropIcon, GamePropCfgHelper.GetPropsIconPath(itemId));
        var pieceIconPath = ActivityTerrainCfgHelper.GetManagerPieceIconPath(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
        ImageExtention.SetSpritePath(ui.managerPieceIcon, pieceIconPath);

        int pieceRest = pieceNeed - curPieceNum;
        // The double difference is rounded to a whole number, e.g. propNeed 10 with 7.6 held gives
        // 2.4, which rounds to 2.
        int propRest = (int)Math.Round(propNeed - curPropNum);
        // A surplus gives a negative remainder; it is clamped to 0 so that row is hidden below
        // instead of showing a negative cost.
        if (pieceRest < 0)
        {
            pieceRest = 0;
        }
        if (propRest < 0)
        {
            propRest = 0;
        }
        // Each cost row is visible only while something is still missing, so a row never shows 0.
        ui.PieceCost.SetActive(pieceRest > 0);
        if (pieceRest > 0)
        {
            ui.PieceNum.SetText(UnitUtils.ConvertCurrencyFormatDynamic(pieceRest));
            SetTextRed(ui.PropNum, propRest > 0 ? true : false);
        }
        ui.PropCost.SetActive(propRest > 0);
        if (propRest > 0)
        {
            ui.PropNum.SetText(UnitUtils.ConvertCurrencyFormatDynamic(propRest));
            SetTextRed(ui.PieceNum, pieceRest > 0 ? true : false);
        }
        ui.LvFrom.SetText(string.Format("Lv.{0}", curLv));
        ui.LvTo.SetText(string.Format("Lv.{0}", curLv + 1));
        string bgPath = ManagerCfgHelper.GetDirectoryBgPath(cfg.managerQuality);
        ImageExtention.SetSpritePath(ui.ManagerBg, bgPath);
        string iconPath = ManagerCfgHelper.GetManagerIconPath(ManagerID);
        ImageExtention.SetSpritePath(ui.ManagerIcon, iconPath);
        ui.Price_MyText.SetText(UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.Manager.GetNeedDiamond2Upgrade(ManagerID)));
        // Rebuilds the price's parent layout at once so it fits the new price text width in this
        // same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Price_MyText.transform.parent.GetComponent<RectTransform>());
    }

    void SetTextRed(MyText txt, bool isRed)
    {
        var textComp = txt.GetComponent<Text2DOutline>();
        if (isRed)
        {
            txt.color = ColorUtils.HexToColor("FF5050");
            textComp.OutlineColor = ColorUtils.HexToColor("661D1B");
        }
        else
        {
            txt.color = ColorUtils.HexToColor("FFFFFF");
            textComp.OutlineColor = ColorUtils.HexToColor("583B1B");
        }
    }

    void OnTryBuy()
    {
        GameEntity.Manager.TryBuyAndUpgrade(ManagerID);
    }
    #endregion
    /// <summary>
    /// Either count changing reloads the level and counts, then redraws.
    /// </summary>
    [EventBinding("Event_UpgradePropNumChange")]
    [EventBinding("Manager_Piece_Change")]
    void OnNeedRefresh(BaseEventArgs args)
    {
        // Self-assignment runs the setter again, which re-reads level and counts and calls
        // RefreshUI.
        ManagerID = ManagerID;
    }
}
