/*
 * Shows the shop proficiency upgrade panel: the rank name, progress of the first required prop
 * toward its needed count, and an upgrade button that turns gray when BlueprintCfgHelper reports
 * no upgrade is possible. RefreshUI reads blueprint data and backpack counts again on every call.
 * The only state it keeps is the button's text outline, cached in OnAwake, so OnAwake has to run
 * before RefreshUI. A click shows a max-level tip, starts the upgrade when props suffice, or opens
 * a dialog that leads to the decompose window.
 */
using ET;
using Dortario.Framework;

public class UITechnicUpgradeAreaItem : UIElement
{
    [UIViewBinding] private uiUITechnicUpgradeAreaItem ui;
    private Text2DOutline textOutline;

    protected override async ETTask OnAwake()
    {
        // The outline sits on a child of the upgrade button and is cached so that RefreshUI can
        // gray it or reset it.
        textOutline = ui.UpgradeBtn.transform.Find("#").GetComponent<Text2DOutline>();
        ui.UpgradeBtn.onClick.AddListener(OnUpgradeBtnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshUI()
    {
        var blueprintDataSvr = GameEntity.DataCtrl.Blueprint;
        var backpackCtrl = GameEntity.BackpackCtrl;
        var rankCfg = BlueprintCfgHelper.GetShopRankCfg(blueprintDataSvr.GetRank());
        var proficiencyLvCfg = BlueprintCfgHelper.GetShopProficiencyLvCfg(blueprintDataSvr.GetProficiencyLv());

        // Only the first entry of each need list counts. Doubles keep the ratio fractional: 3
        // owned of 10 needed gives a slider value of 0.3, not the integer result 0.
        double ownPropCount = backpackCtrl.GetPropsCount(proficiencyLvCfg.UpgradeNeedPropIds[0]);
        double needPropCount = proficiencyLvCfg.UpgradeNeedPropNums[0];

        ui.RankName.SetTextID(rankCfg.Name);
        ui.PropProgress.SetValue((float)(ownPropCount / needPropCount));
        ui.UpgradeNeedPropCount.SetText($"{ownPropCount}/{needPropCount}");

        // The early return skips the color reset below, so a gray button stays gray until a later
        // refresh finds that an upgrade is allowed.
        if (!BlueprintCfgHelper.IsShopProficiencyLvCanUpgrade())
        {
            UIHelper.SetBtnToColor(ui.UpgradeBtn, ButtonColor.Gray);
            textOutline.SetText2DOutlineColorGray();
            return;
        }

        UIHelper.ResetBtnColor(ui.UpgradeBtn);
        textOutline.ResetText2DOutlineColor();
    }

    private void OnUpgradeBtnClick()
    {
        if (BlueprintCfgHelper.IsShopProficiencyLvMax())
        {
            GameEntity.TipCtrl.Tip("Common_49");
            return;
        }

        if (BlueprintCfgHelper.IsPropEnoughUpgradeProficiencyLv(GameEntity.DataCtrl.Blueprint.GetProficiencyLv()))
        {
            GameEntity.Blueprint.TryUpgradeProficiencyLv();
            return;
        }

        // The last callback opens UIDecomposeWindow, and once it is open, plays the finger guide
        // at the window's finger position.
        GameEntity.TipCtrl.CommonTipBox(GameEntity.LanguageCtrl.GetById("Tips_33"), GameEntity.LanguageCtrl.GetById("Tips_23"),
            GameEntity.LanguageCtrl.GetById("Common_44"), GameEntity.LanguageCtrl.GetById("Common_1"), null, () =>
            {
                GameEntity.UICtrl.OpenWindow<UIDecomposeWindow>(win =>
                {
                    GameEntity.Finger.PlayFingerAuto(win.GetFingerPos(), 2, 60, 2, 1);
                });
            });
    }
}
