/*
 * Shows the details of one tactical. InitView looks up the tactical's config by id and, if it
 * exists, sets the name. It then starts the icon, level and stars setup without waiting for it,
 * and fills the attribute rows at once. The icon setup reads the player's tactical info for the
 * level text. It creates the stars element on its first run and reuses it afterwards. The
 * attribute rows show level-1 values, with the effect's max-level value beside them. The close
 * button is wired in OnAwake.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

[UIWindowConfigBinding((int)UIWindowEnum.UITacticalInfo)]
public class UITacticalInfoWindow : UIWindow
{
    [UIViewBinding] uiUITacticalInfoWindow ui;

    /// <summary>
    /// Created on the first InitIcon call and kept, so later InitView calls reuse the same stars
    /// element instead of awakening a new one.
    /// </summary>
    private UIStarsItem starsItem;

    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(OnClickBtnClose);
    }
    protected override void OnDestroy()
    {

    }

    public void InitView(int tacticalId)
    {
        Data_Tactical cfg = TacticalCfgHelper.GetTacticalCfg(tacticalId);
        // An unknown id leaves every text and image as it was.
        if (cfg == null) {
            return;
        }
        ui.nameTxt.SetTextID(cfg.Name);
        // Started with Coroutine and not awaited, so InitAttr runs while the stars element may
        // still be awakening.
        InitIcon(cfg).Coroutine();
        InitAttr(tacticalId);
    }

    private async ETTask InitIcon(Data_Tactical cfg)
    {
        Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(cfg.Quality);
        ui.QualityBg.SetSpritePath(qualityCfg.TacBgPath, false);
        ui.Icon.SetSpritePath(cfg.IconPath, false);

        TacticalInfo tacticalInfo = GameEntity.DataCtrl.Tactical.GetTacticalInfoById(cfg.TacticalId);
        ui.Level.SetText(string.Format("Lv.{0}", tacticalInfo.Lv));

        if (starsItem == null) {
            starsItem = new UIStarsItem();
            // SetStar needs the awakened element, hence the await before it.
            await starsItem.Awake(ui.UIStarsItem.gameObject);
        }
        starsItem.SetStar(qualityCfg.StarNum);

    }

    private void InitAttr(int tacticalId)
    {
        // Only entry 0 of each level's battle attributes is shown. HP and ATK come from the
        // level-1 config alone.
        Data_Tactical_Lv minCfg = TacticalCfgHelper.GetTacLvCfg(tacticalId, 1);
        Data_Tactical_Lv maxCfg = TacticalCfgHelper.GetTacLvCfg(tacticalId, TacticalCfgHelper.GetTacMaxLv(tacticalId));

        // The label is the localized attribute name followed by a full-width colon.
        ui.EffectName_MyText.SetText(BattleAttributeCfgHelper.GetAttrName(minCfg.BattleAttributes[0])+"：");
        ui.EffectValue.SetText("+"+BattleAttributeCfgHelper.GetValueStr(minCfg.BattleAttributes[0], minCfg.BattleAttributeNums[0]));
        ui.EffectMaxValue.SetText( BattleAttributeCfgHelper.GetValueStr(maxCfg.BattleAttributes[0], maxCfg.BattleAttributeNums[0]));

        ui.HP_MyText.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.HP)+"：");
        ui.HPValue.SetText(BattleAttributeCfgHelper.GetValueStr(BattleAttributeEnum.HP, minCfg.HP));

        ui.ATK_MyText.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.ATK)+"：");
        ui.ATKValue.SetText(BattleAttributeCfgHelper.GetValueStr(BattleAttributeEnum.ATK, minCfg.ATK));

    }


    private void OnClickBtnClose()
    {
        ToCloseWindow();
    }

}
