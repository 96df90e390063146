/*
 * The technic level screen, made of three sub-areas: a quality probability area, an upgrade area
 * and an upgrading-in-progress area. All three are awakened in OnAwake and destroyed in OnDestroy.
 * Each show resets the selected quality to Normal1 and refreshes. RefreshUI activates the
 * upgrading area while a proficiency upgrade runs and the upgrade area otherwise. Two bound game
 * events refresh the screen, and a level change also opens the upgrade success window.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.TechnicLevel)]
public class UITechnicLevelWindow : UIWindow
{
    [UIViewBinding] uiUITechnicLevelWindow ui;

    private UITechnicQualityAreaItem uiUITechnicQualityAreaItem = new UITechnicQualityAreaItem();
    private UITechnicUpgradeAreaItem uiUITechnicUpgradeAreaItem = new UITechnicUpgradeAreaItem();
    private UIUpgradingAreaItem uiUIUpgradingAreaItem = new UIUpgradingAreaItem();

    /// <summary>
    /// The selected blueprint quality. It is reset to Normal1 on every show and read by RefreshUI.
    /// </summary>
    private EquipQuality currQuality;

    protected override async ETTask OnAwake()
    {
        // The three Awake calls are started without awaiting, so OnAwake does not wait for them to
        // finish.
        uiUITechnicQualityAreaItem.Awake(ui.uiUITechnicQualityAreaItem).Coroutine();
        uiUITechnicUpgradeAreaItem.Awake(ui.uiUITechnicUpgradeAreaItem).Coroutine();
        uiUIUpgradingAreaItem.Awake(ui.uiUIUpgradingAreaItem).Coroutine();
        
        ui.CloseBtn.onClick.AddListener(() => {
            ToCloseWindow();
        });
    }
    protected override void OnDestroy()
    {
        uiUITechnicQualityAreaItem.Destroy();
        uiUITechnicUpgradeAreaItem.Destroy();
        uiUIUpgradingAreaItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // Init must run first so the quality is reset before RefreshUI reads it.
        Init();
        RefreshUI();
    }

    private void Init()
    {
        currQuality = EquipQuality.Normal1;
    }

    private void RefreshUI()
    {
        // Without a print quality config for the selected quality, nothing is refreshed.
        if (BlueprintCfgHelper.GetPrintQualityCfg(currQuality) == null) {
            return;
        }

        string path = BlueprintCfgHelper.GetPrintRandomBgPath(currQuality);
        ui.BlueprintIcon.SetSpritePath(path, false);

        uiUITechnicQualityAreaItem.RefreshUI(currQuality);
        // Each branch turns one area on and the other off, so exactly one of them is active after
        // a refresh.
        if (GameEntity.DataCtrl.Blueprint.IsProficiencyLvUpgrading()) {
            uiUIUpgradingAreaItem.SetActivatedState(true);
            uiUIUpgradingAreaItem.RefreshUI();
            uiUITechnicUpgradeAreaItem.SetActivatedState(false);
        }
        else {
            uiUITechnicUpgradeAreaItem.SetActivatedState(true);
            uiUITechnicUpgradeAreaItem.RefreshUI();
            uiUIUpgradingAreaItem.SetActivatedState(false);
        }
    }

    [EventBinding(GameEventDefines.Blueprint_ProficiencyLv_UpgradeStart)] private void OnStartUpgrade(BaseEventArgs args)
    {
        RefreshUI();
    }

    [EventBinding(GameEventDefines.Blueprint_ProficiencyLv_Change)] private void OnProficiencyLvChange(BaseEventArgs args)
    {
        RefreshUI();
        // Refreshes first so this window shows the new level, then opens the success popup, which
        // reads the level itself.
        GameEntity.UICtrl.OpenWindow<UITechnicLevelUpgradeSuccWindow>();
    }
}
