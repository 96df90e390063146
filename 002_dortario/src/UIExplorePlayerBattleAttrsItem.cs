/*
 * Lists the player's battle attributes as label/value text pairs and opens a detailed player data
 * window on click. At awake it collects one Text per child of AttrGroup, then fills each one from
 * the player battle info using the attribute at the same position in attrList. It rewrites
 * everything when the player info changes or the language changes.
 */
using Dortario.Framework;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIExplorePlayerBattleAttrsItem : UIElement
{
    [UIViewBinding]
    private uiUIExplorePlayerBattleAttrsItem ui;

    /// <summary>
    /// Order matters: child i of AttrGroup displays attrList[i], so this list's order must match
    /// the children's order in the prefab.
    /// </summary>
    private List<BattleAttributeEnum> attrList = new List<BattleAttributeEnum>() {
        BattleAttributeEnum.HP,
        BattleAttributeEnum.ATK,
        BattleAttributeEnum.DODGE,
        BattleAttributeEnum.COMBO,
        BattleAttributeEnum.CRIT,
        BattleAttributeEnum.STUN,
        BattleAttributeEnum.REGEN,
        BattleAttributeEnum.STEAL,
        BattleAttributeEnum.POISON
    };

    private List<UnityEngine.UI.Text> attrItemList = new List<UnityEngine.UI.Text>();

    protected override async ETTask OnAwake() {
        AddListener();
        InitAttrItemList();
        UpdateAttrGroup();
    }

    protected override void OnDestroy() {

    }

    private void AddListener() {
        ui.PlayerDataBtn.onClick.AddListener(OnPlayerDataBtnClick);
    }

    private void InitAttrItemList() {
        for (int i = 0; i < ui.AttrGroup.childCount; i++) {
            // Each child is expected to carry a Text component whose own first child holds the
            // value text.
            attrItemList.Add(ui.AttrGroup.GetChild(i).GetComponent<Text>());
        }
    }

    private void UpdateAttrGroup() {
        for (int i = 0; i < attrItemList.Count; i++) {
            var cfg = BattleAttributeCfgHelper.GetAttrCfg(attrList[i]);
            double value = BattleCfgHelper.PlayerBattleInfo.GetValueByAttribute(attrList[i]);
            string valueStr = "";

            if (cfg.AttrType == AttributeType.Basic) {
                // Basic attributes go through the currency-style formatter; all other types are
                // shown as percentages.
                valueStr = UnitUtils.ConvertCurrencyFormatDynamic(value, false, false);
            }
            else {
                // Rounded to two decimals with a percent sign, for example 3.14159 becomes "3.14%"
                // and 7.5 becomes "7.5%".
                valueStr = System.Math.Round(value, 2).ToString() + "%";
            }

            // The label carries only the localized name and a colon, which is why a language
            // change needs this whole method to run again.
            attrItemList[i].SetText($"{BattleAttributeCfgHelper.GetAttrName(attrList[i])}: ");
            attrItemList[i].transform.GetChild(0).GetComponent<Text>().SetText(valueStr);
        }
    }

    private void OnPlayerDataBtnClick() {
        GameEntity.UICtrl.OpenWindow<UIPlayerDataWindow>(win => win.InitView(BattleCfgHelper.PlayerBattleInfo));
    }

    [EventBinding("Battle_PlayerInfo_Change")]
    private void OnPlayerInfoChange(BaseEventArgs args) {
        UpdateAttrGroup();
    }

    [EventBinding("Event_Change_Language")]
    private void OnLanguageChange(BaseEventArgs args) {
        UpdateAttrGroup();
    }
}
