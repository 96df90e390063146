/*
 * Shows the percentage income bonus from dressed gear as "+N%" and opens the gear detail summary
 * window when its button is pressed. The text is filled on awake and filled again whenever a
 * dressed-gear change event arrives.
 */
using ET;
using Dortario.Framework;

public class UIGearIncomeAdditionItem : UIElement
{
    #region UI
    [UIViewBinding]
    uiUIGearIncomeAdditionItem ui;
    #endregion

    #region UI事件
    protected override async ETTask OnAwake()
    {
        ui.BtnDetail.AddListener(BtnDetail);
        UpdateUI();
    }

    protected override void OnDestroy()
    {
    }
    #endregion

    #region 外部接口

    #endregion

    #region 更新UI
    void UpdateUI()
    {
        UpdateIncomeAddition();
    }

    void UpdateIncomeAddition()
    {
        // The helper's percentage is formatted first, then wrapped with a leading plus sign and a
        // trailing percent sign.
        ui.txtIncomeAddition.SetText($"+{UnitUtils.ConvertCurrencyFormatDynamic(BlueprintCfgHelper.GetDressedGearIncomeAdditionPercent(), false, false)}%");
    }
    #endregion
    #region OnClick事件处理

    void BtnDetail()
    {
        GameEntity.UICtrl.OpenWindow<UIGearDetailSummaryWindow>();
    }
    #endregion

    #region 事件处理
    [EventBinding(GameEventDefines.Blueprint_Gear_DressedChange)]
    void OnDressedGearChange(BaseEventArgs args)
    {
        UpdateUI();
    }
    #endregion
}
