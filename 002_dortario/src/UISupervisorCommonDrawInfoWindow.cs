/*
 * Shows the rarity odds of the common draw at a chosen draw level. InitView sets the starting
 * level, and the left and right buttons step it down or up, clamped between 1 and the configured
 * maximum. After each change Refresh reloads the config row and turns the four weights into
 * percentages.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(265)]
public class UISupervisorCommonDrawInfoWindow : UIWindow
{
    [UIViewBinding] private uiUISupervisorCommonDrawInfoWindow ui;
    /// <summary>
    /// Level shown; kept between 1 and GetCommonDrawMaxLevel by the arrow handlers.
    /// </summary>
    private int commonDrawLevel;
    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.AddListener(OnClickCloseBtn);
        ui.LeftBtn.AddListener(OnLeftBtnClick);
        ui.RightBtn.AddListener(OnRightBtnClick);
    }
    
    protected override void OnDestroy()
    {
        ui.CloseBtn.RemoveListener(OnClickCloseBtn);
        ui.LeftBtn.RemoveListener(OnLeftBtnClick);
        ui.RightBtn.RemoveListener(OnRightBtnClick);
    }
    /// <summary>
    /// Must be called after the window opens; until then the labels show nothing from config.
    /// </summary>
    public void InitView(int commonDrawLevel)
    {
        this.commonDrawLevel = commonDrawLevel;
        Refresh();
    }
    void Refresh()
    {
        string text =$"Lv.{commonDrawLevel}";
        ui.Level.SetText(text);
        var supervisorCommonDraw = SupervisorConfigHelper.GetSupervisorCommonDrawByDrawLevel(commonDrawLevel);
        float rare = supervisorCommonDraw.Rare;
        float epic = supervisorCommonDraw.Epic;
        float legendary = supervisorCommonDraw.Legendary;
        float mythical = supervisorCommonDraw.Mythical;
        // The weights become shares of their sum, so the config values need not add up to 1 but
        // must sum to more than zero. Example: 60, 30, 9 and 1 give a sum of 100, so rare becomes
        // 0.6.
        float sum = rare + epic + legendary + mythical;
        rare /= sum;
        epic /= sum;
        legendary /= sum;
        mythical /= sum;
        // The "0.##%" format multiplies by 100 and keeps up to two decimals, so 0.6 shows "60%"
        // and 0.12345 shows "12.35%".
        ui.RareRate.SetText(rare.ToString("0.##%"));
        ui.EpicRate.SetText(epic.ToString("0.##%"));
        ui.LegendaryRate.SetText(legendary.ToString("0.##%"));
        ui.MythicalRate.SetText(mythical.ToString("0.##%"));
    }
    void OnLeftBtnClick()
    {
        // Decrements first, then clamps, so clicking at level 1 stays at 1 but still refreshes.
        commonDrawLevel--;
        if (commonDrawLevel < 1)
        {
            commonDrawLevel = 1;
        }
        Refresh();
    }
    void OnRightBtnClick()
    {
        commonDrawLevel++;
        // The maximum is read again on each click, so the clamp follows the current config.
        if (commonDrawLevel > SupervisorConfigHelper.GetCommonDrawMaxLevel())
        {
            commonDrawLevel = SupervisorConfigHelper.GetCommonDrawMaxLevel();
        }
        Refresh();
    }
    private void OnClickCloseBtn()
    {
        GameEntity.UICtrl.CloseWindow<UISupervisorCommonDrawInfoWindow>();
    }
}
