/*
 * Fills the detail panel for the inspected tactical and handles its take-off, dress and strengthen
 * buttons. RefreshUI stores the new, top and bottom ids from the window and reads config and
 * player data for the new id. It then shows the name, quality, level, progress to the next level,
 * the first bonus attribute, and HP and ATK. Dressing puts the bottom id into the slot of the top
 * id, or into the first empty slot when no top id is chosen.
 */
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 启灵界面装备属性面板
/// </summary>
public class UITacticalSelectedEquipItem : UIElement
{
    /// <summary>
    /// UI绑定组件预制体
    /// </summary>
    [UIViewBinding]
    private uiUITacticalSelectedEquipItem ui = null;

    /// <summary>启灵界面已选中的上部装备</summary>
    private int topSelectedEquipId = 0;
    /// <summary>启灵界面新选中的装备</summary>
    private int newSeletedEquipId = 0;
    /// <summary>启灵界面已选中的下部装备</summary>
    private int bottomSelectedEquipId = 0;
    private UIStarsItem starsItem = null;
    private Text2DOutline strengthenBtnTxtOutline = null;

    protected override async ETTask OnAwake()
    {
        ui.TakeOffBtn.onClick.AddListener(OnTakeOffBtnClick);
        ui.DressBtn.onClick.AddListener(OnDressBtnClick);
        ui.StrengthenBtn.onClick.AddListener(OnStrengthenBtnClick);

        strengthenBtnTxtOutline = ui.StrengthenBtn.transform.Find("#").GetComponent<Text2DOutline>();
    }

    protected override void OnDestroy()
    {
        if (starsItem != null)
        {
            starsItem.Destroy();
        }
    }

    public async ETTask RefreshUI(int newSeletedEquipId, int topSelectedEquipId, int bottomSelectedEquipId)
    {
        this.newSeletedEquipId = newSeletedEquipId;
        this.topSelectedEquipId = topSelectedEquipId;
        this.bottomSelectedEquipId = bottomSelectedEquipId;
        var tacticalMgr = GameEntity.DataCtrl.Tactical;
        Data_Tactical cfg = TacticalCfgHelper.GetTacticalCfg(newSeletedEquipId);
        // A missing config only logs and returns, so the panel keeps showing the previous
        // tactical.
        if (cfg == null)
        {
            Debug.Log(string.Format("[{0}] 装备配置不存在，id:{1}", nameof(UITacticalSelectedEquipItem), newSeletedEquipId));
            return;
        }

        TacticalInfo equipInfo = tacticalMgr.GetTacticalInfoById(newSeletedEquipId);
        Data_Tactical_Lv lvCfg;
        Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(cfg.Quality);
        bool isUnlocked = tacticalMgr.IsTacticalUnlock(newSeletedEquipId);
        bool isBottomDress = tacticalMgr.IsTacticalDressed(bottomSelectedEquipId);
        bool isBottomUnlock = tacticalMgr.IsTacticalUnlock(bottomSelectedEquipId);
        // A locked tactical shows its level 1 stats; an unlocked one shows the stats for its
        // current level.
        if (isUnlocked)
        {
            lvCfg = TacticalCfgHelper.GetTacLvCfg(newSeletedEquipId, equipInfo.Lv);
        }
        else
        {
            lvCfg = TacticalCfgHelper.GetTacLvCfg(newSeletedEquipId, 1);
        }

        Data_Tactical_Lv maxLvCfg = TacticalCfgHelper.GetTacLvCfg(newSeletedEquipId, TacticalCfgHelper.GetTacMaxLv(newSeletedEquipId));
        //设置装备的名字和等级： Lv.?
        ui.EquipName.SetTextID(cfg.Name);
        ui.QualityBg.SetSpritePath(qualityCfg.TacBgPath, false);
        ui.Icon.SetSpritePath(cfg.IconPath, false);
        ui.Level.SetText($"Lv.{equipInfo.Lv}");
        //装备等级
        if (starsItem == null)
        {
            starsItem = new UIStarsItem();
            await starsItem.Awake(ui.UIStarsItem.gameObject, null);
        }
        starsItem.SetStar(qualityCfg.StarNum);
        if (TacticalCfgHelper.IsTacMaxLv(newSeletedEquipId))
        {
            ui.ProgressBar.SetValue(1);
            ui.Count.SetText("max");
        }
        else
        {
            // Progress is count over the level's upgrade need: 3 of 10 gives 0.3 and "3/10".
            // Multiplying by 1f avoids integer division.
            ui.ProgressBar.SetValue(equipInfo.Count * 1f / lvCfg.UpgradeNeedCount);
            ui.Count.SetText($"{equipInfo.Count}/{lvCfg.UpgradeNeedCount}");
        }

        // Only the first attribute of each level config is shown; the max value comes from the
        // config of the highest level.
        ui.EffectName_MyText.SetText(BattleAttributeCfgHelper.GetAttrName(lvCfg.BattleAttributes[0]) + "：");
        ui.EffectValue.SetText("+" + BattleAttributeCfgHelper.GetValueStr(lvCfg.BattleAttributes[0], lvCfg.BattleAttributeNums[0]));
        ui.EffectMaxValue.SetText(BattleAttributeCfgHelper.GetValueStr(maxLvCfg.BattleAttributes[0], maxLvCfg.BattleAttributeNums[0]));

        ui.HP_MyText.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.HP) + "：");
        ui.HPValue.SetText(BattleAttributeCfgHelper.GetValueStr(BattleAttributeEnum.HP,lvCfg.HP));
        ui.ATK_MyText.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.ATK) + "：");
        ui.ATKValue.SetText(BattleAttributeCfgHelper.GetValueStr(BattleAttributeEnum.ATK,lvCfg.ATK));

        ui.TakeOffBtn.gameObject.SetActive(GameEntity.DataCtrl.Tactical.IsTacticalDressed(newSeletedEquipId));
        // Dress shows only when a bottom tactical is chosen, unlocked, not dressed and different
        // from the top one, and a target slot exists: a chosen top slot or any empty slot.
        // Example: top 0 and bottom 12, unlocked and undressed, with an empty slot, shows the
        // button.
        ui.DressBtn.gameObject.SetActive(
            bottomSelectedEquipId > 0 && 
            isBottomUnlock && 
            topSelectedEquipId != bottomSelectedEquipId &&
            !isBottomDress && 
            (topSelectedEquipId > 0 || TacticalCfgHelper.IsAnySlotEmpty()));
        RefreshStrengthBtn(isUnlocked);

        if (!isBottomDress)
        {
            // The label key depends on whether dressing replaces the top tactical or fills an
            // empty slot.
            string key = topSelectedEquipId > 0 ? "Common_24" : "Common_7";
            ui.DressBtnTxt.SetTextID(key);
        }
        // The label layouts are rebuilt at once so their sizes fit the new text in this frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.EffectName_MyText.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.HP_MyText.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ATK_MyText.rectTransform);
    }

    /// <summary>
    /// The button is hidden for a locked tactical and grayed when the tactical cannot be upgraded.
    /// </summary>
    private void RefreshStrengthBtn(bool isUnlocked)
    {
        if (!isUnlocked)
        {
            ui.StrengthenBtn.gameObject.SetActive(false);
            return;
        }
        ui.StrengthenBtn.gameObject.SetActive(true);
        
        bool grayFlag = !TacticalCfgHelper.IsTacCanUpgrade(newSeletedEquipId);
        if (grayFlag)
        {
            UIHelper.SetBtnToColor(ui.StrengthenBtn, ButtonColor.Gray);
            UIHelper.SetText2DOutlineColorGray(strengthenBtnTxtOutline);
            return;
        }

        UIHelper.ResetBtnColor(ui.StrengthenBtn);
        UIHelper.ResetText2DOutlineColor(strengthenBtnTxtOutline);
    }

    private void OnTakeOffBtnClick()
    {
        var tacticalMgr = GameEntity.DataCtrl.Tactical;
        bool isDressed = tacticalMgr.IsTacticalDressed(newSeletedEquipId);
        if (!isDressed)
            return;

        // Take-off acts on the inspected id, not the top or bottom one, and stops if that tactical
        // is not dressed or has no slot.
        int currSeletcSlot = TacticalCfgHelper.GetSlotIndexByTacticalId(newSeletedEquipId);
        if (currSeletcSlot < 0)
            return;

        GameEntity.Tactical.UnEquip(currSeletcSlot);
    }

    private void OnDressBtnClick()
    {
        int slotIndex = -1;
        // A top id of 0 or less means no slot was chosen, so the first empty slot is used. A
        // result below 0 means there is no slot, and nothing happens.
        if (topSelectedEquipId <= 0)
        {
            slotIndex = TacticalCfgHelper.GetFirstEmptySlotIndex();
        }
        else
        {
            slotIndex = TacticalCfgHelper.GetSlotIndexByTacticalId(topSelectedEquipId);
        }

        if (slotIndex >= 0)
        {
            GameEntity.Tactical.Equip(slotIndex, bottomSelectedEquipId);

            // The guide check runs only after an equip request is sent.
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterClickEuipTactical);
        }
    }

    private void OnStrengthenBtnClick()
    {
        GameEntity.Tactical.Enhance(newSeletedEquipId, false);
    }
}
