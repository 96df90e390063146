/*
 * Shows the activity pass entry: a collection icon or finished mark, a background and spine that
 * signal claimable rewards, a progress text and a red dot. InitView and the event handler run the
 * same four updates. Each update reads the pass data and config helpers directly, so they share no
 * state and their order does not matter. Pass reward, exp, level and VIP purchase events all
 * refresh the whole view.
 */
using UnityEngine;
using Dortario.Framework;
using ET;
using Dortario;

public class UIActActivePassItem : UIElement
{
    [UIViewBinding]
    private uiUIActActivePassItem ui;
    
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        InitView();
    }

    protected override void OnDestroy()
    {
    }

    public void InitView()
    {
        UpdateCollection();
        UpdateIconBg();
        UpdateProgress();
        UpdateRedDot();
    }
    
    private void UpdateCollection()
    {
        bool isCollected = false;
        int curLevel = GameEntity.DataCtrl.ActivityPassAct.CurrentLevel;
        int maxLevel = ActivityPassActCfgHelper.GetPassMaxLevel(GameEntity.ActivityPassAct.CurPassId);
        isCollected = ActivityPassActCfgHelper.IsAnyRewardCanGet(out _);
        // Counts as finished only when the top level's normal reward is claimed (or, for VIP, its
        // VIP reward), the player is at max level and nothing is left to claim; e.g. level 30 of
        // 30, reward 30 claimed, none claimable gives true.
        bool isGotAll = (GameEntity.DataCtrl.ActivityPassAct.IsNormalGetReward(maxLevel) || (GameEntity.DataCtrl.ActivityPassAct.IsVip && GameEntity.DataCtrl.ActivityPassAct.IsVipGetReward(maxLevel))) && curLevel == maxLevel && !isCollected;
        ui.imgCollection.SetActive(!isGotAll);
        ui.imgFinish.SetActive(isGotAll);
        // The icons are toggled before this lookup, so a missing pass config only keeps the
        // previous collection sprite.
        var data = ActivityPassActCfgHelper.GetActivityPassCfg(GameEntity.ActivityPassAct.CurPassId);
        if (data == null)
        {
            return;
        }
        ui.imgCollection.SetSpritePath(data.CollectionIconPath);
    }
    
    private void UpdateIconBg()
    {
        bool isCollected = ActivityPassActCfgHelper.IsAnyRewardCanGet(out _);
        // The background uses the _2 sprite while any reward is claimable and the _1 sprite
        // otherwise.
        ui.imgIconBg.SetSpritePath(isCollected ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_Main_ActivePass_2.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_Main_ActivePass_1.png");
        ui.spineHaveReward.SetActive(isCollected);
    }
    
    private void UpdateProgress()
    {
        string num = "";
        var isCollected = ActivityPassActCfgHelper.IsAnyRewardCanGet(out _);
        int passId = GameEntity.ActivityPassAct.CurPassId;
        int curLevel = GameEntity.DataCtrl.ActivityPassAct.CurrentLevel;
        int totalExp = GameEntity.DataCtrl.ActivityPassAct.AllExp;
        bool isVip = GameEntity.DataCtrl.ActivityPassAct.IsVip;
        int maxLevel = ActivityPassActCfgHelper.GetPassMaxLevel(passId);
        bool isGotAll = (GameEntity.DataCtrl.ActivityPassAct.IsNormalGetReward(maxLevel) || (isVip && GameEntity.DataCtrl.ActivityPassAct.IsVipGetReward(maxLevel))) && curLevel == maxLevel && !isCollected;
        // Three text cases: all done shows a localized string, a claimable reward shows the first
        // unclaimed level's exp span as full, and otherwise shows exp progress inside the current
        // level.
        if (isGotAll)
        {
            num = GameEntity.LanguageCtrl.GetById("Common_46");
        }
        else if (isCollected)
        {
            var tmpLevel = 1;
            // At max level with max exp reached, the level is bumped by one so the loop below also
            // checks the top level's rewards.
            if (curLevel == ActivityPassActCfgHelper.GetPassMaxLevel(passId) && totalExp >= ActivityPassActCfgHelper.GetPassMaxExp(passId))
            {
                curLevel++;
            }
            // Finds the lowest level below curLevel with an unclaimed normal reward, or an
            // unclaimed VIP reward for VIP players; tmpLevel stays 1 if none is found.
            for (int i = 1; i < curLevel; i++)
            {
                if (!GameEntity.DataCtrl.ActivityPassAct.IsNormalGetReward(i))
                {
                    tmpLevel = i;
                    break;
                }

                if (isVip && !GameEntity.DataCtrl.ActivityPassAct.IsVipGetReward(i))
                {
                    tmpLevel = i;
                    break;
                }
            }
            // LevelNeed is cumulative exp, so a level's span is its LevelNeed minus the previous
            // one; e.g. 100 at level 2 and 250 at level 3 gives 150/150 for tmpLevel 3.
            float startExp = tmpLevel > 1 ? ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(passId, tmpLevel - 1).LevelNeed : 0;
            float endEx = ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(passId, tmpLevel).LevelNeed;
            num = $"{endEx - startExp}/{endEx - startExp}";
        }
        else
        {
            // Level 0 is treated as level 1, whose start is 0; e.g. at level 3 with LevelNeed 100
            // and 250 for levels 2 and 3, totalExp 180 shows 80/150.
            int curLevelTmp = curLevel == 0 ? 1 : curLevel;
            float startExp = curLevelTmp > 1 ? ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(passId, curLevelTmp - 1).LevelNeed : 0;
            float endEp = ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(passId, curLevelTmp).LevelNeed;
            num = $"{totalExp - startExp}/{endEp - startExp}";
        }
        ui.txtCountDown.SetText(num);
    }

    private void UpdateRedDot()
    {
        ui.RedDot.SetActive(ActivityPassActCfgHelper.IsAnyRewardCanGet(out var task));
    }
    
    private void OnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIActivityPassActWindow>();
    }

    [EventBinding(GameEventDefines.ActivityPassAct_GetPassReward)]
    [EventBinding(GameEventDefines.ActivityPassAct_PassExp_Change)]
    [EventBinding(GameEventDefines.ActivityPassAct_PassLevel_Change)]
    [EventBinding(GameEventDefines.ActivityPassAct_BuyPassVip)]
    private void onUpdateRedDot(BaseEventArgs arg)
    {
        // Same four updates as InitView, with the red dot first.
        UpdateRedDot();
        UpdateCollection();
        UpdateIconBg();
        UpdateProgress();
    }
}
