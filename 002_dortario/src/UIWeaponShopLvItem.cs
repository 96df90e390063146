/*
 * Shows the blueprint shop's level and name, its experience bar, and an upgrade button carrying a
 * red dot. Blueprint, backpack and task events refresh each of these parts on their own. A
 * PlayerPrefs flag "LastState" links the handlers: a rank upgrade end sets it to 1 and a level
 * change sets it to 0. UpdateRedDot reads that flag to decide whether every fifth level may show
 * the dot. On awake the item also registers its own transform as the target for gear-exp fly
 * animations.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIWeaponShopLvItem : UIElement
{
    [UIViewBinding] private uiUIWeaponShopLvItem ui;

    /// <summary>
    /// Read fresh from blueprint data on each access, so the displayed values follow the live
    /// level.
    /// </summary>
    private int lv => GameEntity.DataCtrl.Blueprint.GetLv();
    protected override async ETTask OnAwake()
    {
        ui.BtnUpgradeRank.AddListener(BtnUpgradeRank);
        UpdateUI();
        
        //设置飞行目标位置
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.BuildGearExp,transform);
    }

    protected override void OnDestroy()
    {
    }
    
    private void UpdateUI()
    {
        UpdateName();
        UpdateSlider();
        UpdateRedDot();
    }

    private void UpdateName()
    {
        string shopLvName = BlueprintCfgHelper.GetShopLvName(lv);
        ui.txtShopLv.SetText($"Lv.{lv} {shopLvName}");
    }

    private void UpdateSlider()
    {
        long currentExp = GameEntity.DataCtrl.Blueprint.GetExp();
        long maxExp = BlueprintCfgHelper.GetShopLvUpgradeNeedExp(lv);
        string currentExpText = UnitUtils.ConvertCurrencyFormatDynamic(currentExp);
        string maxExpText = UnitUtils.ConvertCurrencyFormatDynamic(maxExp);
        ui.txtProgress.SetText(currentExpText+"/"+maxExpText);
        // Fill ratio as a float, for example 150 exp of 300 needed gives 0.5.
        ui.Slider.SetValue(currentExp*1.0f/maxExp);
    }

    private void UpdateRedDot()
    {
        // Resets the dot's visibility, sprite and color so the checks below start from the default
        // red state on each refresh.
        ui.imgRedDot.SetActive(false);
        bool IsExpFull = BlueprintCfgHelper.IsShopExpFull();
        int wsLevel = GameEntity.DataCtrl.Blueprint.GetLv();
        Data_Shop_Lv wsLvCfg = BlueprintCfgHelper.GetShopLvCfg(wsLevel);
        bool IsCanDivineStoneFull = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.DivineStone) >= wsLvCfg.UpgradeNeedDivineStone;
        int redColor = 0;
        ui.imgRedDot.SetActive(BlueprintCfgHelper.IsShopRankHasRedDot() || IsAnyTaskHasRed());//蓝图升级任务红点
        ui.imgRedDot.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Redot3.png", false);
        redColor = 0;
        
        // The experience and material checks apply only when no rank or task red dot is already
        // shown.
        if (!ui.imgRedDot.IsActive())
        {
            isRnakLvChange = PlayerPrefs.GetInt("LastState", 0) == 1;
            //满5倍数级判断先置空
            if (wsLevel % 5 == 0 && !isRnakLvChange) {
                BlueprintCfgHelper.setIsCanShowRedDot(ui.imgRedDot.IsActive());
                return;
            } 
            if (IsExpFull) {
                ui.imgRedDot.SetActive(IsExpFull);
                //经验条满的判断升级材料是否足够，只有材料足够了才能升级
                if (!IsCanDivineStoneFull) {
                    // Full exp but too few divine stones: the dot is shown with the alternate
                    // sprite and color 1, which stops the bobbing tween.
                    ui.imgRedDot.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Orgot1.png", false);
                    redColor = 1;
                } else {
                    BlueprintCfgHelper.setIsCanShowRedDot(ui.imgRedDot.IsActive());
                }
            } 
        }
        // With color 0 the bobbing tween is started even when the dot ended up hidden.
        MoveRedDot(redColor);
    }
    //方法：红点上下移动
    private void MoveRedDot(int color) {
        if (color == 0)
        {
            // Skips starting a second infinite tween, since stacked loops would each add 5 units
            // to the motion.
            if(DOTween.IsTweening(ui.imgRedDot.transform, true))
                return;
            float imgY = ui.imgRedDot.transform.localPosition.y;
            // Loops forever between the current Y and 5 units above it, one second each way.
            ui.imgRedDot.transform.DOLocalMoveY(imgY + 5, 1).SetLoops(-1, LoopType.Yoyo);
        }else
        {
            if (DOTween.IsTweening(ui.imgRedDot.transform, true))
                ui.imgRedDot.transform.DORewind(true);
        }
    }

    private void BtnUpgradeRank()
    {
        // At level 100 or above, and only while the max-with-limit check is false, the detail
        // window opens; otherwise the rank promotion window opens.
        if (lv >= 100 && !BlueprintCfgHelper.IsShopLvMaxWithLimit()) {
            GameEntity.UICtrl.OpenWindow<UIBlueprintLevelUpDetailWindow>();
        } else {
            GameEntity.UICtrl.OpenWindow<UIBlueprintRankPromotionWindow>();
        }
    }
    
    private bool IsAnyTaskHasRed()
    {
        IReadOnlyList<int> taskIdList = GameEntity.ShopRankTask.GetCurrentTaskIds();
        // An empty task list yields false. One task that is achievable but not yet completed is
        // enough for true.
        foreach (int taskId in taskIdList)
        {
            bool isAchievable = BlueprintCfgHelper.IsTaskAchievable(taskId);
            var isReceived = GameEntity.DataCtrl.Blueprint.IsTaskCompleted(taskId);
            if (!isReceived && isAchievable)
            {
                return true;
            }
        }
        return false;
    }
    #region event
    
    /// <summary>
    /// Holds the last value read from PlayerPrefs in UpdateRedDot. It is not kept across sessions
    /// by itself.
    /// </summary>
    bool isRnakLvChange = false;
    [EventBinding(GameEventDefines.Blueprint_ShopLv_Change)]
    private void OnShopLvChange(BaseEventArgs args)
    {
        PlayerPrefs.SetInt("LastState", 0);
        PlayerPrefs.Save();
        UpdateUI();
    }
    
    [EventBinding(GameEventDefines.Blueprint_ShopExp_Change)]
    private void OnShopExpChange(BaseEventArgs args)
    {
        UpdateSlider();
    }
    
    [EventBinding(GameEventDefines.ShopRankTask_StatusChange)]
    [EventBinding(GameEventDefines.Blueprint_ShopExp_Change)]
    [EventBinding(GameEventDefines.ShopRankTask_AfterGetTaskAward)]
    private void OnNeedUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
    
    [EventBinding(GameEventDefines.Blueprint_ShopRank_UpgradeEnd)]
    private void OnHappenRankLvChange(BaseEventArgs args)
    {
        PlayerPrefs.SetInt("LastState", 1);
        PlayerPrefs.Save();
        UpdateRedDot();
    }
    
    [EventBinding(GameEventDefines.Event_Change_Language)]
    private void OnLanguageChange(BaseEventArgs args)
    {
        UpdateName();
    }
    
    [EventBinding(GameEventDefines.Event_GamePropsNumChanged)]
    private void OnGamePropsNumChanged(BaseEventArgs args)
    {
        if (args is EventArgsThree<int, bool, double> eventArgs)
        {
            // Only changes to prop id 802 re-evaluate the red dot. Payloads of any other type are
            // ignored.
            if (eventArgs.param1 != 802)
            {
                return;
            }
            UpdateRedDot();
        }
    }
    #endregion
}
