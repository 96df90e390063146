/*
 * Shows the personal contribution panel. It builds one award node for each personal config level
 * and shows how many submit tokens the player holds against the commit unit. Committing tokens
 * raises the player's personal rose count. The progress slider works as in the global panel:
 * UpdateProgress chooses a node and an x offset, and OnScrollViewValueChanged turns them into the
 * slider value on every scroll. A commit plays a fly animation, then after one second commits only
 * whole units and pulses Rect. Refreshes come from a tab-change event with index 0 and from a
 * coin-count event.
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
public class UIBirthdayOnePersonal : UIElement
{
	[UIViewBinding] private uiUIBirthdayOnePersonal ui;
	
	/// <summary>
	/// Assigned from outside; the delayed commit callback scales it, so it must be set before a
	/// commit finishes.
	/// </summary>
	public RectTransform Rect { get; set; }	
	
	private readonly List<UIBirthdayOneServerSubmitProgressAward> awardList = new List<UIBirthdayOneServerSubmitProgressAward>();
	
	private RectTransform sliderRect;
	private RectTransform followTrans;
	private float offsetX;

	protected override async ETTask OnAwake()
	{
		sliderRect = ui.Slider.GetComponent<RectTransform>();
		ui.DecorateButton.AddListener(OnClickCommit);
		ui.ScrollView.onValueChanged.AddListener(OnScrollViewValueChanged);

		var personalConfigList=BirthdayOneConfigHelper.GetAllPersonalConfig();
		foreach (Data_BirthdayOneSubmitPersonal personalConfig in personalConfigList)
        {
	        var elem = await GameEntity.UICtrl.CreateElement<UIBirthdayOneServerSubmitProgressAward>(ui.ScrollView.content,
                "Assets/ResBundles/Prefabs/UI/BirthdayOne/BirthdayOneServerSubmit/UIBirthdayOneServerSubmitProgressAward.prefab");
	        elem.InitView(personalConfig);
	        awardList.Add(elem);
        }
		LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ScrollView.content);
	}

	protected override void OnDestroy()
	{
		awardList.ForEach(e => e.Destroy());
		awardList.Clear();
	}

	public void UpdateView()
	{
		// Flying submit tokens are aimed at the prop background.
		GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.BirthdayOneSubmitToken, ui.PropBackground.transform);
		
		UpdateRoseCount();
		UpdateRoseLevel();
		UpdateProgress();
	}

	private void UpdateRoseCount()
	{
		var hasCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.BirthdayOneSubmitToken);
		var targetCount = BirthdayOneConfigHelper.constConfig.CommitUnitCount;
		// Green when at least one commit unit is held, red otherwise; for example 7/10 is red and
		// 12/10 is green.
		ui.PropCount.SetText(hasCount >= targetCount
            ? "<color=#50FF50>" + UnitUtils.ConvertCurrencyFormat(hasCount) + "</color>" + "/" + UnitUtils.ConvertCurrencyFormat(targetCount)
            : "<color=#FF5050>" + UnitUtils.ConvertCurrencyFormat(hasCount) + "</color>" + "/" + UnitUtils.ConvertCurrencyFormat(targetCount));
	}

	private void UpdateRoseLevel()
	{
		ui.LevelText.SetCurrencyCountText(GameEntity.DataCtrl.BirthdayOne.PersonalRoseCount);
    }

	private void UpdateProgress()
	{
		var scrollViewValue = ui.ScrollView.normalizedPosition;
		// Node positions are read with the content scrolled to its start, and the saved position
		// is restored afterwards.
		ui.ScrollView.normalizedPosition = new Vector2(0, 0);
		var currentCfg = BirthdayOneConfigHelper.GetCurrentPersonalCfg();
		int currentLevel = currentCfg == null ? 0 : currentCfg.Lv;
		var currentRoseCount = GameEntity.DataCtrl.BirthdayOne.PersonalRoseCount;

		for (int i = 0; i < awardList.Count; i++)
		{
			var award = awardList[i];
			award.UpdateView(currentRoseCount);

			if (i == 0 && currentLevel <= 0)
			{
				followTrans = award.GetNodeTrans();

				var rect = sliderRect.rect;
				var sliderX = sliderRect.InverseTransformPoint(followTrans.position).x - rect.xMin;
				var firstCfg = BirthdayOneConfigHelper.GetPersonalConfigByLevel(1);
				// Before level 1 the fill covers only the reached share of the way to the first
				// node: 25 of 100 candies fills a quarter of that distance.
				var deltaPercent = Mathf.Clamp01((float)(firstCfg.CandyCount - currentRoseCount) / (float)firstCfg.CandyCount);
				offsetX = -deltaPercent * sliderX;
				continue;
			}

			if (i == awardList.Count - 1 && currentLevel >= award.Lv)
			{
				followTrans = award.GetNodeTrans();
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
					var nextCfg = BirthdayOneConfigHelper.GetPersonalConfigByLevel(currentLevel + 1);
					// Between levels the fill moves from the current node toward the next in step
					// with candies: levels at 200 and 500 with 350 candies give 0.5, half the node
					// spacing.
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
		// Called directly so the slider reflects the restored scroll position at once.
		OnScrollViewValueChanged(default);
	}

	private void OnScrollViewValueChanged(Vector2 value)
	{
		if (followTrans == null) return;
		var pos = followTrans.position;
		var localPos = sliderRect.InverseTransformPoint(pos);
		var rect = sliderRect.rect;
		// Fraction of the slider width at which the followed point lies; a point left of the
		// slider clamps to 0.
		float val = Mathf.Clamp01((localPos.x - rect.xMin + offsetX) / rect.width);
		ui.Slider.value = val;
	}

	private void OnClickCommit()
	{
		var currentRoseCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.BirthdayOneSubmitToken);
		var targetRoseCount = BirthdayOneConfigHelper.constConfig.CommitUnitCount;
		if (currentRoseCount <  targetRoseCount)
		{
			GameEntity.TipCtrl.Tip("BirthdayCake_5", 600, 700);
			return;
		}
		GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.BirthdayOneSubmitToken, ui.DecorateButton.transform.position, 5, ui.LevelText.rectTransform, true);
		// The token count captured at click time is committed once the fly animation has had a
		// second to play.
		GameEntity.TimerCtrl.Delay(1f, () =>
		{
			// Only whole units are committed: 23 tokens with a unit of 10 commit 20, leaving 3.
			var commitCount = currentRoseCount - ( currentRoseCount % targetRoseCount );
			GameEntity.BirthdayOne.CommitPersonalCandies((int)commitCount);
			// Any running tween on Rect is killed so repeated commits do not stack their scale
			// pulses.
			Rect.DOKill();
			Rect.DOScale(Vector3.one * 1.25f, 0.15f).OnComplete(() => {
				Rect.DOScale(Vector3.one, 0.1f);
			});
        });
    }

	[EventBinding("BirthdayOne_SubmitTabChange")]
    private void OnBirthdayOneSubmitTabChange(BaseEventArgs args)
	{
		if(args is not EventArgsOne<int> eventArgsOne) return;
		if(eventArgsOne.param1 != 0) return;
		UpdateView();
	}

    [EventBinding("Event_FestivalActivityCoinNumChanged")]
	private void OnBirthdayOneSubmitCandiesNumChanged(BaseEventArgs args)
	{
        if (!IsOpening) return;
        if (args is not EventArgsThree<int, bool, double> eventArgsOneThree) return;
		// Only the count text is refreshed, and only while the panel is open and the event's first
		// value is 1023.
		if (eventArgsOneThree.param1 == 1023)
		{
            UpdateRoseCount();
		}
	}
}
#endregion
