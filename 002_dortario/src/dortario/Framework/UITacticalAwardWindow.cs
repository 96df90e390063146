/*
 * Shows one tactical card as a reward: name, quality, background, stars, icon, current level,
 * attribute bonuses and HP/ATK. The confirm button closes the window. After the window hides, the
 * callback passed to the two-argument InitView runs once and is then cleared. The star row and the
 * attribute list reuse their existing children and clone the first child when more are needed, so
 * each needs at least one child in the prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;
using System;

namespace Dortario.Framework
{
    [UIWindowConfigBinding((int)UIWindowEnum.UITacticalAwardWindow)]
    public class UITacticalAwardWindow : UIWindow
    {
        [UIViewBinding]
        private uiUITacticalAwardWindow ui;

        /// <summary>
        /// Set only by InitView(int, Action). OnAfterHide invokes it and then nulls it, so each
        /// stored action fires at most once.
        /// </summary>
        private System.Action confirmAction;
        protected override async ETTask OnAwake()
        {
            ui.ComfirmButton.AddListener(ToCloseWindow);
        }
        protected override void OnDestroy()
        {

        }
        protected override async ETTask OnAfterHide()
        {
             // The callback runs after hiding rather than on the button click, so it sees the
             // window already gone.
             confirmAction?.Invoke();
             confirmAction = null;
        }
        //获得卡牌界面
    public void InitView(int tacticalId)
    {
        Data_Tactical data_tactical = TacticalCfgHelper.GetTacticalCfg(tacticalId);
        Data_EquipQuality equip_quality = EquipQualityCfgHelper.GetQualityCfg(data_tactical.Quality);
            // Attribute rows and HP/ATK come from the level 1 config, while the Lv text reads the
            // owned item's level from the data controller.
            Data_Tactical_Lv data_tactical_Lv = TacticalCfgHelper.GetTacLvCfg(tacticalId, 1);
            //刷新名称
            ui.Name.SetTextID(data_tactical.Name);
            //刷新品质
            ui.Quality.SetTextID(equip_quality.Name);
            //刷新背景
        ui.Background.SetSpritePath(equip_quality.TacBgPath);
        //刷新星星
        for (int i = 0; i < Math.Max(ui.StarArea.transform.childCount, equip_quality.StarNum); i++)
        {
            // The loop covers whichever is larger, existing stars or StarNum. With 3 children and
            // StarNum 5, child 0 is cloned twice and all five show. With 5 children and StarNum 3,
            // stars 3 and 4 are hidden.
            if (i >= ui.StarArea.transform.childCount)
            {
                UnityEngine.Object.Instantiate(ui.StarArea.transform.GetChild(0), ui.StarArea.transform);
            }
            // A clone copies child 0's active state, so this line sets every star explicitly.
            ui.StarArea.transform.GetChild(i).gameObject.SetActive(i < equip_quality.StarNum);
        }
        //刷新头像
        ui.Icon.SetSpritePath(data_tactical.IconPath);
            //刷新等级
            ui.Level.SetText(string.Format("Lv.{0}", GameEntity.DataCtrl.Tactical.GetTacticalInfoById(tacticalId).Lv));
            //加成信息（固定属性+属性加成）
            for (int i = 0; i < Math.Max(ui.EquipInfoGroup.transform.childCount, data_tactical_Lv.BattleAttributes.Length); i++)
            {
                if (i >= ui.EquipInfoGroup.transform.childCount)
                {
                    UnityEngine.Object.Instantiate(ui.EquipInfoGroup.transform.GetChild(0), ui.EquipInfoGroup.transform);
                }
                // The same grow-then-toggle scheme as the stars. Rows beyond
                // BattleAttributes.Length are hidden rather than destroyed, so they remain for
                // later calls.
                Transform item = ui.EquipInfoGroup.transform.GetChild(i);
                if (i < data_tactical_Lv.BattleAttributes.Length)
                {
                    item.gameObject.SetActive(true);
                    // Each row must hold its name text as child 0 and its value text as child 1.
                    MyText text_name = item.transform.GetChild(0).GetComponent<MyText>();
                    MyText text_value = item.transform.GetChild(1).GetComponent<MyText>();
                    text_name.SetText(BattleAttributeCfgHelper.GetAttrName(data_tactical_Lv.BattleAttributes[i])+"：");
                    // BattleAttributeNums is read in parallel with BattleAttributes, index for
                    // index.
                    text_value.SetText("+"+BattleAttributeCfgHelper.GetValueStr(data_tactical_Lv.BattleAttributes[i], data_tactical_Lv.BattleAttributeNums[i]));
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
            //持有信息（血量和攻击力）
            ui.Label1.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.HP) + "：");
            ui.Value1.SetText(BattleAttributeCfgHelper.GetValueStr(BattleAttributeEnum.HP, data_tactical_Lv.HP));
            ui.Label2.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.ATK) + "：");
            ui.Value2.SetText(BattleAttributeCfgHelper.GetValueStr(BattleAttributeEnum.ATK, data_tactical_Lv.ATK));
        }
         public void InitView(int tacticalId, Action action)
        {
            // The view is filled first, then the action is stored for OnAfterHide.
            InitView(tacticalId);
            confirmAction = action;
        }   
    }
}
