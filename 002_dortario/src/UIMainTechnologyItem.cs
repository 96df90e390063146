/*
 * Main-screen technology button. It is visible only while the technology system is unlocked and
 * opens the technology window on click. It shows a diamond red dot carrying the lowest upgrade
 * cost. The red dot is refreshed from OnBeforeShow and whenever the technology-upgraded event
 * fires.
 */
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIMainTechnologyItem : UIElement
{
    [UIViewBinding] private uiUIMainTechnologyItem ui;

    protected override async ETTask OnAwake()
    {
        ui.Technology_Button.onClick.AddListener(OnClickTechnology);
        UpdateShowStatus();
    }

    public async ETTask OnBeforeShow()
    {
        UpdateRedDot();
    }

    protected override void OnDestroy()
    {
    }

    private void UpdateRedDot()
    {
        var cost = GameEntity.Technology.GetMinCostOfUpgradeTechnologies();
        // A null cost disables the red dot. Otherwise the dot is enabled with that cost.
        // UpdateRedDot runs in both cases after this.
        if (cost == null)
        {
            ui.RedDot.EnableRedDot = false;
        }
        else
        {
            ui.RedDot.EnableRedDot = true;
            ui.RedDot.UpdateCost(CurrencyEnum.Diamond, cost.Value);
        }

        ui.RedDot.UpdateRedDot(CurrencyEnum.Diamond);
    }

    void UpdateShowStatus()
    {
        this.SetActivatedState(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Technology));
    }

    void OnClickTechnology()
    {
        GameEntity.UICtrl.OpenWindow<UITechnologyWindow>();
    }

    #region 监听

    [SystemStatusEventBinding(SystemIDEnum.Technology)]
    private void OnSystemUnlock(BaseEventArgs args) => UpdateShowStatus();

    [EventBinding("Event_OnTechnologyUpgraded")]
    private void OnTerrainUpgradeAdded(BaseEventArgs args) => UpdateRedDot();

    #endregion
}
