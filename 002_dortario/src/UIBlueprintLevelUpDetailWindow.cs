/*
 * Shows the current and next blueprint shop level, the stone cost and experience progress, and
 * performs the level-up. Each refresh reads level and experience from the blueprint data and the
 * cost and requirement from the current level's config. The click handler reads the same values
 * again to validate. A level-up spends stones, subtracts the required experience, raises the level
 * by one, fires change events and closes. The display also refreshes on the experience event and
 * on stone count changes.
 */
using ET;

using Dortario.Framework;
using Dortario.PB;

using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIBlueprintLevelUpDetailWindow)]
public class UIBlueprintLevelUpDetailWindow : UIWindow
{
    [UIViewBinding] private uiUIBlueprintLevelUpDetailWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.PromotionBtn.AddListener(OnUpLevelBtnClick);
        ui.CloseBtn.AddListener(() =>
        {
            ToCloseWindow();
        });
        // Filled in OnAwake, so the window opens showing current values without a separate init
        // call.
        UpdateTextShow();
    }

    protected override void OnDestroy()
    {

    }

    private void UpdateTextShow()
    {
        var curLevel = GameEntity.DataCtrl.Blueprint.GetLv();
        var nextLevel = curLevel + 1;

        ui.CurLevel_MyText.SetText("Lv." + curLevel);
        ui.NextLevel_MyText.SetText("Lv." + nextLevel);
        // Both the stone cost and the experience requirement come from the current level's config,
        // for the step from current to next.
        long upLvNeedStoneCount = BlueprintCfgHelper.GetShopLvCfg(curLevel).UpgradeNeedDivineStone;
        ui.Count.SetCurrencyCountText(upLvNeedStoneCount);
        long upNextLvNeedExp = BlueprintCfgHelper.GetShopLvCfg(curLevel).UpgradeNeedExp;
        long curExp = GameEntity.DataCtrl.Blueprint.GetExp();
        // Progress ratio: 30 of 120 experience gives 0.25.
        ui.ExpProgress.SetValue(1f * curExp / upNextLvNeedExp);
        ui.ExpValue.SetText($"{curExp}/{upNextLvNeedExp}");
        UpdateButtonState(curLevel, upLvNeedStoneCount, upNextLvNeedExp);
    }

    /// <summary>
    /// The cost turns red when stones are short. The button sprite changes only when both stones
    /// and experience are enough, but the button can still be clicked; OnUpLevelBtnClick checks
    /// again and shows a tip.
    /// </summary>
    private void UpdateButtonState(int curLv, long upLvNeedStoneCount, long upNextLvNeedExp)
    {
        double curStone = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.DivineStone, true);
        double curExp = GameEntity.DataCtrl.Blueprint.GetExp();
        if (curStone >= upLvNeedStoneCount)
        {
            ui.Count.SetColor(Color.white);
        }
        else
        {
            ui.Count.SetColor(Color.red);
        }

        if (curStone >= upLvNeedStoneCount && curExp >= upNextLvNeedExp)
        {
            ui.PromotionBtn.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
        }
        else
        {
            ui.PromotionBtn.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
        }
    }

    private void OnUpLevelBtnClick()
    {
        var curLevel = GameEntity.DataCtrl.Blueprint.GetLv();
        long upLvNeedStoneCount = BlueprintCfgHelper.GetShopLvCfg(curLevel).UpgradeNeedDivineStone;
        long upNextLvNeedExp = BlueprintCfgHelper.GetShopLvCfg(curLevel).UpgradeNeedExp;
        double curStone = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.DivineStone, true);
        
        // Experience is checked before stones, so when both are short only the experience tip
        // shows.
        if (GameEntity.DataCtrl.Blueprint.GetExp() < upNextLvNeedExp) //经验条
        {
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Common_176"));
            return;
        }

        if (curStone < upLvNeedStoneCount)
        {
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Common_177"));
            return;
        }
        
        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.DivineStone, upLvNeedStoneCount);
        // Extra experience carries over: 150 experience with a requirement of 120 leaves 30.
        GameEntity.DataCtrl.Blueprint.AddExp(-upNextLvNeedExp);
        GameEntity.DataCtrl.Blueprint.AddLv(1);
        // The experience event also reaches OnCurExpChange in this window, which refreshes it
        // again before it closes.
        GameEntity.EventCtrl.TriggerEvent("Bluprint_ShopExp_Change");
        GameEntity.EventCtrl.TriggerEvent("Blueprint_ShopLv_Change");
        UpdateTextShow();
        ToCloseWindow();
    }

    [EventBinding("Bluprint_ShopExp_Change")]
    private void OnCurExpChange(BaseEventArgs args)
    {
        UpdateTextShow();
    }
    
    
    [EventBinding("Event_GamePropsNumChanged")]
    private void OnGamePropsNumChanged(BaseEventArgs args)
    {
        var eventArgsTwo = args as EventArgsThree<int, bool, double>;
        // param1 carries the props id; changes to anything other than divine stone are ignored.
        if (eventArgsTwo == null || eventArgsTwo.param1 != (int)PropsIdEnum.DivineStone)
        {
            return;
        }
        UpdateTextShow();
    }
}
