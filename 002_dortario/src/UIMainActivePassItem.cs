/*
 * Drives the main-screen activity pass button: its visibility, collection or finish badge,
 * background icon and spine, counter text and red dot. All five parts refresh on awake and after
 * the end reward is collected. Pass state, reward, exp, level and VIP events refresh every part
 * except visibility, and the state event also reruns visibility through a separate handler. A
 * click collects the end reward when one is pending, or otherwise opens the pass window while the
 * pass is Open.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIMainActivePassItem : UIElement
{
    [UIViewBinding]
    uiUIMainActivePassItem ui;

    protected override async ET.ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        // Visibility is set first; the other four calls only change what the entry displays.
        InitView();
    }

    protected override void OnDestroy()
    {
    }

    private void InitView()
    {
        UpdateSelfShow();
        UpdateCollection();
        UpdateIconBg();
        UpdateCountdown();
        UpdateRedDot();
    }

    /// <summary>
    /// 战令是否完成
    /// </summary>
    private void UpdateCollection()
    {
        int levelToGet = 0;
        var haveAnyLevelCanGetReward = ActivityPassCfgHelper.IsAnyRewardCanGet(out levelToGet);
        var curPassID = GameEntity.DataCtrl.ActivityPass.CurPassId;
        var curLevel = GameEntity.DataCtrl.ActivityPass.CurrentLevel;
        var lastLevel = ActivityPassCfgHelper.GetPassMaxLevel(curPassID);
        var lastLevelCanGet = GameEntity.DataCtrl.ActivityPass.IsNormalGetReward(lastLevel) ||
                              (GameEntity.DataCtrl.ActivityPass.IsVip && GameEntity.DataCtrl.ActivityPass.IsVipGetReward(lastLevel));
        // The pass counts as complete at the max level when no level is claimable and the max
        // level's normal reward passes IsNormalGetReward, or, for a VIP, its VIP reward passes
        // IsVipGetReward.
        var isPassComplete = curLevel == lastLevel && !haveAnyLevelCanGetReward && lastLevelCanGet;

        // The two badges are mutually exclusive. They are set before the config check, so a
        // missing config skips only the sprite change.
        ui.imgCollection.SetActive(!isPassComplete);
        ui.imgFinish.SetActive(isPassComplete);

        var cfg = ActivityPassCfgHelper.GetActivityPassCfg(GameEntity.DataCtrl.ActivityPass.CurPassId);
        if (cfg == null) return;
        ui.imgCollection.SetSpritePath(cfg.CollectionIconPath);
    }

    private void UpdateIconBg()
    {
        var haveAnyLevelCanGetReward = ActivityPassCfgHelper.IsAnyRewardCanGet(out var levelToGet);
        // The _2 sprite and the spine are used while any level has a reward to get; otherwise the
        // _1 sprite is shown and the spine is hidden.
        ui.imgIconBg.SetSpritePath(haveAnyLevelCanGetReward
            ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_Main_ActivePass_2.png"
            : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_Main_ActivePass_1.png");
        ui.spineHaveReward.SetActive(haveAnyLevelCanGetReward);
    }

    //是否开启战令入口
    private void UpdateSelfShow()
    {
        // While the system is locked, the entry stays hidden whatever the pass state is.
        if (!GameEntity.ActivityPass.IsSystemUnlock)
        {
            ui.SetActive(false);
            return;
        }

        switch (GameEntity.ActivityPass.State)
        {
            case ActivityPassState.Open:
                ui.SetActive(true);
                break;
            // Once the pass is not open, the entry stays visible only while an end reward waits to
            // be collected. A state outside these three cases leaves the active flag unchanged.
            case ActivityPassState.None:
            case ActivityPassState.Close:
                ui.SetActive(GameEntity.ActivityPass.HaveRewardCanGet);
                break;
        }
    }

    private void UpdateCountdown()
    {
        // A pending end reward replaces the counter with a fixed text ID. In any state other than
        // Open, countDownStr stays empty and the text is cleared.
        if (GameEntity.ActivityPass.HaveRewardCanGet)
        {
            ui.txtCountDown.SetTextID("ActRanking_6");
            return;
        }

        string countDownStr = "";
        switch (GameEntity.ActivityPass.State)
        {
            case ActivityPassState.Open:
                var haveAnyLevelCanGetReward = ActivityPassCfgHelper.IsAnyRewardCanGet(out var levelToGet);
                var curPassID = GameEntity.DataCtrl.ActivityPass.CurPassId;
                var curLevel = GameEntity.DataCtrl.ActivityPass.CurrentLevel;
                var curExp = GameEntity.DataCtrl.ActivityPass.AllExp;
                var isVip = GameEntity.DataCtrl.ActivityPass.IsVip;
                var lastLevel = ActivityPassCfgHelper.GetPassMaxLevel(curPassID);
                var lastLevelCanGet = GameEntity.DataCtrl.ActivityPass.IsNormalGetReward(lastLevel) ||
                                      (isVip && GameEntity.DataCtrl.ActivityPass.IsVipGetReward(lastLevel));
                var isPassComplete = curLevel == ActivityPassCfgHelper.GetPassMaxLevel(curPassID) && !haveAnyLevelCanGetReward &&
                                     lastLevelCanGet;

                if (isPassComplete)
                {
                    countDownStr = GameEntity.LanguageCtrl.GetById("Common_46");
                }
                else if (haveAnyLevelCanGetReward)
                {
                    // beginLevel stays 1 when no level the loop checks is missing a reward.
                    var beginLevel = 1;
                    //当前等级是最大等级且有满值的exp时，说明等级将要变动，注意不是升满,应该按curLevel+1处理
                    if ((curLevel == ActivityPassCfgHelper.GetPassMaxLevel(curPassID)) && curExp >= ActivityPassCfgHelper.GetPassMaxExp(curPassID))
                    {
                        // Raising curLevel lets the loop below, which stops before curLevel, also
                        // check the max level. With a max of 30, it checks levels 1 to 30 instead
                        // of 1 to 29.
                        curLevel += 1;
                    }
                    for (int i = 1; i < curLevel; i++) //因为curlevel一定能领，先别查了，查下上一级就行
                    {
                        if (!GameEntity.DataCtrl.ActivityPass.IsNormalGetReward(i))
                        {
                            beginLevel = i;
                            break;
                        }

                        if (isVip && !GameEntity.DataCtrl.ActivityPass.IsVipGetReward(i))
                        {
                            beginLevel = i;
                            break;
                        }
                    }

                    // The previous level's LevelNeed is subtracted from this level's to give the
                    // span. With LevelNeed 300 for level 2, 500 for level 3 and beginLevel 3, the
                    // text reads 200/200.
                    var shouldAddExp = beginLevel > 1 ? ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, beginLevel - 1).LevelNeed : 0;
                    var max = ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, beginLevel).LevelNeed;
                    countDownStr = $"{max - shouldAddExp}/{max - shouldAddExp}";
                }
                else
                {
                    // Level 0 is treated as level 1. With curExp 350 at level 3 and the LevelNeed
                    // values above, the text reads 50/200.
                    var lvRealData = curLevel == 0 ? 1 : curLevel;
                    var shouldAddExp = lvRealData > 1 ? ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, lvRealData - 1).LevelNeed : 0;
                    var max = ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(curPassID, lvRealData).LevelNeed;
                    countDownStr = $"{curExp - shouldAddExp}/{max - shouldAddExp}";
                }
                break;
        }

        ui.txtCountDown.SetText(countDownStr);
    }

    private void UpdateRedDot()
    {
        // Uses the same check as the background icon, so the red dot and the _2 sprite appear
        // together.
        ui.RedDot.SetActive(ActivityPassCfgHelper.IsAnyRewardCanGet(out var levelToGet));
    }

    private void OnClick()
    {
        // A pending end reward takes priority over opening the window. In None or Close with
        // nothing to collect, the click does nothing.
        if (GameEntity.ActivityPass.HaveRewardCanGet)
        {
            GameEntity.ActivityPass.GetActivityEndReward();
        }
        else if (GameEntity.ActivityPass.State == ActivityPassState.Open)
        {
            GameEntity.UICtrl.OpenWindow<UIActivityPassWindow>();
        }
    }

    #region Events

    /// <summary>
    /// 活动状态改变
    /// </summary>
    [Dortario.Framework.EventBinding("ActivityPass_ActivityStateChange")]
    [SystemStatusEventBinding(SystemIDEnum.ActivityPass)]
    private void onActivityPassStateChange(BaseEventArgs arg)
    {
        // Refreshes only visibility. The same state event is also bound to onUpdateRedDot, which
        // refreshes the other four parts.
        UpdateSelfShow();
    }

    [Dortario.Framework.EventBinding("ActivityPass_AcitivityEndRewardGet")]
    private void OnActivityEndRewardGet(BaseEventArgs arg)
    {
        // Reruns all five refreshes, including visibility, which in None or Close depends on the
        // end reward still being pending.
        InitView();
    }

    [Dortario.Framework.EventBinding("ActivityPass_ActivityStateChange")]
    [Dortario.Framework.EventBinding("ActivityPass_GetPassReward")]
    [Dortario.Framework.EventBinding("ActivityPass_PassExp_Change")]
    [Dortario.Framework.EventBinding("ActivityPass_PassLevel_Change")]
    [Dortario.Framework.EventBinding("ActivityPass_BuyPassVip")]
    private void onUpdateRedDot(BaseEventArgs arg)
    {
        UpdateRedDot();
        UpdateCollection();
        UpdateIconBg();
        UpdateCountdown();
    }

    #endregion
}
