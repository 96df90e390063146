/*
 * Displays one manager's portrait, name and skill icons, and its buff multiplier at level 1 next
 * to its multiplier at the current level. InitView must run first, because it loads the config
 * that UpdateUI reads.
 */
using ET;
using UnityEngine;
using Dortario.Framework;

public class UIActDeviceAdditionManagerItem : UIElement
{
    [UIViewBinding] private uiUIActDeviceAdditionManagerItem ui;
    

    private Data_Manager cfg;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
    
    public void InitView(int managerId)
    {
        cfg = ManagerCfgHelper.GetManagerCfg(managerId);
        UpdateUI();
    }
    
    private void UpdateUI()
    {
        ui.imgManager.SetSpritePath(cfg.iconPath);
        ui.txtManagerName.SetTextID(cfg.managerName);
        ui.imgManagerSkillMain.SetSpritePath(cfg.skillsIconPath);
        // The minor skill icon is hidden when the config has no path for it, and it is shown again
        // when a path exists, so a reused item does not keep an old state.
        if (string.IsNullOrEmpty(cfg.SkillMinorIconPath))
        {
            ui.imgManagerSkillMinor.SetActive(false);
        }
        else
        {
            ui.imgManagerSkillMinor.SetSpritePath(cfg.SkillMinorIconPath);
            ui.imgManagerSkillMinor.SetActive(true);
        }

        var lv = GameEntity.DataCtrl.Manager.GetManagerLv(cfg.managerID);
        // The level-1 upgrade config is the baseline, so the two texts compare the starting
        // multiplier with the current one.
        var original = ManagerCfgHelper.GetManagerUpgradeCfg(cfg.managerID, 1);
        var curMagr = ManagerCfgHelper.GetManagerUpgradeCfg(cfg.managerID, lv);
        
        ui.txtOriginMultiplier.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(original.BuffMultiplier));
        ui.txtCurMultiplier.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(curMagr.BuffMultiplier));
    }
}
