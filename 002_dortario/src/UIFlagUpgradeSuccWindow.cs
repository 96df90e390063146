/*
 * Shows the result of a flag level-up: the flag's name, its quality text and colors at the current
 * rank, its icon, and HP and attack before and after the latest level. RefreshUI runs each time
 * the window is shown. It uses the flag in use, falling back to the first unlocked flag and then
 * to the first configured one. The "before" values come from the same rank at one level lower.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine.UI;

[UIWindowConfigBinding(96)]
public class UIFlagUpgradeSuccWindow : UIWindow
{
   [UIViewBinding] private uiUIFlagUpgradeSuccWindow ui;
   
   private Text2DOutline qualityOutline;
   
   protected override async ETTask OnAwake()
   {
      qualityOutline = ui.FlagQuality.GetComponent<Text2DOutline>();
      
      ui.ConfirmBtn.AddListener(ToCloseWindow);
   }

   protected override void OnDestroy()
   {
   }

   protected override async ETTask OnAfterShow(params object[] args)
   {
      RefreshUI();
   }

   private void RefreshUI()
   {
      FlagDataService flagDs = GameEntity.DataCtrl.Flag;
      int flagId = flagDs.GetUsingFlag();
      // An id of zero or below is treated as no flag in use.
      if (flagId <= 0)
      {
         int[] unlockedFlags = GameEntity.DataCtrl.Flag.GetAllUnlockedFlag();
         if (unlockedFlags != null && unlockedFlags.Length > 0)
         {
            flagId = unlockedFlags[0];
         }
         else
         {
            flagId = FlagCfgHelper.GetAllFlags()[0];
         }
      }
      // Without a config for the flag, the window keeps whatever it showed before.
      Data_Flag flagCfg = FlagCfgHelper.GetFlagCfg(flagId);
      if (flagCfg == null) return;
      // 旗帜名称
      ui.FlagName.SetTextID(flagCfg.Name);
      // 旗帜品质
      int rank = flagDs.GetRank();
      Data_Flag_Rank rankCfg = FlagCfgHelper.GetFlagRankCfg(rank);
      
      string qualityName = EquipQualityCfgHelper.GetQualityName(rankCfg.Quality);
      var qualityColor = EquipQualityCfgHelper.GetQualityColor(rankCfg.Quality);
      var qualityOutlineColor = EquipQualityCfgHelper.GetQualityOutlineColor(rankCfg.Quality);
      ui.FlagQuality.SetText(qualityName);
      ui.FlagQuality.color = qualityColor;
      qualityOutline.OutlineColor = qualityOutlineColor;
      // 旗帜头像
      ui.FlagIcon.SetSpritePath(flagCfg.IconPath, false);
      // 旗帜属性
      int lv = flagDs.GetLv();
      // Previous stats use the level minus one at the current rank, so at level 5 the window
      // compares level 4 with level 5.
      BattleInfo preBattleInfo = FlagCfgHelper.GetFlagBattleInfo(flagId, lv - 1, rank);
      BattleInfo currBattleInfo = FlagCfgHelper.GetFlagBattleInfo(flagId, lv, rank);
      SetAttrInfo(ui.Hp, BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.HP), preBattleInfo.Hp.ToString(), currBattleInfo.Hp.ToString());
      SetAttrInfo(ui.Attack, BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.ATK), preBattleInfo.Atk.ToString(), currBattleInfo.Atk.ToString());
   }

   private void SetAttrInfo(UnityEngine.Transform attrItem, string name, string preValue, string currValue)
   {
      // Rows missing from the prefab are skipped.
      if (attrItem == null)  return;
      
      MyText attrName = attrItem.Find("#AttrName").GetComponent<MyText>();
      MyText attrPreValue = attrItem.Find("#PreValue").GetComponent<MyText>();
      MyText attrCurrValue = attrItem.Find("#CurrValue").GetComponent<MyText>();
      
      // The name comes already looked up, and is given a full-width colon.
      attrName.SetText(name + "：");
      // Both values get a leading plus, so 120 becomes +120.
      attrPreValue.SetText("+" + preValue);
      attrCurrValue.SetText("+" + currValue);
   }
   
}
