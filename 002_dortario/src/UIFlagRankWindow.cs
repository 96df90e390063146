/*
 * Shows the flag's level and rank and, for each resistance attribute, its value at the current,
 * next and top rank, along with a button that spends gold thread to raise the rank. InitView
 * stores a flag id and redraws everything. Level and rank are read from flag data on each access,
 * so every redraw reflects the latest state. A purchase does not redraw the window directly; a
 * Flag_Rank_Change event triggers a full redraw and then the upgrade animation on each attribute
 * row.
 */
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(35)]
public class UIFlagRankWindow : UIWindow
{
   [UIViewBinding] private uiUIFlagRankWindow ui;
   
   /// <summary>
   /// The taller height is used while the rank upgrade button is shown, and the shorter one
   /// otherwise.
   /// </summary>
   private const float Height_UpgradeRank = 880;
   private const float Height_Normal = 680;
   
   /// <summary>
   /// Spine animation name, played once without looping on each attribute row after a rank change.
   /// </summary>
   public const string UpgradeAnimName = "start";
   
   /// <summary>
   /// Text and outline color pairs for the gold thread cost: the White pair when the balance covers
   /// it, the Red pair when it falls short.
   /// </summary>
   private readonly Color Color_TxtUpgrade_White = ColorUtils.HexToColor("FFFFFF");
   private readonly Color Color_OutlineUpgrade_White = ColorUtils.HexToColor("6A471E");
   private readonly Color Color_TxtUpgrade_Red = ColorUtils.HexToColor("FC5A55");
   private readonly Color Color_OutlineUpgrade_Red = ColorUtils.HexToColor("661D1B");
   
   private int curLv => GameEntity.DataCtrl.Flag.GetLv();
   private int curRank => GameEntity.DataCtrl.Flag.GetRank();
   private bool isCanUpgradeRank => FlagCfgHelper.IsFlagCanUpgradeRankRegardlessCost();
   
   private int flagId;

   protected override async ETTask OnAwake()
   {
		ui.BtnClose.AddListener(ToCloseWindow);
		ui.BtnUpgradeRank.AddListener(BtnUpgradeRank);
   }
   
   protected override void OnDestroy()
   {
   }

   public void InitView(int flagId)
   {
      // Ids of zero or below fall back to 1, so InitView(0) shows flag 1.
      this.flagId = flagId <= 0 ? 1 : flagId;
      UpdateUI();
   }

   private void UpdateUI()
   {
      UpdateLv();
      UpdateAttrs();
      UpdateHeight();
      UpdateUpgradeRankBtn();
   }

   private void UpdateHeight()
   {
      (ui.MainContent.transform as RectTransform).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, isCanUpgradeRank ? Height_UpgradeRank : Height_Normal);
   }

   private void UpdateLv()
   {
      int maxLv = FlagCfgHelper.GetFlagRankMaxLvLimit(curRank);
      ui.txtLv.SetText($"Rank{curRank}");
      // Multiplying by 1f forces float division, so level 15 of a 30 cap gives 0.5 rather than the
      // integer result 0.
      ui.lvSlider.SetValue((curLv * 1f) / maxLv);
      ui.txtProgress.SetText($"{curLv}/{maxLv}");
   }

   private void UpdateAttrs()
   {
      bool rankIsMax = FlagCfgHelper.IsFlagRankMax();
      // Rows are matched to attributes by order: the i-th Resistance attribute fills child i of
      // #infoNode#, so the prefab needs at least as many children as there are attributes.
      Transform attNode = ui.MainContent.transform.Find("#infoNode#");

      BattleAttributeEnum[] attrEnums =
         BattleAttributeCfgHelper.GetBattleAttrsByAttrType(AttributeType.Resistance);
      int childIdx = 0;
      
      BattleInfo battleInfo = FlagCfgHelper.GetFlagBattleInfo(flagId, curLv, curRank);
      if (rankIsMax)
      {
         foreach (var attrEnum in attrEnums)
         {
            UpdateAttrNodeByBattleAttrEnumRankMax(attNode.GetChild(childIdx++), attrEnum, battleInfo);
         }
      }
      else
      {
         // Next-rank and top-rank stats keep the current level, so each row compares ranks at the
         // same level.
         BattleInfo nextInfo = FlagCfgHelper.GetFlagBattleInfo(flagId, curLv, curRank + 1);
         BattleInfo maxInfo = FlagCfgHelper.GetFlagBattleInfo(flagId, curLv, FlagCfgHelper.GetFlagMaxRank());
         foreach (var attrEnum in attrEnums)
         {
            UpdateAttrNodeByBattleAttrEnum(attNode.GetChild(childIdx++), attrEnum, battleInfo, nextInfo, maxInfo);
         }
      }
   }

   /// <summary>
   /// At top rank a row shows only the name and current value; the arrow, next and max texts are
   /// hidden.
   /// </summary>
   private void UpdateAttrNodeByBattleAttrEnumRankMax(Transform trans, BattleAttributeEnum attrEnum,
      BattleInfo curInfo)
   {
      var txtAttr = trans.Find("name").GetComponent<Text>();
      var txtCurValue = trans.Find("curValue").GetComponent<Text>();
      var arrow = trans.Find("arrow");
      var txtNextValue = trans.Find("nextValue").GetComponent<Text>();
      var txtMaxValue = trans.Find("maxValue").GetComponent<Text>();
      var imgMax = trans.Find("imgMax");
      
      txtAttr.SetText(BattleAttributeCfgHelper.GetAttrName(attrEnum) + ":");
      txtCurValue.SetText(curInfo.GetValueStrByAttribute(attrEnum));
      
      arrow.SetActive(false);
      txtNextValue.SetActive(false);
      txtMaxValue.SetActive(false);
   }
   
   /// <summary>
   /// Shows the name, the current value, an arrow, and the next-rank and max-rank values, turning
   /// back on the parts the top-rank version hides.
   /// </summary>
   private void UpdateAttrNodeByBattleAttrEnum(Transform trans, BattleAttributeEnum attrEnum,
      BattleInfo curInfo, BattleInfo nextInfo, BattleInfo maxInfo)
   {
      var txtAttr = trans.Find("name").GetComponent<Text>();
      var txtCurValue = trans.Find("curValue").GetComponent<Text>();
      var arrow = trans.Find("arrow");
      var txtNextValue = trans.Find("nextValue").GetComponent<Text>();
      var txtMaxValue = trans.Find("maxValue").GetComponent<Text>();
      var imgMax = trans.Find("imgMax");
      
      txtAttr.SetText(BattleAttributeCfgHelper.GetAttrName(attrEnum) + ":");
      txtCurValue.SetText(curInfo.GetValueStrByAttribute(attrEnum));
      
      arrow.SetActive(true);
      txtNextValue.SetActive(true);
      txtNextValue.SetText(nextInfo.GetValueStrByAttribute(attrEnum));
      
      txtMaxValue.SetActive(true);
      txtMaxValue.SetText(maxInfo.GetValueStrByAttribute(attrEnum));
   }

   private void UpdateUpgradeRankBtn()
   {
      ui.BtnUpgradeRank.SetActive(isCanUpgradeRank);
      // The cost is computed and colored even while the button is hidden.
      double needGold = FlagCfgHelper.GetFlagRankUpgradeNeedGoldThread(curRank);
      ui.txtUpgradeRankNeed.SetCurrencyCountText(needGold);
      if (GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.GoldThread, needGold))
      {
         ui.txtUpgradeRankNeed.SetColor(Color_TxtUpgrade_White);
         ui.txtUpgradeRankNeed.GetComponent<Text2DOutline>().OutlineColor = Color_OutlineUpgrade_White;
      }
      else
      {
         ui.txtUpgradeRankNeed.SetColor(Color_TxtUpgrade_Red);
         ui.txtUpgradeRankNeed.GetComponent<Text2DOutline>().OutlineColor = Color_OutlineUpgrade_Red;
      }
   }

   private void PlayUpgradeAnim()
   {
      Transform attNode = ui.MainContent.transform.Find("#infoNode#");
      // Every child of #infoNode# needs an anim child with a SkeletonGraphic; that object is
      // activated before the animation plays.
      for (int i = 0; i < attNode.childCount; i++)
      {
         var anim = attNode.GetChild(i).Find("anim").GetComponent<SkeletonGraphic>();
         anim.gameObject.SetActive(true);
         anim.Play(UpgradeAnimName, 0, false);
      }
   }

   private void BtnUpgradeRank()
   {
      double needGold = FlagCfgHelper.GetFlagRankUpgradeNeedGoldThread(curRank);
      // The rank request goes out only if CostProps reports success; the redraw waits for the rank
      // change event.
      if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.GoldThread, needGold))
      {
         GameEntity.Flag.UpradeRank();
      }
   }
   
   [EventBinding("Flag_Rank_Change")]
   private void OnFlagRankChange(BaseEventArgs args)
   {
      // The redraw runs first so the new values are already in place when the animation plays.
      UpdateUI();
      PlayUpgradeAnim();
   }
}
