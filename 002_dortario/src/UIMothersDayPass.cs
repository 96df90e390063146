/*
 * Drives a level pass panel made of a recycling scroll list with one row per pass config, a top
 * bar with the current level and progress, a preview row for an upcoming highlighted level, a line
 * marking the current level in the list, and a premium purchase button. Row objects from
 * UICircularScrollView are wrapped once in UIMothersDayPassItem and cached by object, so a
 * recycled row is re-initialised rather than rebuilt. RefreshView scrolls to the current level and
 * runs every refresh. Level, experience, VIP and focus events each rerun only the parts they
 * affect.
 */
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;

public class UIMothersDayPass : UIElement
{
    /// <summary>
    /// Keyed by the scroll view's row object. Entries are created on first use and destroyed
    /// together in OnDestroy.
    /// </summary>
    private readonly Dictionary<GameObject, UIMothersDayPassItem> passItemDict = new();
    private readonly UIMothersDayPassItem specialPassItem = new();

    [UIViewBinding] private uiUIMothersDayPass ui;
    private UICircularScrollView scrollView;

    protected override async ETTask OnAwake()
    {
        await specialPassItem.Awake(ui.SpecialPassItem.gameObject);
        scrollView = ui.ScrollArea.GetComponent<UICircularScrollView>();
        scrollView.Init(CircularCallBack);
        scrollView.ShowList(MothersDayConfigHelper.PassConfigCount);
        ui.PlusButton.AddListener(OnClickPlusLine);
        // The plus line sits inside the scrolled area at a computed position, so it is recomputed
        // on every scroll change.
        ui.ScrollArea.onValueChanged.AddListener(_ => { RefreshPlusLine(); });
    }

    protected override void OnDestroy()
    {
        passItemDict.Values.ForEach(x => x.Destroy());
        passItemDict.Clear();
        specialPassItem.Destroy();
    }

    public void RefreshView()
    {
        // Levels start at 1, while list indexes start at 0.
        scrollView.MoveToIndex(GameEntity.MothersDay.GetCurrentLevel() - 1);
        RefreshPassLevelAndExp();
        RefreshSpecialPassItem();
        RefreshPlusLine();
        RefreshBuyBtn();
    }

    private void RefreshPassLevelAndExp()
    {
        var allExp = GameEntity.MothersDay.GetAllExp();
        var currLevel = GameEntity.MothersDay.GetCurrentLevel();
        var currConfig = MothersDayConfigHelper.GetPassConfigById(currLevel);
        // ExpToNextLevel is treated as a running total, so progress within a level is total
        // experience minus the previous level's value. For example, previous 200, current 350 and
        // total 260 give 60/150 and a bar at 0.4. Level 1 has no previous value, so the total is
        // used directly.
        if (currLevel == 1)
        {
            ui.Exp.SetText($"{allExp}/{currConfig.ExpToNextLevel}");
            ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01((float)allExp / currConfig.ExpToNextLevel));
        }
        else if (currLevel == MothersDayConfigHelper.GetPassMaxLevel())
        {
            // At the top level the bar is shown full and labelled with the span between the two
            // levels below it. For example, values of 500 and 700 give 200/200.
            var lastLevelAllExp =
                MothersDayConfigHelper.GetPassConfigById(currLevel - 1).ExpToNextLevel -
                MothersDayConfigHelper.GetPassConfigById(currLevel - 2).ExpToNextLevel;
            ui.Exp.SetText($"{lastLevelAllExp}/{lastLevelAllExp}");
            ui.Filler.transform.SetLocalScaleX(1);
        }
        else
        {
            var lastConfig = MothersDayConfigHelper.GetPassConfigById(currLevel - 1);
            var currExp = allExp - lastConfig.ExpToNextLevel;
            var allExpToNext = currConfig.ExpToNextLevel - lastConfig.ExpToNextLevel;
            ui.Exp.SetText($"{currExp}/{allExpToNext}");
            ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01((float)currExp / allExpToNext));
        }

        ui.Level.SetText(currLevel.ToString());
    }

    private void RefreshSpecialPassItem()
    {
        var currLevel = GameEntity.MothersDay.GetCurrentLevel();
        // The first config in id order that is above the current level and has IsShowNext set is
        // previewed, and the loop returns. If none match, the preview is hidden and ClearMask is
        // shown.
        foreach (var config in MothersDayConfigHelper.GetAllPassConfigId()
                     .Select(MothersDayConfigHelper.GetPassConfigById)
                     .Where(config => config.Level > currLevel && config.IsShowNext))
        {
            specialPassItem.SetActivatedState(true);
            specialPassItem.InitView(config, true);
            ui.ClearMask.SetActive(false);

            return;
        }

        specialPassItem.SetActivatedState(false);
        ui.ClearMask.SetActive(true);
    }

    private void RefreshPlusLine()
    {
        var level = GameEntity.MothersDay.GetCurrentLevel();
        if (level >= MothersDayConfigHelper.GetPassMaxLevel())
        {
            ui.PlusLine.SetActive(false);
        }
        else
        {
            ui.PlusLine.SetActive(true);
            var contentY = ui.ScrollArea.content.GetComponent<RectTransform>().anchoredPosition.y;
            var cellHeight = ui.ScrollArea.content.GetChild(0).GetComponent<RectTransform>().rect.height;
            var plusLineHeight = ui.PlusLine.GetComponent<RectTransform>().rect.height;
            ui.PlusLine.GetComponent<RectTransform>().SetAnchoredPosY(-cellHeight * level + plusLineHeight / 2 +
                                                                      contentY);
        }
    }

    private void RefreshBuyBtn()
    {
        if (GameEntity.MothersDay.IsVip())
            ui.BuyPremiumButton_PurchaseButton.SetActive(false);
        else
        {
            ui.BuyPremiumButton_PurchaseButton.SetActive(true);
            ui.BuyPremiumButtonText.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_mothersday_pass));
        }
    }

    private void CircularCallBack(GameObject go, int number)
    {
        UICallbackAsync(go, number).Coroutine();
    }

    private async ETTask UICallbackAsync(GameObject go, int number)
    {
        // A recycled row reuses the item built for its object the first time that object was seen.
        if (!passItemDict.TryGetValue(go, out var passItem))
        {
            passItem = new UIMothersDayPassItem();
            await passItem.Awake(go);
            passItemDict.Add(go, passItem);
        }

        // The row number is passed straight through as the config id.
        passItem.InitView(MothersDayConfigHelper.GetPassConfigById(number), false);
    }

    private void OnClickPlusLine()
    {
        GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>(win =>
            win.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.MothersDay));
    }

    [EventBinding("MothersDay_PassRewardChanged")]
    private void OnGetPassReward(BaseEventArgs args)
    {
        scrollView.UpdateList();
    }

    [EventBinding("MothersDay_PassLevelChanged")]
    [EventBinding("MothersDay_PassExpChanged")]
    private void OnBuyPassExp(BaseEventArgs args)
    {
        // Level or experience changes can alter which rows are locked, the bar, the preview and
        // the plus line. The buy button is left alone.
        scrollView.UpdateList();
        RefreshPassLevelAndExp();
        RefreshSpecialPassItem();
        RefreshPlusLine();
    }

    [EventBinding("MothersDay_PassVipStateChanged")]
    private void OnBuyVip(BaseEventArgs args)
    {
        // VIP changes skip the preview but refresh the premium button.
        scrollView.UpdateList();
        RefreshPassLevelAndExp();
        RefreshPlusLine();
        RefreshBuyBtn();
    }

    [EventBinding("MothersDay_FocusPassBigPrize")]
    private void OnFocusPassBigPrice(BaseEventArgs args)
    {
        scrollView.UpdateList();
        // Brings the first row into view. The rows react to the same event themselves.
        scrollView.MoveToIndex(0);
        RefreshPlusLine();
    }
}
