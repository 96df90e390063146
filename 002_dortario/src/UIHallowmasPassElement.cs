/*
 * Drives the Hallowmas pass panel: an exp bar for the current level, a recycling circular list of
 * every pass level config, a separator line that follows the player's level inside the scrolled
 * list, a preview of the next highlighted level, and a buy button shown until VIP is owned.
 * OnAwake wires the list callback, loads the level configs and creates the preview item. InitView
 * then draws everything, and each event handler redraws only the parts its event affects. Row
 * views are cached per GameObject in itemDic, so recycled rows reuse their item. OnDestroy
 * destroys both the cache and the preview.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.Feedbacks;
using Sirenix.Utilities;
using Dortario.PB;
using CircularScrollView;

public class UIHallowmasPassElement : UIElement
{
    [UIViewBinding]
    private uiUIHallowmasPassElement ui;

    /// <summary>
    /// Level configs in list order. CircularCallBack reads entry index-1 for row index, so row
    /// indices start at 1.
    /// </summary>
    private List<Data_HallowmasPassLevel> passCfgList;

    private UICircularScrollView mainSV;

    private UIHallowmasPassItem showPassItem;
    /// <summary>
    /// Keyed by the row GameObject that the scroll view recycles, so each pooled object is awakened
    /// only once.
    /// </summary>
    private Dictionary<GameObject, UIHallowmasPassItem> itemDic = new Dictionary<GameObject, UIHallowmasPassItem>();

    protected override async ETTask OnAwake()
    {
        // 主滚动列表
        this.mainSV = ui.scrollRect.GetComponent<UICircularScrollView>();
        this.mainSV.Init(this.CircularCallBack);

        this.passCfgList = HallowmasCfgHelper.GetAllPassLevelCfgs();

        ui.addIcon.AddListener(() => {
            GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>((win) =>
            {
                win.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.Hallowmas);
            });
        });

        // Scrolling moves rewardList, so the separator position is recalculated on every scroll
        // change.
        ui.scrollRect.onValueChanged.AddListener((Vector2 v) =>
        {
            this.RefreshSeperateLine();
        });

        this.InitShowItem();
    }

    protected override void OnDestroy()
    {
        this.passCfgList = null;
        this.showPassItem.Destroy();
        this.itemDic.Values.ForEach(x => x.Destroy());
        this.itemDic.Clear();
        this.itemDic = null;
    }

    public void InitView()
    {
        this.UpdateExpNode();
        // ShowList gets the config count, which matches the rows CircularCallBack can fill from
        // passCfgList.
        this.mainSV.ShowList(this.passCfgList.Count, true);
        this.RefreshSeperateLine();
        this.RefreshBuyBtn();
        this.CheckIsMaxLv();
        this.UpdateShowItem();
    }

    public void InitShowItem()
    {
        this.showPassItem = new UIHallowmasPassItem();
        var go = ui.specialNode.Find("#UIHallowmasPassItem#").gameObject;
        if (go == null)
        {
            return;
        }
        // The preview reuses the row item class but is bound to a fixed node under specialNode
        // instead of a recycled row.
        this.showPassItem.Awake(go);
    }

    private void UpdateShowItem()
    {
        int currentLv = GameEntity.DataCtrl.Hallowmas.CurrentLevel;
        // At max level there is no next level, so the preview keeps its earlier content;
        // CheckIsMaxLv deactivates it instead.
        if (HallowmasCfgHelper.IsPassMaxLv(currentLv))
        {
            return;
        }
        Data_HallowmasPassLevel nextLvConfig = null;
        // Takes the first config in list order that is above the current level and flagged
        // IsShowNext; if none matches, the preview is left unchanged.
        for (var i = 0; i < this.passCfgList.Count; i++)
        {
            var cfg = passCfgList[i];
            if (cfg.PassLevel > currentLv && cfg.IsShowNext)
            {
                nextLvConfig = cfg;
                break;
            }
        }
        if (nextLvConfig != null)
        {
            this.showPassItem.InitShowItemView(nextLvConfig, nextLvConfig.PassLevel);
        }
    }

    private void UpdateExpNode()
    {
        var dataCtrl = GameEntity.DataCtrl.Hallowmas;
        int currentLv = dataCtrl.CurrentLevel;
        int allExp = dataCtrl.AllExp;
        var currentLvConfig = HallowmasCfgHelper.GetPassLevelCfg(currentLv);

        // Without a config for the current level, no text or slider is touched.
        if (currentLvConfig == null)
        {
            return;
        }
        ui.currentLvTxt.SetText(currentLv.ToString());

        // Level 1 has no previous level to subtract from. For example, LevelNeed 100 and allExp 40
        // show 40/100 and a slider value of 0.4.
        if (currentLv == 1)
        {
            ui.sliderTxt.SetText($"{allExp}/{currentLvConfig.LevelNeed}");
            ui.slider.SetValue((float)allExp / (float)currentLvConfig.LevelNeed);
            return;
        }

        // 满级
        if (HallowmasCfgHelper.IsPassMaxLv(currentLv))
        {
            var beforeCfg = HallowmasCfgHelper.GetPassLevelCfg(currentLv - 1);
            var reverseBeforeCfg = HallowmasCfgHelper.GetPassLevelCfg(currentLv - 2);
            var tmpValue = beforeCfg.LevelNeed - reverseBeforeCfg.LevelNeed;
            ui.sliderTxt.SetText($"{tmpValue}/{tmpValue}");
            ui.slider.SetValue(1f);
            return;
        }

        // 中间级
        var lastCfg = HallowmasCfgHelper.GetPassLevelCfg(currentLv - 1);
        // Progress is measured from the previous level's LevelNeed. For example, a previous value
        // of 200, a current value of 350 and allExp 260 give 60/150 and a slider value of 0.4.
        var cost = allExp - lastCfg.LevelNeed;
        var interval = currentLvConfig.LevelNeed - lastCfg.LevelNeed;
        ui.sliderTxt.SetText($"{cost}/{interval}");
        ui.slider.SetValue((float)cost / (float)interval);
    }

    private void CircularCallBack(GameObject go, int index)
    {
        // A local async function lets the synchronous scroll callback await Awake for new rows;
        // Coroutine starts it without blocking the scroll view.
        async ETTask InitItem()
        {
            UIHallowmasPassItem item;
            if (!this.itemDic.ContainsKey(go))
            {
                item = new UIHallowmasPassItem();
                this.itemDic.Add(go, item);
                // InitView runs after Awake is awaited, so a new row is filled only once its
                // bindings exist.
                await item.Awake(go);
            }
            else
            {
                item = this.itemDic[go];
            }
            item.InitView(passCfgList[index - 1], index);
        }
        InitItem().Coroutine();
    }

    private void RefreshSeperateLine()
    {
        int currentLv = GameEntity.DataCtrl.Hallowmas.CurrentLevel;
        int maxLv = HallowmasCfgHelper.GetPassMaxLevel();

        // At or above max level the line is hidden and left where it was.
        ui.seperateLine.SetActive(currentLv < maxLv);
        if (currentLv >= maxLv)
        {
            return;
        }

        float valueY = ui.rewardList.GetComponent<RectTransform>().anchoredPosition.y;
        var seperateRec = ui.seperateLine.GetComponent<RectTransform>();
        seperateRec.anchoredPosition = new Vector2(seperateRec.anchoredPosition.x, valueY - 235f * currentLv);
    }

    private void RefreshBuyBtn()
    {
        var isVip = GameEntity.DataCtrl.Hallowmas.IsVip;
        ui.btnBuy_PurchaseButton.SetActive(!isVip);
        // The localized price is fetched only while the button is visible.
        if (!isVip)
        {
            ui.buyTxt.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_hallowmas_pass));
        }
    }

    private void CheckIsMaxLv()
    {
        var isMaxLv = HallowmasCfgHelper.IsPassMaxLv(GameEntity.DataCtrl.Hallowmas.CurrentLevel);
        if (this.showPassItem != null)
        {
            this.showPassItem.SetActivatedState(!isMaxLv);
        }
        ui.hasgainAllNode.SetActive(isMaxLv);
    }

    private void OnClickBuy()
    {
        GameEntity.UICtrl.OpenWindow<UIBattlePassBuyVIPWindow>(new object[] { BattlePassVIPEnum.HighVip, UIBattlePassBuyLevelWindow.BattleTargetWindowType.Hallowmas });
    }

    /// <summary>
    /// Claiming rewards changes only the row states, so only the list is redrawn.
    /// </summary>
    [EventBinding("Hallowmas_GetPassReward")]
    private void OnGetPassReward(BaseEventArgs args)
    {
        this.mainSV.UpdateList();
    }

    /// <summary>
    /// Buying exp can change the level, so the exp bar, rows, separator and max-level state are all
    /// redrawn.
    /// </summary>
    [EventBinding("Hallowmas_Buy_PassExp")]
    private void OnBuyPassExp(BaseEventArgs args)
    {
        this.UpdateExpNode();
        this.mainSV.UpdateList();
        this.RefreshSeperateLine();
        this.CheckIsMaxLv();
    }

    /// <summary>
    /// VIP changes the unlocked rows and hides the buy button, so the button is redrawn along with
    /// the bar, list and separator.
    /// </summary>
    [EventBinding("Hallowmas_BuyPassVip")]
    private void OnBuyVip(BaseEventArgs args)
    {
        this.UpdateExpNode();
        this.mainSV.UpdateList();
        this.RefreshSeperateLine();
        this.RefreshBuyBtn();
    }

    /// <summary>
    /// Here only the next-level preview is redrawn on a level change.
    /// </summary>
    [EventBinding("Hallowmas_PassLevel_Change")]
    private void OnExpChange(BaseEventArgs args)
    {
        this.UpdateShowItem();
    }
}
