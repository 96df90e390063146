/*
 * Drives the Easter pass screen: a level and experience bar, a circular list of pass levels, a
 * pinned preview of the next highlighted level, a line for buying levels and a premium button.
 * OnAwake wires up the special item, the scroll view and the listeners. Refresh then scrolls to
 * the current level and redraws every part. Rows are recycled through passItemDict, keyed by
 * GameObject. Pass events redraw only the parts they affect, and each scroll move places the plus
 * line again.
 */
using System;
using System.Collections.Generic;
using ET;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;

public class UIEasterPassContent : UIElement
{
    [UIViewBinding]
    private uiUIEasterPassContent ui = null;
    
    /// <summary>
    /// Keyed by recycled row GameObject, so each row object owns one item view.
    /// </summary>
    private readonly Dictionary<GameObject, UIEasterPassItem> passItemDict = new Dictionary<GameObject, UIEasterPassItem>();
    /// <summary>
    /// Bound to a fixed object outside the scroll list, not to a recycled row.
    /// </summary>
    private UIEasterPassItem specialPassItem;

    private CircularScrollView.UICircularScrollView circularScrollView;
    
    protected override async ETTask OnAwake()
    {
        if (specialPassItem == null)
        {
            specialPassItem = new UIEasterPassItem();
        }
        // Awake runs even when the item already existed.
        await specialPassItem.Awake(ui.UIEasterPassItem_Special.gameObject);

        circularScrollView = ui.ContentScrollArea.GetComponent<CircularScrollView.UICircularScrollView>();
        circularScrollView.Init(CircularCallBack);
        circularScrollView.ShowList(EasterConfigHelper.PassConfigCount);
        ui.PlusButton.AddListener(OnClickPlusLine);
        // Keeps the plus line aligned with the current level's row as the list scrolls.
        ui.ContentScrollArea.onValueChanged.AddListener(_ => RefreshPlusLine());
    }
    
    protected override void OnDestroy()
    {
        foreach (var item in passItemDict.Values)
        {
            item.Destroy();
        }

        passItemDict.Clear();
        specialPassItem.Destroy();
    }

    public async ETTask Refresh()
    {
        // MoveToIndex is zero-based while levels start at 1, so level 3 scrolls to index 2.
        circularScrollView.MoveToIndex(GameEntity.Easter.GetCurrentLevel() - 1);
        RefreshPassLevelAndExp();
        RefreshSpecialPassItem();
        RefreshPlusLine();
        RefreshBuyBtn();
    }

    /// <summary>
    /// ExpToNextLevel is treated as a running total from zero, so the bar shows progress within the
    /// current level's gap.
    /// </summary>
    private void RefreshPassLevelAndExp()
    {
        var exp = GameEntity.Easter.GetAllExp();
        var currentLevel = GameEntity.Easter.GetCurrentLevel();
        var currentConfig = EasterConfigHelper.GetPassConfigById(currentLevel);

        // At level 1 the whole running total is the bar. Example: exp 40 with ExpToNextLevel 100
        // gives 40/100 and a scale of 0.4.
        if (currentLevel == 1)
        {
            ui.Exp.SetText(string.Format("{0}/{1}", exp, currentConfig.ExpToNextLevel));
            ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01((float)exp / currentConfig.ExpToNextLevel));
        }
        else if (currentLevel == EasterConfigHelper.GetPassMaxLevel())
        {
            // At max level the bar is full and repeats the last gap. This needs configs for the
            // two levels below the max.
            var beforeConfig = EasterConfigHelper.GetPassConfigById(currentLevel - 1);
            var beforeBeforeConfig = EasterConfigHelper.GetPassConfigById(currentLevel - 2);
            var needExp = beforeConfig.ExpToNextLevel - beforeBeforeConfig.ExpToNextLevel;
            ui.Exp.SetText(string.Format("{0}/{1}", needExp, needExp));
            ui.Filler.transform.SetLocalScaleX(1);
        }
        else
        {
            // Example: level 3 with 200 for level 2, 350 for level 3 and exp 260 gives 60/150 and
            // a scale of 0.4.
            var beforeConfig = EasterConfigHelper.GetPassConfigById(currentLevel - 1);
            var needExp = exp - beforeConfig.ExpToNextLevel;
            var totalExp = currentConfig.ExpToNextLevel - beforeConfig.ExpToNextLevel;
            ui.Exp.SetText(string.Format("{0}/{1}", needExp, totalExp));
            ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01((float)needExp / totalExp));
        }

        ui.Level.SetText($"{currentLevel}");
    }

    private void CircularCallBack(GameObject go, int number)
    {
        async ETTask InitItem()
        {
            if (!passItemDict.TryGetValue(go, out var itemView))
            {
                itemView = new UIEasterPassItem();
                await itemView.Awake(go);
                
                passItemDict.Add(go, itemView);
            }

            // Here number is passed straight as the pass config id, so rows are one-based like
            // levels.
            itemView.InitView(EasterConfigHelper.GetPassConfigById(number), false);
        }

        InitItem().Coroutine();
    }
    
    /// <summary>
    /// Pins the first level above the current one that has IsShowNext, taken in the order
    /// GetAllPassConfigId returns. If there is none, it hides the item and shows ClearMask.
    /// </summary>
    private void RefreshSpecialPassItem()
    {
        var currentLevel = GameEntity.Easter.GetCurrentLevel();
        var allPassConfigIds = EasterConfigHelper.GetAllPassConfigId();
        foreach (var id in allPassConfigIds)
        {
            if (id <= currentLevel) continue;
            var passConfig = EasterConfigHelper.GetPassConfigById(id);
            if (!passConfig.IsShowNext) continue;
            
            specialPassItem.SetActivatedState(true);
            specialPassItem.InitView(passConfig, true);
            ui.ClearMask.SetActive(false);
            return;
        }
        
        specialPassItem.SetActivatedState(false);
        ui.ClearMask.SetActive(true);
    }

    /// <summary>
    /// Hidden at max level, since no levels can be bought.
    /// </summary>
    private void RefreshPlusLine()
    {
        var level = GameEntity.Easter.GetCurrentLevel();
        if (level >= EasterConfigHelper.GetPassMaxLevel())
        {
            ui.PlusLine.SetActive(false);
            return;
        }
        
        ui.PlusLine.SetActive(true);
        var contentY = ui.ContentScrollArea.content.GetComponent<RectTransform>().anchoredPosition.y;
        // Assumes that every row has the height of the content's first child.
        var itemHeight = ui.ContentScrollArea.content.GetChild(0).GetComponent<RectTransform>().rect.height;
        var plusHeight = ui.PlusLine.GetComponent<RectTransform>().rect.height;
        // Places the line at the bottom of the current level's row, shifted by the scroll offset.
        // Example: row height 100, level 3, line height 20 and contentY 50 give -300 + 10 + 50 =
        // -240.
        ui.PlusLine.GetComponent<RectTransform>().SetAnchoredPosY(-itemHeight * level + plusHeight / 2 + contentY);
    }

    /// <summary>
    /// The premium button is hidden once the player has VIP, and otherwise shows the local pass
    /// price.
    /// </summary>
    private void RefreshBuyBtn()
    {
        if (GameEntity.Easter.IsVip())
        {
            ui.BuyPremiumButton_PurchaseButton.SetActive(false);
        }
        else
        {
            ui.BuyPremiumButton_PurchaseButton.SetActive(true);
            ui.BuyPremiumButtonText.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_easter_pass));
        }
    }
    
    private void OnClickPlusLine()
    {
        GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>(win =>
        {
            win.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.Easter);
        });
    }
    
    /// <summary>
    /// Claiming a reward only changes row states, so only the list is redrawn.
    /// </summary>
    [EventBinding("Easter_PassRewardChanged")]
    private void OnGetPassReward(BaseEventArgs args)
    {
        circularScrollView.UpdateList();
    }
    
    /// <summary>
    /// Level and exp changes can move the pinned preview and the plus line, so those are redrawn
    /// along with the bar.
    /// </summary>
    [EventBinding("Easter_PassLevelChanged")]
    [EventBinding("Easter_PassExpChanged")]
    private void OnBuyPassExp(BaseEventArgs args)
    {
        circularScrollView.UpdateList();
        RefreshPassLevelAndExp();
        RefreshSpecialPassItem();
        RefreshPlusLine();
    }

    /// <summary>
    /// VIP changes the premium button and rows, not which level is pinned.
    /// </summary>
    [EventBinding("Easter_PassVipStateChanged")]
    private void OnBuyVip(BaseEventArgs args)
    {
        circularScrollView.UpdateList();
        RefreshPassLevelAndExp();
        RefreshPlusLine();
        RefreshBuyBtn();
    }

    [EventBinding("Easter_FocusPassBigPrize")]
    private void OnFocusPassBigPrice(BaseEventArgs args)
    {
        circularScrollView.UpdateList();
        // Scrolls to the first row, level 1, where UIEasterPassItem plays its pulse for this same
        // event.
        circularScrollView.MoveToIndex(0);
        RefreshPlusLine();
    }
}
