/*
 * Shows the activity terrain milestone panel: phase counter, score progress bar, milestone icon
 * and season time left, plus a button that opens the milestone window. updateView recomputes
 * everything from the cumulative phase targets whenever the milestone score changes. showCountDowm
 * refreshes the time text on each countdown event, and only while the activity is open.
 */
using Dortario;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;
using ET;
using DG.Tweening;
using Dortario.Framework;

//Auto Generate
public class UIActMainMilestoneItem : UIElement
{
	[UIViewBinding]
	private uiUIActMainMilestoneItem ui;
	
	protected override async ETTask OnAwake()
	{
		ui.BtnReward.AddListener(OnRewardBtnClick);
		
		showCountDowm();
		updateView();
	}

	protected override void OnDestroy()
	{
	}
	
	public RectTransform GetRewardBoxRtran()
	{
		return ui.BtnReward.image.rectTransform;
	}
	
	private void updateView()
	{
		int curPhase = GameEntity.ActivityTerrain.GetCurPhase();
		int maxPhase = ActTerrMilestoneCfgHelper.GetMaxPhase();	
		ui.txtPhase.SetTextID("ActTerrain_9", string.Format("{0}/{1}", curPhase, maxPhase));
		
		double curPhaseScore = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore;
		double targetScore = ActTerrMilestoneCfgHelper.GetTargetScoreByPhase(curPhase);
		// Targets are cumulative, so the bar covers only the current phase; e.g. targets 1000 and
		// 3000 for phases 1 and 2 with score 1800 in phase 2 give 800 of 2000, a value of 0.4.
		double prePhaseScore = curPhase > 1 ? ActTerrMilestoneCfgHelper.GetTargetScoreByPhase(curPhase - 1) : 0;
		
		double curScore = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore - prePhaseScore;
		double curPhaseChangeScore = ActTerrMilestoneCfgHelper.GetTargetScoreByPhase(curPhase) - prePhaseScore;
		
		int TerrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
		var actTerrainData= ActivityTerrainCfgHelper.GetActivityTerrainCfg(TerrainId);
		
		ui.imgProgressBar.SetColor(ColorUtils.HexToColor(actTerrainData.ProgressBarColor));
		
		// Type 1 shows score/target and fills up. Type 2 shows the score still missing, clamped at
		// 0, and the bar empties as the score rises (0.6 in the example above). Other types leave
		// text and bar as they were.
		if (actTerrainData.ProgressBarType == 1)
		{
			ui.txtProgress_MyText.SetText(UnitUtils.ConvertCurrencyFormatDynamic(curPhaseScore, false, false) + "/" + UnitUtils.ConvertCurrencyFormatDynamic(targetScore, false, false));
			ui.ProgressBar.value = (float)(curScore / curPhaseChangeScore);
		}
		else if (actTerrainData.ProgressBarType == 2)
		{
			double shengyu = targetScore - curPhaseScore;
			if (shengyu < 0)
			{
				shengyu = 0;
			}
			ui.txtProgress_MyText.SetText(UnitUtils.ConvertCurrencyFormatDynamic(shengyu, false, false));
			ui.ProgressBar.value = 1 - (float)(curScore / curPhaseChangeScore);
		}
		string icon_resPath = ActivityTerrainCfgHelper.GetMilestonePointIconPath(TerrainId);
		ui.imgMilestoneIcon.SetSpritePath(icon_resPath);
	}
	
	private void OnRewardBtnClick()
	{
		GameEntity.UICtrl.OpenWindow<UIActTerrMilestoneWindow>();
	}

	private void showCountDowm()
	{
		// When the activity is not open the text keeps its last value.
		if (GameEntity.ActivityTerrain.State == ActivityTerrainState.Open)
		{
			string str = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityTerrain.SeasonEndTime);
			ui.txtLeftTime.SetText(str);
		}
	}

	[EventBinding(GameEventDefines.ActivityTerrain_MilestoneScoreChange)]
	private void onMilestoneScoreChange(BaseEventArgs args)
	{
		updateView();
	}
	
	[EventBinding(GameEventDefines.ActivityTerrain_CountDown)]
	private void OnTimeCountDown(BaseEventArgs args)
	{
		showCountDowm();
	}
}
