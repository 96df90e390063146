/*
 * Fusion attribute panel for one pet. It builds one attribute row per child of AttrGroup and one
 * unlock-condition row per child of Conditions once on awake, and then reuses them. RefreshUI
 * lists each current attribute with its value at the fused quality, shows as many rows as there
 * are attributes and hides the rest. It then shows unlock-condition rows only from a computed
 * start index onward.
 */
using Dortario.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 融合界面宠物属性组
/// </summary>
public class UIPetFuseAttrGroupItem : UIElement
{
	private List<UIPetFuseAttrItem> attrItems = new List<UIPetFuseAttrItem>();
	private List<UIPetAttrUnlockConditionItem> unlockConditionItems = new List<UIPetAttrUnlockConditionItem>();
	#region 交互
	[UIViewBinding]
	private uiUIPetFuseAttrGroupItem ui;
	private int petOnlyId;
	protected override async ET.ETTask OnAwake()
	{
		Init();
	}
	protected override void OnDestroy()
	{
		for (int i = 0; i < attrItems.Count; i++)
		{
			attrItems[i].Destroy();
		}
		for (int i=0; i<unlockConditionItems.Count; i++)
		{
			unlockConditionItems[i].Destroy();
		}
	}
	#endregion
	/// <summary>
	/// Row counts follow the prefab's child counts. Attributes beyond the number of attribute rows
	/// are never shown.
	/// </summary>
	private void Init()
	{
		for (int i=0; i<ui.AttrGroup.childCount; i++)
		{
			Transform child = ui.AttrGroup.GetChild(i);
			UIPetFuseAttrItem attrItem = new UIPetFuseAttrItem();
			attrItem.Awake(child.gameObject);
			attrItems.Add(attrItem);
		}
		for (int i=0; i<ui.Conditions.childCount; i++)
		{
			Transform child = ui.Conditions.GetChild(i);
			UIPetAttrUnlockConditionItem uiPetAttrUnlockCondition = new UIPetAttrUnlockConditionItem();
			uiPetAttrUnlockCondition.Awake(child.gameObject);
			unlockConditionItems.Add(uiPetAttrUnlockCondition);
		}
	}
	public void RefreshUI(int petOnlyId)
	{
		this.petOnlyId = petOnlyId;
		if (petOnlyId < 0) return;
		var cfg = GameEntity.DataCtrl.Pet.GetPetByUid(petOnlyId);
		var petCfg =  PetCfgHelper.GetPetCfg(cfg.Id);
		if (petCfg == null)
		{
			Debug.LogError($"不存在id为{cfg.Id}的宠物配置");
			return;
		}
		//获取当前属性加点
		List<KeyValuePair<BattleAttributeEnum, double>> currAttrWithValues = PetCfgHelper.GetPetAttrWithValues(petOnlyId).ToList();
		//获取当前用于融合的宠物强化属性加点
		List<KeyValuePair<BattleAttributeEnum, double>> nextAttrWithValues = PetCfgHelper.GetPetAttrWithValues(cfg.Id, cfg.Level, PetCfgHelper.GetPetFuseQuality(cfg.Quality)).ToList();
		// nextAttrWithValues is read with the same index, so it must have at least as many entries
		// as the current list.
		for(int i=0; i<attrItems.Count; i++)
		{
			attrItems[i].gameObject.SetActive(i < currAttrWithValues.Count);
			if (i >= currAttrWithValues.Count) continue;
			attrItems[i].RefreshUI(currAttrWithValues[i].Key, currAttrWithValues[i].Value, nextAttrWithValues[i].Value);
		}
		// Rows with an index below count - 3 are hidden. For example, 5 attributes give 2, so
		// condition rows 0 and 1 hide and row 2 on uses UnlockNeedQualitys[3] on. With 3 or fewer
		// attributes, every row shows and row i reads entry i + 1.
		int unlockLength = currAttrWithValues.Count - 3;
		for (int i=0; i<unlockConditionItems.Count; i++)
		{
			unlockConditionItems[i].gameObject.SetActive(i >= unlockLength);
			if (i < unlockLength) continue;
			unlockConditionItems[i].RefreshUI(petCfg.UnlockNeedQualitys[i + 1]);
		}
	}
}
