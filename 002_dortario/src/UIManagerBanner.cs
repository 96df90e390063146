/*
 * Shows a banner that promotes the gift pack for one manager. InitView sets the prop and piece
 * icons, loads the pack entry for the manager and hides the banner when that entry has no window
 * type. Otherwise it fills the top totals and the content, which compares the current level and
 * income multiplier with those reached by adding the pack's manager pieces. The get button opens
 * the super or combine gift-pack window that matches the entry.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIManagerBanner : UIElement
{
    [UIViewBinding] private uiUIManagerBanner ui;

    private int managerId;
    /// <summary>
    /// Pack entry loaded in InitView; OnClickBtnGet reads it, so InitView must run before any
    /// click.
    /// </summary>
    private ManagerBannerInfo info;

    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickBtnGet);
    }

    protected override void OnDestroy()
    {
    }

    #region 逻辑

    public void InitView(int managerId, bool isUpgradeNotEnough)
    {
        this.managerId = managerId;

        var upgradePropId = ActivityTerrainCfgHelper.GetCurUpgradePropId();
        ui.upgradePropIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(upgradePropId));

        var path = ActivityTerrainCfgHelper.GetManagerPieceIconPath(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
        ui.managerPieceIcon.SetSpritePath(path);

        info = ActBundleCfgHelper.GetActivityGiftPackCfgByManagerId(managerId);
        // With no pack window for this manager, the banner is hidden and the rest of the setup is
        // skipped.
        if (info.windowType == ActivityGiftPackWindowType.None)
        {
            ui.SetActive(false);
            return;
        }
        InitTop();
        InitContent(isUpgradeNotEnough);
    }
    private void InitTop()
    {
        ui.managerAllCount.SetText(UnitUtils.ConvertCurrencyFormat(info.cardCount,2,false,false));
        ui.upgradeCount.SetText(UnitUtils.ConvertCurrencyFormat(info.upgradeCount,2,false,false));
    }
    private void InitContent(bool isUpgradeNotEnough)
    {
        
        // isUpgradeNotEnough swaps the offered item: the upgrade prop icon and upgradeCount when
        // true, the manager icon and managerCount when false.
        ui.propIcon.SetSpritePath(isUpgradeNotEnough ? ActivityTerrainCfgHelper.GetCurStoreUpgradePropIconPath(0):ManagerCfgHelper.GetManagerIconPath(managerId),true);
        ui.propCount.SetText("x"+UnitUtils.ConvertCurrencyFormat(isUpgradeNotEnough ? info.upgradeCount : info.managerCount, 2, false, false));
        var curLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerId);
        // Level 0 is shown and priced as level 1, so a locked manager compares Lv.1 against the
        // level reached after adding the pieces.
        curLv = curLv == 0 ? 1 : curLv;
        // The next level always assumes managerCount pieces are added, even when the upgrade prop
        // is the item shown.
        var nextLv = ManagerCfgHelper.GetLvIfAddSomePiece(managerId,(int)info.managerCount);
        ui.curLvTxt.SetText($"Lv.{curLv}");
        ui.nextLvTxt.SetText($"Lv.{nextLv}");
        ui.curIncomeTxt.SetText("x"+UnitUtils.ConvertCurrencyFormat(ManagerCfgHelper.GetBuffMultuplier(managerId, curLv), 2, false, false));
        ui.nextIncomeTxt.SetText("x"+UnitUtils.ConvertCurrencyFormat(ManagerCfgHelper.GetBuffMultuplier(managerId,nextLv), 2, false, false));
        // Epic1 uses the first skill background with a single icon; every other quality uses the
        // second background plus a minor skill icon.
        var isEpic = (ManagerCfgHelper.GetMgrQuality(managerId)== EquipQuality.Epic1);
        ui.SkillIconBg_1.SetActive(isEpic);
        ui.SkillIconBg2_1.SetActive(!isEpic);
        
        var cfg = ManagerCfgHelper.GetManagerCfg(managerId);
        if (isEpic)
        {
            ui.SkillIconBg_1.SetSpritePath(cfg.skillsIconPath);
        }
        else
        {
            ui.SkillIconBg2_1.SetSpritePath(cfg.skillsIconPath);
            ui.SkillIcon.SetSpritePath(cfg.SkillMinorIconPath);
        }
        // Both discount labels show the same percentage.
        ui.disCountTxt1.SetText($"{info.showDiscount}%");
        ui.disCountTxt2.SetText($"{info.showDiscount}%");
    }

    #endregion

    //逻辑
    private void OnClickBtnGet()
    {
        // Any window type other than these two opens nothing.
        switch (info.windowType)
        {
            case ActivityGiftPackWindowType.SuperGift:
                var bundleBaseCfg = ActBundleCfgHelper.GetBundleCfgByBundleId(info.bundleId);
                GameEntity.UICtrl.OpenWindow<UIActivitySuperGiftPackWindow>(win => win.InitView(bundleBaseCfg.baseCfg));
                break;
            case ActivityGiftPackWindowType.CombineGift:
                GameEntity.UICtrl.OpenWindow<UIActivityCombineGiftPack>(win => win.InitView());
                break;
        }
    }
}
