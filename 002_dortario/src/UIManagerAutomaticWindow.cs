/*
 * Runs the window that turns on a manager's automatic mode. Assigning ManagerID loads the
 * manager's config and levels and redraws everything, choosing among the Unlock, Upgrade and Buy
 * buttons by comparing the current level with the level automation needs. Buy enables automation
 * and closes the window on success, and Upgrade opens the detail window. Unlock first tries to
 * send the player to a gift-pack window that sells this manager, and otherwise calls the manager
 * unlock flow. An embedded UIManagerDirItem, created in OnAwake from a fixed child path, shows the
 * manager card.
 */
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

[UIWindowConfigBinding(122)]
public class UIManagerAutomaticWindow : UIWindow
{
    [UIViewBinding] private uiUIManagerAutomaticWindow ui;

    /// <summary>
    /// Plain object wrapping the manager card child; it is created and bound in OnAwake and
    /// destroyed in OnDestroy.
    /// </summary>
    private UIManagerDirItem managerScript;
    private Text2DOutline outliner;
    private GameObject managerDirGO;

    private int managerID;
    public int ManagerID
    {
        get { return managerID; }
        // Setting this value is what fills the window; RefreshUI uses managerScript and outliner,
        // so the assignment must come after OnAwake.
        set
        {
            managerID = value;
            cfg = ManagerCfgHelper.GetManagerCfg(value);
            maxLv = ManagerCfgHelper.GetManagerMaxLv(value);
            if (cfg == null)
            {
                Debug.LogError($"经理ID = {managerID} 的cfg为null");
            }
            if (maxLv == curLv)
            {
                Debug.LogError($"尝试在MaxLv时打开经理 {managerID} 的");
            }
            curLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
            // Level at which automation becomes available; it drives the button choice, the check
            // mark and the level label colors.
            needLv = ManagerCfgHelper.GetManagerAutoLv(managerID);
            // Costs are for the next level: with curLv 3, these are the piece and prop counts for
            // level 4.
            pieceNeed = ManagerCfgHelper.GetUpgradePieceNum(ManagerID, curLv + 1);
            propNeed = ManagerCfgHelper.GetUpgradePropNum(ManagerID, curLv + 1);
            RefreshUI();
        }
    }
    private int DeviceID => ManagerCfgHelper.GetDeviceId(ManagerID);

    private int curLv;
    private int maxLv;
    private int needLv;
    private int pieceNeed;
    private int propNeed;
    Data_Manager cfg;
    protected override async ETTask OnAwake()
    {
        ui.closeBtn.AddListener(ToCloseWindow);
        outliner = ui.NeedLv.GetComponent<Text2DOutline>();
        if (managerScript == null)
        {
            managerScript = new UIManagerDirItem();
        }
        if (managerDirGO == null)
        {
            // Looked up only when not already set; the manager card's root is found by its fixed
            // path under the window.
            managerDirGO = this.transform.Find("#Bg/#MidNode/#UIManagerDirItem#").gameObject;
        }
        managerScript.Awake(managerDirGO);
        ui.BtnBuy.AddListener(TryEnableAuto);
        ui.BtnUnlock.AddListener(GoUnlock);
        ui.BtnUpgrade.AddListener(TryUpgrade);
    }
    protected override void OnDestroy()
    {
        if (managerScript != null)
        {
            managerScript.Destroy();
        }
    }

    private void RefreshUI()
    {
        managerScript.ManagerID = ManagerID;
        // Clicking the manager card opens the detail window for this manager.
        managerScript.SetInfo2(() =>
        {
            GameEntity.UICtrl.OpenWindow<UIManagerDetailWindow>(win =>
            {
                win.ManagerID = managerID;

            });
        });
        RefreshBtnNode();
        // The check mark shows once the current level reaches the required level.
        ui.Ojbk.SetActive(curLv >= needLv);
        ui.RoleName.SetTextID(cfg.managerName ?? "");
        ui.Price.SetText(UnitUtils.ConvertCurrencyFormatDynamic(cfg.autoCost) ?? "");
        RefreslLv();
        // Rebuilds the buy button's inner layout immediately so it fits the new price text.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.BtnBuy.transform.Find("#").GetComponent<RectTransform>());
    }

    private void RefreshBtnNode()
    {
        // Three cases: level 0 or below shows Unlock, 1 up to needLv-1 shows Upgrade, needLv or
        // above shows Buy; with needLv 5, level 0 shows Unlock, level 3 Upgrade and level 5 Buy.
        ui.BtnUnlock.SetActive(curLv <= 0);
        ui.BtnBuy.SetActive(curLv >= needLv);
        ui.BtnUpgrade.SetActive(curLv < needLv && curLv > 0);
        RefreshBuyBtnGray();
    }

    private void RefreshBuyBtnGray()
    {
        var device = GameEntity.Device.GetDeviceById(DeviceID);
        // A null device counts as not levelled, because the lifted comparison yields false.
        var device_lvNotZero = device?.Lvl > 0;
        var manager_canAutomatice = GameEntity.Manager.IsManagerCanAutomatic(ManagerID);

        var managerOutline = ui.Price.GetComponent<Text2DOutline>();

        // Buy looks active only when the device has a level and the manager is allowed to
        // automate; otherwise the button and the price outline are grayed.
        if (device_lvNotZero == true && manager_canAutomatice == true)
        {
            UIHelper.ResetBtnAndText2DOutline(ui.BtnBuy, managerOutline);
        }
        else
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.BtnBuy, managerOutline);
        }
    }

    private void RefreslLv()
    {
        ui.NeedLv.SetText($"Lv.{needLv}");
        // The required-level label uses one color pair while the manager is below the required
        // level and another once that level is reached.
        if (curLv < needLv)
        {
            ui.NeedLv.color = ColorUtils.HexToColor("FF5050");
            outliner.OutlineColor = ColorUtils.HexToColor("661D1B");
        }
        else
        {
            ui.NeedLv.color = ColorUtils.HexToColor("85FF4F");
            outliner.OutlineColor = ColorUtils.HexToColor("325125");
        }
    }

    private void TryUpgrade()
    {
        GameEntity.UICtrl.OpenWindow<UIManagerDetailWindow>(a => a.ManagerID = ManagerID);
    }

    private void TryEnableAuto()
    {
        var device = GameEntity.Device.GetDeviceById(DeviceID);
        // A missing device or a device at level 0 stops here with a tip.
        var lvNotZero = device?.Lvl > 0;
        if (lvNotZero == false)
        {
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById($"Manager_27"));
            return;
        }

        // Success closes the window; failure shows a tip that names prop 1.
        if (GameEntity.Manager.TryEnableManagerAutomatic(ManagerID) == true)
        {
            this.ToCloseWindow();
        }
        else
        {
            var txt = GameEntity.LanguageCtrl.GetById("Tips_1", GamePropCfgHelper.GetPropName(1));
            GameEntity.TipCtrl.Tip(txt);
        }
    }

    private void GoUnlock()
    {
        // The unlock flow runs only when no gift pack sells this manager; the window closes either
        // way.
        if (!TryJumpPack())
            GameEntity.Manager.AutowindowTryUnlockMgr();
        ToCloseWindow();
    }

    private bool TryJumpPack()
    {
        var isSell = GameEntity.DataCtrl.ActBundle.ManagerIsInSellBundle(managerID, out int bundleid);
        if (!isSell) return false;
        var cfg = ActBundleCfgHelper.GetActivityGiftPackCfgByManagerId(managerID);
        // Window types other than these two open nothing but still return true, so GoUnlock skips
        // the unlock flow.
        switch (cfg.windowType)
        {
            case ActivityGiftPackWindowType.SuperGift:
                var bundleBaseCfg = ActBundleCfgHelper.GetBundleCfgByBundleId(cfg.bundleId);
                GameEntity.UICtrl.OpenWindow<UIActivitySuperGiftPackWindow>(win => win.InitView(bundleBaseCfg.baseCfg));
                break;
            case ActivityGiftPackWindowType.CombineGift:
                GameEntity.UICtrl.OpenWindow<UIActivityCombineGiftPack>(win => win.InitView());
                break;
        }
        return true;
    }

    private void SetLvText()
    {
    }
}
