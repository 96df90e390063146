/*
 * Shows the event pass screen: a top bar with level and exp, a circular scroll list with one
 * UIBirthdayOnePassItem per pass config, a pinned special item previewing an upcoming level, a
 * plus line at the current level's boundary in the list, and a premium buy button. OnAwake must
 * finish before RefreshView, because RefreshView uses the scroll view set up there. List rows are
 * created lazily in CircularCallBack and cached per GameObject in passItemDict, and OnDestroy
 * destroys all of them and the special item. Event handlers re-run subsets of the refresh steps.
 */
using ET;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using CircularScrollView;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;

public class UIBirthdayOnePass : UIElement
{
    [UIViewBinding] private uiUIBirthdayOnePass ui;
    private UICircularScrollView scrollView;

    /// <summary>
    /// Keyed by the scroll view's row GameObjects, so each row object gets one element that is
    /// rebound on later callbacks.
    /// </summary>
    private readonly Dictionary<GameObject, UIBirthdayOnePassItem> passItemDict =
        new Dictionary<GameObject, UIBirthdayOnePassItem>();

    /// <summary>
    /// Bound to the SpecialPassItem object outside the scroll list rather than to a recycled row.
    /// </summary>
    private readonly UIBirthdayOnePassItem specialPassItem = new UIBirthdayOnePassItem();

    protected override async ETTask OnAwake()
    {
        await specialPassItem.Awake(ui.SpecialPassItem.gameObject, null);
        scrollView = ui.ScrollArea.GetComponent<UICircularScrollView>();
        scrollView.Init(CircularCallBack);
        scrollView.ShowList(BirthdayOneConfigHelper.PassConfigCount, true);
        ui.PlusButton.AddListener(OnClickPlusLine);
        // The plus line's position depends on the content offset, so it is recomputed on every
        // scroll change.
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
        // Levels are 1-based while scroll indices are 0-based, so level 3 scrolls to index 2.
        scrollView.MoveToIndex(GameEntity.BirthdayOne.GetCurrentLevel() - 1, 4);
        RefreshPassLevelAndExp();
        RefreshSpecialPassItem();
        RefreshPlusLine();
        RefreshBuyBtn();
    }

    /// <summary>
    /// ExpToNextLevel is used as a cumulative threshold, and the text shows exp within the current
    /// level. Example: at level 2, with a previous threshold of 100, a current threshold of 250 and
    /// 180 total exp, the text reads 80/150 and the bar scale is about 0.53.
    /// </summary>
    private void RefreshPassLevelAndExp()
    {
        int totalExp = GameEntity.BirthdayOne.GetAllExp();
        int level = GameEntity.BirthdayOne.GetCurrentLevel();
        Data_BirthdayOnePass currentPassConfig = BirthdayOneConfigHelper.GetPassConfigById(level);
        // At level 1 the total exp is compared directly with the first threshold.
        if (level == 1)
        {
            ui.Exp.SetText($"{totalExp}/{currentPassConfig.ExpToNextLevel}");
            ui.Filler.transform.SetLocalScaleX(UnityEngine.Mathf.Clamp01((float)totalExp /
                                                                         currentPassConfig.ExpToNextLevel));
        }
        else if (level == BirthdayOneConfigHelper.GetPassMaxLevel())
        {
            // At the max level the bar is full, and the text shows the span between the two
            // preceding thresholds as both numerator and denominator.
            Data_BirthdayOnePass nextConfig = BirthdayOneConfigHelper.GetPassConfigById(level - 1);
            Data_BirthdayOnePass preConfig = BirthdayOneConfigHelper.GetPassConfigById(level - 2);
            int cur = nextConfig.ExpToNextLevel - preConfig.ExpToNextLevel;
            ui.Exp.SetText($"{cur}/{cur}");
            ui.Filler.transform.SetLocalScaleX(1);
        }
        else
        {
            var preConfig = BirthdayOneConfigHelper.GetPassConfigById(level - 1);
            int cur = totalExp - preConfig.ExpToNextLevel;
            int max = currentPassConfig.ExpToNextLevel - preConfig.ExpToNextLevel;
            ui.Exp.SetText($"{cur}/{max}");
            ui.Filler.transform.SetLocalScaleX(UnityEngine.Mathf.Clamp01((float)cur / max));
        }

        ui.Level.SetText(level.ToString());
    }

    private void RefreshSpecialPassItem()
    {
        int currentLevel = GameEntity.BirthdayOne.GetCurrentLevel();
        // Picks the first config, in GetAllPassConfigId order, that lies above the current level
        // and has IsShowNext set.
        var curConfig = BirthdayOneConfigHelper.GetAllPassConfigId().Select(BirthdayOneConfigHelper.GetPassConfigById)
            .Where(config =>
                config.Level > currentLevel && config.IsShowNext);
        // The body runs at most once because it returns after the first match; with no match the
        // item is hidden and ClearMask is shown.
        foreach (Data_BirthdayOnePass config in curConfig)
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
        int currentLevel = GameEntity.BirthdayOne.GetCurrentLevel();
        // At or above the max level there is no next-level boundary, so the line is hidden.
        if (currentLevel >= BirthdayOneConfigHelper.GetPassMaxLevel())
        {
            ui.PlusLine.SetActive(false);
            return;
        }

        ui.PlusLine.SetActive(true);
        var currY = ui.ScrollArea.content.GetComponent<RectTransform>().anchoredPosition.y;
        var h = ui.ScrollArea.content.GetChild(0).GetComponent<RectTransform>().rect.height;
        var lineH = ui.PlusLine.GetComponent<RectTransform>().rect.height;
        // Uses the first row's height for every row, puts the boundary of level n at -h*n, and
        // adds lineH/2 and the content offset. Example: h 200, level 3, lineH 40 and currY 100
        // give -600 + 20 + 100 = -480.
        ui.PlusLine.GetComponent<RectTransform>().SetAnchoredPosY(-h * currentLevel + lineH / 2 + currY);
    }

    private void RefreshBuyBtn()
    {
        // Once VIP is owned, the premium purchase button is hidden.
        if (GameEntity.BirthdayOne.IsVip())
        {
            ui.BuyPremiumButton_PurchaseButton.SetActive(false);
            return;
        }

        ui.BuyPremiumButton_PurchaseButton.SetActive(true);
        ui.BuyPremiumButtonText.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_birthdayone_pass));
    }

    /// <summary>
    /// Called by the scroll view for a shown row, where number is used as the pass config id; the
    /// asynchronous init runs fire-and-forget.
    /// </summary>
    private void CircularCallBack(GameObject go, int number)
    {
        async ETTask InitPassItem()
        {
            // The first time a row object appears, its element is awoken and cached; later calls
            // only rebind the config.
            if (!passItemDict.TryGetValue(go, out UIBirthdayOnePassItem passItem))
            {
                passItem = new UIBirthdayOnePassItem();
                await passItem.Awake(go, null);
                passItemDict.Add(go, passItem);
            }

            passItem.InitView(BirthdayOneConfigHelper.GetPassConfigById(number));
        }

        InitPassItem().Coroutine();
    }


    private void OnClickPlusLine()
    {
        // Opens the shared buy-level window in its BirthdayOne mode.
        GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>(win =>
        {
            win.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.BirthdayOne);
        });
    }

    #region EventHandler

    [EventBinding("BirthdayOne_PassRewardChanged")]
    private void OnGetPassReward(BaseEventArgs args)
    {
        scrollView.UpdateList();
    }

    /// <summary>
    /// Both level and exp changes use the same refresh, which leaves out the buy button.
    /// </summary>
    [EventBinding("BirthdayOne_PassLevelChanged")]
    [EventBinding("BirthdayOne_PassExpChanged")]
    private void OnBuyPassExp(BaseEventArgs args)
    {
        scrollView.UpdateList();

        RefreshPassLevelAndExp();
        RefreshSpecialPassItem();
        RefreshPlusLine();
    }

    [EventBinding("BirthdayOne_PassVipStateChanged")]
    private void OnBuyVip(BaseEventArgs args)
    {
        scrollView.UpdateList();
        RefreshPassLevelAndExp();
        RefreshPlusLine();
        RefreshBuyBtn();
    }

    [EventBinding("BirthdayOne_FocusPassBigPrize")]
    private void OnFocusPassBigPrice(BaseEventArgs args)
    {
        scrollView.UpdateList();
        // Scrolls to index 0 so that the level-1 row, which UIBirthdayOnePassItem pulses for this
        // same event, is in view.
        scrollView.MoveToIndex(0, 4);
        RefreshPlusLine();
    }

    #endregion
}
