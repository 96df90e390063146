/*
 * Drives the activity terrain's phase progress display. One of two sliders, picked by the terrain
 * config's progress bar type, shows how much of the current phase's score range has been earned,
 * and a label shows the phase number. Normal bars fill as the score grows, while Hp bars drain.
 * Score-change events refresh the bar, but phase-upgrade and language events refresh only the
 * label. PlayResetHpAnim lets a caller animate an Hp bar refilling before it settles on the real
 * value.
 */
using DG.Tweening;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class ActTerrPhaseProgress:UIElement
{
    [UIViewBinding]
    private uiActTerrPhaseProgress ui;

    protected override async ET.ETTask OnAwake()
    {
        updateProgress();
        UpdatePhaseTxt();
    }

    protected override void OnDestroy()
    {
    }
    public void HidePhaseTxt()
    {
        ui.phaseTxt_MyText.SetActive(false);
    }

    public void ShowPhaseTxt()
    {
        ui.phaseTxt_MyText.SetActive(true);
    }
    public void PlayResetHpAnim(float duration)
    {
        Data_ActivityTerrain data = ActivityTerrainCfgHelper.GetActivityTerrainCfg(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        // Only Hp-type bars animate; a Normal bar is left untouched.
        if (data.ProgressBarType != (int)EProgressBarType.Hp)
        {
           return;
        }
        
        float _progressTargetValue = 1;
        // Snapping to empty first makes the tween always run from 0 to 1 over duration; OnComplete
        // then swaps the full bar for the real remaining value.
        ui.sliderHpBar.value = 0;
        ui.sliderHpBar.DOValue(_progressTargetValue, duration).OnComplete(() =>
        {
            var value = getCurProgressValue();
            ui.sliderHpBar.value = value;
        });
    }
    
    void updateProgress()
    {

        Data_ActivityTerrain data = ActivityTerrainCfgHelper.GetActivityTerrainCfg(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        // Only the slider that matches the type is shown; for any other type both stay hidden and
        // no value is set.
        ui.ProgressBar.SetActive(data.ProgressBarType == (int)EProgressBarType.Normal);
        ui.sliderHpBar.SetActive(data.ProgressBarType == (int)EProgressBarType.Hp);
        if (data.ProgressBarType == (int)EProgressBarType.Normal)
        {
            ui.imgProgressBar.SetColor(data.ProgressBarColor.HexToColor(1));
            var value = getCurProgressValue();
            ui.ProgressBar.value = value;
        }
        else if (data.ProgressBarType == (int)EProgressBarType.Hp)
        {
            ui.imgHpBar.SetColor(data.ProgressBarColor.HexToColor(1));
            var value = getCurProgressValue();
            ui.sliderHpBar.value = value;
        }
    }

    float getCurProgressValue()
    {
        float value = 0;
        int curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        // Each phase's range starts at the previous phase's target score, and phase 1 or lower
        // starts at 0.
        double preProgressValue = curPhase - 1 > 0 ? ActTerrMilestoneCfgHelper.GetTargetScoreByPhase(curPhase - 1) : 0;
        double sp1 = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore - preProgressValue;
        double sp2 = ActTerrMilestoneCfgHelper.GetTargetScoreByPhase(curPhase) - preProgressValue;
        Data_ActivityTerrain data = ActivityTerrainCfgHelper.GetActivityTerrainCfg(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
        // Example: a previous target of 100, a current target of 250 and a score of 160 give
        // 60/150 = 0.4 for Normal and 0.6 for Hp; any other type returns 0.
        if (data.ProgressBarType == (int)EProgressBarType.Normal)
            value = (float)(sp1 / sp2);
        else if (data.ProgressBarType == (int)EProgressBarType.Hp)
            value = 1f - (float)(sp1 / sp2);
        return value;
    }
    
    void UpdatePhaseTxt()
    {
        int curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        ui.phaseTxt_MyText.SetTextID("ActTerrain_13", curPhase);
    }

    [EventBinding("ActivityTerrain_MilestoneScoreChange")]
    void onMilestoneScoreChange(BaseEventArgs args)
    {
        updateProgress();
    }

    [EventBinding("ActivityTerrain_MilestoneUpgradePhase")]
    void OnUpgradePhase(BaseEventArgs args)
    {
        UpdatePhaseTxt();
    }

    [EventBinding("Event_Change_Language")]
    void OnLanguageCHange(BaseEventArgs args)
    {
        UpdatePhaseTxt();
    }
}
