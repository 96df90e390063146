/*
 * Shows the server-wide progress panel. On awake it creates one award node for each global config
 * level inside the horizontal scroll view. Each refresh updates the shared rose count, the overall
 * percentage, and a slider that tracks progress along those nodes. UpdateProgress picks the node
 * the slider follows and an x offset from it, and OnScrollViewValueChanged turns that node's
 * current position plus the offset into the slider value, keeping the fill aligned as the content
 * scrolls. Both methods share followTrans and offsetX. A tab-change event with index 1 triggers
 * the refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using System.Collections.Generic;
using System;
using Dortario.Game;
using UnityEngine.Events;

#region 脚手架脚本
public class UIBirthdayOneGlobal : UIElement
{
	[UIViewBinding] private uiUIBirthdayOneGlobal ui;
	
	/// <summary>
	/// Award nodes in config order; UpdateProgress relies on this index order to find the first and
	/// last node.
	/// </summary>
	private readonly List<UIBirthdayOneServerSubmitProgressAward> awardList = new List<UIBirthdayOneServerSubmitProgressAward>();
    
	private RectTransform sliderRect;
	/// <summary>
	/// Node the slider fill is aligned to; UpdateProgress sets it and every scroll reads it.
	/// </summary>
	private RectTransform followTrans;
	private float offsetX;

	protected override async ETTask OnAwake()
	{
		sliderRect = ui.Slider.GetComponent<RectTransform>();
		ui.ScrollView.onValueChanged.AddListener(OnScrollViewValueChanged);
        
		// The max-level candy count goes to every node so each label shows its level as a
		// percentage of the final goal.
		Data_BirthdayOneSubmitGlobal config=BirthdayOneConfigHelper.GetMaxLevelGlobalCfg();
		var globalConfigList = BirthdayOneConfigHelper.GetAllGlobalConfig();
		foreach (Data_BirthdayOneSubmitGlobal globalConfig in globalConfigList)
		{
			var elem = await GameEntity.UICtrl.CreateElement<UIBirthdayOneServerSubmitProgressAward>(ui.ScrollView.content,
                "Assets/ResBundles/Prefabs/UI/BirthdayOne/BirthdayOneServerSubmit/UIBirthdayOneServerSubmitProgressAward.prefab", this);
			elem.InitView(globalConfig,config.CandyCount);
			awardList.Add(elem);
		}
		// Rebuilt immediately so node positions are up to date when UpdateProgress reads them.
		LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ScrollView.content.GetComponent<RectTransform>());
	}

	protected override void OnDestroy()
	{
		awardList.ForEach(e => e.Destroy());
		awardList.Clear();
	}

	public void UpdateView()
	{
		UpdateRoseCount();
		UpdateRoseLevel();
		UpdateProgress();
	}

	private void UpdateRoseCount()
	{
		ui.GlobalPropCount.SetCurrencyCountText(GameEntity.DataCtrl.BirthdayOne.GlobalRoseCount);
	}

	private void UpdateRoseLevel()
	{
		int maxLvCandies = BirthdayOneConfigHelper.GetMaxLevelGlobalCfg().CandyCount;
		// Example: 300 roses against a max-level goal of 1200 gives 0.25, shown as 25%; counts
		// past the goal stay at 100%.
		float value = Mathf.Clamp01((float)GameEntity.DataCtrl.BirthdayOne.GlobalRoseCount / (float)maxLvCandies);
		ui.LevelText.SetText($"{(value * 100):F0}%");
    }

	private void UpdateProgress()
	{
		var scrollViewValue = ui.ScrollView.normalizedPosition;
		ui.ScrollView.normalizedPosition = new Vector2(0, 0);
		var currentCfg = BirthdayOneConfigHelper.GetCurrentGlobalCfg();
		int currentLevel = currentCfg == null ? 0 : currentCfg.Lv;
		var currentRoseCount = GameEntity.DataCtrl.BirthdayOne.GlobalRoseCount;

		for (int i = 0; i < awardList.Count; i++)
		{
			var award = awardList[i];
			award.UpdateView(currentRoseCount);

			if (i == 0 && currentLevel <= 0)
			{
				followTrans = award.GetNodeTrans();

				var rect = sliderRect.rect;
				var sliderX = sliderRect.InverseTransformPoint(followTrans.position).x - rect.xMin;
				var firstCfg = BirthdayOneConfigHelper.GetGlobalConfigByLevel(1);
				// Before level 1 the fill stops short of the first node by the share still
				// missing: 25 of 100 candies gives 0.75, so only a quarter of the way to that node
				// is filled.
				var deltaPercent = Mathf.Clamp01((float)(firstCfg.CandyCount - currentRoseCount) / (float)firstCfg.CandyCount);
				offsetX = -deltaPercent * sliderX;
                continue;
            }

			if (i == awardList.Count - 1 && currentLevel >= award.Lv)
			{
				followTrans = award.GetNodeTrans();
				// A large offset pushes the ratio past 1, so the clamp fills the slider completely
				// once the last level is reached.
				offsetX = 999f;
				continue;
			};

			if (award.Lv == currentLevel)
			{
				followTrans = award.GetNodeTrans();

				var nextAward = awardList.Find(x => x.Lv == currentLevel + 1);
				if (nextAward != null)
				{
					var currentLevelPosX = sliderRect.InverseTransformPoint(followTrans.position).x;
					var nextLevelPosX = sliderRect.InverseTransformPoint(nextAward.GetNodeTrans().position).x;
					var nextCfg = BirthdayOneConfigHelper.GetGlobalConfigByLevel(currentLevel + 1);
					var deltaPercent = Mathf.InverseLerp(currentCfg.CandyCount, nextCfg.CandyCount, currentRoseCount);
					offsetX =  deltaPercent * (nextLevelPosX - currentLevelPosX);
                }
				else
				{
					offsetX = 0f;
                }
            }
		}
		ui.ScrollView.normalizedPosition = scrollViewValue;
		OnScrollViewValueChanged(default);
	}

	private void OnScrollViewValueChanged(Vector2 value)
	{
		if (followTrans == null) return;
		var pos = followTrans.position;
		var localPos = sliderRect.InverseTransformPoint(pos);
		var rect = sliderRect.rect;
		float val = Mathf.Clamp01((localPos.x - rect.xMin + offsetX) / rect.width);
		ui.Slider.value = val;
	}

	[EventBinding("BirthdayOne_SubmitTabChange")]
	private void OnBirthdayOneDayTabChange(BaseEventArgs args)
	{
		if (args is not EventArgsOne<int> eventArgsOne) return;
		if (eventArgsOne.param1 != 1) return;
		UpdateView();
	}
}
#endregion
