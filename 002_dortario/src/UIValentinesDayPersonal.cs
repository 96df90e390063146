/*
 * Shows the personal rose-commit page of the Valentine's event. It builds one award entry per
 * personal config and shows the backpack rose count against the commit unit, along with the
 * committed total. It also drives a slider whose fill follows the award node for the current
 * level. UpdateView, run when tab 0 is selected, refreshes all three parts. UpdateProgress picks
 * the node to follow and an offset, and OnScrollViewValueChanged turns that node's position plus
 * the offset into the slider value on each scroll.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIValentinesDayPersonal : UIElement
{
	[UIViewBinding]
	private uiUIValentinesDayPersonal ui;

	/// <summary>
	/// Entries in the order returned by GetAllPersonalConfig; UpdateProgress treats index 0 and the
	/// last index specially.
	/// </summary>
	private readonly List<UIValentinesDayProgressAward> awardList = new List<UIValentinesDayProgressAward>();

	private RectTransform sliderRect;
	/// <summary>
	/// Award node the slider fill follows, and an extra x offset in slider-local units added to its
	/// position; both are set by UpdateProgress, and followTrans stays null until then so scroll
	/// events do nothing.
	/// </summary>
	private RectTransform followTrans;
	private float offsetX;

	public RectTransform Rect { get; set; }

	protected override async ETTask OnAwake()
	{
		sliderRect = ui.Slider.GetComponent<RectTransform>();
		ui.DecorateButton.AddListener(OnClickCommit);
		ui.ScrollView.onValueChanged.AddListener(OnScrollViewValueChanged);

		// 创建奖励条目
		foreach (var config in ValentinesDayCfgHelper.GetAllPersonalConfig())
		{
			var item =
				await GameEntity.UICtrl.CreateElement<UIValentinesDayProgressAward>(ui.ScrollView.content,
					"Assets/ResBundles/Prefabs/UI/ValentinesDay/UIValentinesDayProgressAward.prefab");
			item.InitView(config);
			awardList.Add(item);
		}

		// Forces layout now so entry positions are valid before UpdateProgress reads them.
		LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ScrollView.content);
	}

	protected override void OnDestroy()
	{
		awardList.ForEach(e => e.Destroy());
		awardList.Clear();
	}

	public void UpdateView()
	{
		GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ValentinesDayRose, ui.PropBackground.transform);
		UpdateRoseCount();
		UpdateRoseLevel();
		UpdateProgress();
	}

	private void UpdateRoseCount()
	{
		var roseCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ValentinesDayRose);
		var targetRoseCount = ValentinesDayCfgHelper.constConfig.CommitUnitCount;
		// The count is drawn in one color when it reaches the commit unit and another when short,
		// followed by the unit.
		ui.PropCount.SetText(roseCount >= targetRoseCount
			? $"<color=#50FF50>{UnitUtils.ConvertCurrencyFormat(roseCount)}</color>/{UnitUtils.ConvertCurrencyFormat(targetRoseCount)}"
			: $"<color=#FF5050>{UnitUtils.ConvertCurrencyFormat(roseCount)}</color>/{UnitUtils.ConvertCurrencyFormat(targetRoseCount)}");
	}

	private void UpdateRoseLevel()
	{
		ui.LevelText.SetCurrencyCountText(GameEntity.DataCtrl.ValentinesDay.PersonalRoseCount);
	}

	private void UpdateProgress()
	{
		// Node positions are measured with the view scrolled to its origin, and the user's scroll
		// position is restored afterwards, so offsets don't depend on where the list was scrolled.
		var scrollPosTemp = ui.ScrollView.normalizedPosition;
		ui.ScrollView.normalizedPosition = new Vector2(0, 0);

		var currentConfig = ValentinesDayCfgHelper.GetCurrentPersonalCfg();
		var currentLevel = currentConfig?.Lv ?? 0;
		var roseCount = GameEntity.DataCtrl.ValentinesDay.PersonalRoseCount;
		for (int i = 0; i < awardList.Count; i++)
		{
			UIValentinesDayProgressAward element = awardList[i];
			element.UpdateView(roseCount);
			// Below level 1 the fill follows the first node but stops short by the missing share
			// of level 1's requirement: with CandyCount 100 and 25 roses, targetRatio is 0.75, so
			// the fill reaches a quarter of the way from the slider's left edge to the node.
			if (i == 0 && currentLevel <= 0)
			{
				followTrans = element.GetNodeTrans();
				var rectt = sliderRect.rect;
				var posOffset = sliderRect.InverseTransformPoint(followTrans.position).x - rectt.xMin;
				var config1 = ValentinesDayCfgHelper.GetPersonalConfigByLevel(1);
				var targetRatio = Mathf.Clamp01((float)(config1.CandyCount - roseCount) / config1.CandyCount);
				offsetX = -targetRatio * posOffset;
			}
			else if (i == awardList.Count - 1 && currentLevel >= element.Lv)
			{
				// Past the last level, a large positive offset pushes the clamped ratio toward
				// full.
				followTrans = element.GetNodeTrans();
				offsetX = 999;
			}
			else if (element.Lv == currentLevel)
			{
				// At the current level the offset covers part of the gap to the next node: current
				// CandyCount 100, next 200 and 150 roses give ratio 0.5, half the distance between
				// the two nodes; with no next entry the fill sits on the node.
				followTrans = element.GetNodeTrans();
				var targetlv = awardList.Find(x=>x.Lv == currentLevel + 1);
				if (targetlv != null)
				{
					//计算当前关卡比率
					var currentNodePosX = sliderRect.InverseTransformPoint(followTrans.position).x;
					var targetNodePosX = sliderRect.InverseTransformPoint(targetlv.GetNodeTrans().position).x;
					var config1 = ValentinesDayCfgHelper.GetPersonalConfigByLevel(currentLevel + 1);
					var ratio = Mathf.InverseLerp(currentConfig.CandyCount, config1.CandyCount, roseCount);
					offsetX = ratio * (targetNodePosX - currentNodePosX);
				}
				else
				{
					offsetX = 0;
				}
			}
		}

		ui.ScrollView.normalizedPosition = scrollPosTemp;
		// Applies the new target at once instead of waiting for a scroll event.
		OnScrollViewValueChanged(default);
	}

	private void OnScrollViewValueChanged(Vector2 value)
	{
		if (followTrans == null) return;
		var nodeWorldPos = followTrans.position;
		var nodeLocalPos = sliderRect.InverseTransformPoint(nodeWorldPos);
		var rectt = sliderRect.rect;
		// Fill fraction is the node's distance from the slider's left edge plus offsetX, over the
		// slider width, clamped to 0–1.
		var ratio = Mathf.Clamp01((nodeLocalPos.x - rectt.xMin + offsetX) / rectt.width);
		ui.Slider.value = ratio;
	}

	private void OnClickCommit()
	{
		var currentRoseCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ValentinesDayRose);
		var targetRoseCount = ValentinesDayCfgHelper.constConfig.CommitUnitCount;
		// At least one commit unit of roses is required; otherwise a tip is shown and nothing is
		// sent.
		if (currentRoseCount < targetRoseCount)
		{
			GameEntity.TipCtrl.Tip("RoseGarden_5");
			return;
		}

		GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.ValentinesDayRose, ui.DecorateButton.transform.position,
			5, ui.LevelText.rectTransform, true);
		// Commit waits a second for the fly animation. It uses the count read at click time,
		// rounded down to whole units (23 roses with unit 5 commits 20), then pulses Rect, which
		// must be set before clicking.
		GameEntity.TimerCtrl.Delay(1f, () =>
		{
			var commitRoseCount = currentRoseCount - currentRoseCount % targetRoseCount;
			GameEntity.ValentinesDay.CommitPersonalCandies((int)commitRoseCount);
			//提交物品的动画
			Rect.DOKill();
			Rect.DOScale(Vector3.one * 1.25f, 0.15f).OnComplete(() => { Rect.DOScale(Vector3.one, 0.1f); });
		},true);
	}

	[EventBinding(GameEventDefines.ValentinesDay_TabChange)]
	private void OnValentinesDayTabChange(BaseEventArgs args)
	{
		if (args is not EventArgsOne<int> e1) return;
		// Tab index 0 is this page.
		if(e1.param1 != 0) return;
		UpdateView();
	}

	[EventBinding(GameEventDefines.Event_FestivalActivityCoinNumChanged)]
	private void OnValentinesDayCandiesNumChanged(BaseEventArgs args)
	{
		// The rose count refreshes only while the element is open, and only for the rose prop.
		if (!IsOpening) return;
		if (args is not EventArgsThree<int, bool, double> e3) return;
		if (e3.param1 == (int)PropsIdEnum.ValentinesDayRose)
		{
			UpdateRoseCount();
		}
	}
}
