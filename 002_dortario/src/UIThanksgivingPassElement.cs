/*
 * Drives the Thanksgiving pass panel, which has several parts: a recycling scroll list with one
 * row per pass-level config, an experience bar for the player's current level, a line marking
 * where the reached levels end, a preview of the next highlighted reward, and a buy button.
 * OnAwake must run before InitView. It binds the scroll view, loads the config list and creates
 * the preview item that InitView and the event handlers rely on. Rows are built lazily by the
 * scroll view callback and cached per GameObject. Each pass event re-runs only the refresh steps
 * its change affects, reading level, experience and VIP state from the shared Thanksgiving data.
 */
using System.Collections.Generic;
using Sirenix.Utilities;
using DG.Tweening;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public partial class UIThanksgivingPassElement : UIElement
{
    [UIViewBinding]
    private uiUIThanksgivingPassElement ui;

    /// <summary>
    /// Loaded once in OnAwake; the scroll view's row index n maps to element n - 1.
    /// </summary>
    private List<Data_ThanksgivingPassLevel> passCfgList;
    private CircularScrollView.UICircularScrollView mainSV;
    /// <summary>
    /// Maps each recycled row GameObject to the one wrapper built for it, so a row rebound to
    /// another index reuses its wrapper instead of creating a new one.
    /// </summary>
    private Dictionary<GameObject, UIThanksgivingPassItem> itemDic = new Dictionary<GameObject, UIThanksgivingPassItem>();

    /// <summary>
    /// Standalone preview item under specialNode, separate from the recycled list rows.
    /// </summary>
    private UIThanksgivingPassItem showPassItem;

    protected override async ETTask OnAwake()
    {
        mainSV = ui.scrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
        // The row-fill callback is registered here, before any ShowList call can request rows.
        mainSV.Init(CircularCallBack);
        passCfgList = ThanksgivingCfgHelper.GetAllPassLevelCfgs();

        ui.addIcon.AddListener(() =>
        {
            GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>((win) =>
            {
                win.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.Thanksgiving);
            });
        });
        
        // Scrolling moves rewardList, and the separator is placed relative to it, so the line is
        // repositioned on every scroll change.
        ui.scrollRect.onValueChanged.AddListener((v) =>
        {
            RefreshSeperateLine();
        });
        
        InitShowItem();
    }

    protected override void OnDestroy()
    {
        passCfgList = null;
        showPassItem.Destroy();
        itemDic.Values.ForEach(x => x.Destroy());
        itemDic.Clear();
        itemDic = null;
    }

    public void InitView()
    {
        UpdateExpNode();
        // Row contents are filled afterwards through CircularCallBack, once per visible row.
        mainSV.ShowList(passCfgList.Count, true);
        mainSV.MoveToIndex(GameEntity.DataCtrl.Thanksgiving.CurrentLevel - 1, 4);
        RefreshSeperateLine();
        RefreshBuyBtn();
        CheckIsMaxLv();
        UpdateShowItem();
    }

    public void InitShowItem()
    {
        showPassItem = new UIThanksgivingPassItem();
        GameObject showGo = ui.specialNode.Find("#UIThanksgivingPassItem#").gameObject;
        if (showGo == null)
        {
            return;
        }

        showPassItem.Awake(showGo);
    }

    private void UpdateShowItem()
    {
        // Picks the first config in list order whose level is above the current one and is flagged
        // IsShowNext. At max level, or when nothing qualifies, the preview keeps whatever it
        // showed before.
        int plv = GameEntity.DataCtrl.Thanksgiving.CurrentLevel;
        // 判断是最大等级
        if (ThanksgivingCfgHelper.IsPassMaxLv(plv))
        {
            return;
        }
        Data_ThanksgivingPassLevel nextShowCfg = null;
        for (int i = 0; i < passCfgList.Count; i++)
        {
            var cfg = passCfgList[i];
            if (cfg.PassLevel > plv && cfg.IsShowNext)
            {
                nextShowCfg = cfg;
                break;
            }
        }

        if (nextShowCfg != null)
        {
            showPassItem.InitShowItemView(nextShowCfg, nextShowCfg.PassLevel);
        }
    }
    
    private void UpdateExpNode()
    {
        // Shows progress within the current level, treating LevelNeed as a running total, so the
        // bar spans from the previous level's LevelNeed to this level's. Example: LevelNeed 100 at
        // level 2 and 250 at level 3, with AllExp 160 at level 3, gives 60/150. Level 1 has no
        // previous entry and uses AllExp directly. At max level the bar is full and shows the gap
        // between the two levels below.
        var data = GameEntity.DataCtrl.Thanksgiving;
        int lv = data.CurrentLevel;
        int allExp = data.AllExp;
        var cfg = ThanksgivingCfgHelper.GetPassLevelCfg(lv);
        if (cfg == null)
        {
            return;
        }

        ui.currentLvTxt.SetText($"{lv}");
        if (lv == 1)
        {
            ui.sliderTxt.SetText($"{allExp}/{cfg.LevelNeed}");
            ui.slider.SetValue((float)allExp / cfg.LevelNeed);
            return;
        }

        if (ThanksgivingCfgHelper.IsPassMaxLv(lv))
        {
            var curCfg = ThanksgivingCfgHelper.GetPassLevelCfg(lv - 1);
            var preCfg = ThanksgivingCfgHelper.GetPassLevelCfg(lv - 2);
            var needExp = curCfg.LevelNeed - preCfg.LevelNeed;
            ui.sliderTxt.SetText($"{needExp}/{needExp}");
            ui.slider.SetValue(1);
            return;
        }
        
        var preCfg1 = ThanksgivingCfgHelper.GetPassLevelCfg(lv - 1);
        var cur = allExp - preCfg1.LevelNeed;
        var need = cfg.LevelNeed - preCfg1.LevelNeed;
        ui.sliderTxt.SetText($"{cur}/{need}");
        ui.slider.SetValue((float)cur / need);
    }

    private void CircularCallBack(GameObject go,int index)
    {
        async ETTask RefreshItem()
        {
            var item = default(UIThanksgivingPassItem);
            // A GameObject seen for the first time gets a new wrapper, stored before its Awake is
            // awaited; later callbacks for the same object only refresh it.
            if (itemDic.ContainsKey(go))
            {
                item = itemDic[go];
            }
            else
            {
                item = new UIThanksgivingPassItem();
                itemDic.Add(go,item);
                await item.Awake(go);
            }
            // The callback index is 1-based, hence the - 1 when reading the config list.
            item.InitView(passCfgList[index - 1], index);
        }

        // Starts the async refresh without waiting, so the synchronous scroll callback returns at
        // once.
        RefreshItem().Coroutine();
    }

    private void RefreshSeperateLine()
    {
        var lv = GameEntity.DataCtrl.Thanksgiving.CurrentLevel;
        var maxLv = ThanksgivingCfgHelper.GetPassMaxLevel();
        // The line is hidden once the current level reaches the max level, and no position is
        // computed then.
        ui.seperateLine.SetActive(lv < maxLv);
        if (lv >= maxLv)
        {
            return;
        }
        var startY = ui.rewardList.GetComponent<RectTransform>().anchoredPosition.y;
        var selfRec = ui.seperateLine.GetComponent<RectTransform>();
        // Places the line lv rows below the top of rewardList; for example, level 3 with startY 0
        // gives y = -705.
        selfRec.anchoredPosition = new Vector2(selfRec.anchoredPosition.x, startY - (235 * lv));   //235 是item高
    }

    private void RefreshBuyBtn()
    {
        var isVip = GameEntity.DataCtrl.Thanksgiving.IsVip;
        ui.btnBuy_PurchaseButton.SetActive(!isVip);
        // The localized price is fetched only while the button is visible, i.e. for non-VIP
        // players.
        if (!isVip)
        {
            ui.buyTxt.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_thanksgiving_pass));
        }
    }

    private void CheckIsMaxLv()
    {
        var maxLv = ThanksgivingCfgHelper.IsPassMaxLv(GameEntity.DataCtrl.Thanksgiving.CurrentLevel);
        // At max level the preview item is deactivated and hasgainAllNode is shown instead.
        if (showPassItem != null)
        {
            showPassItem.SetActivatedState(!maxLv);
        }
        
        ui.hasgainAllNode.SetActive(maxLv);
    }

    private void OnClickBuy()
    {
        GameEntity.UICtrl.OpenWindow<UIBattlePassBuyVIPWindow>(new object[] { BattlePassVIPEnum.HighVip, UIBattlePassBuyLevelWindow.BattleTargetWindowType.Thanksgiving });
    }

    [EventBinding("Thanksgiving_GetPassReward")]
    private void OnGetPassReward(BaseEventArgs args)
    {
        // Claiming a reward changes only per-row states, so refreshing the visible rows is enough.
        mainSV.UpdateList();
    }
    
    [EventBinding("Thanksgiving_Buy_PassExp")]
    private void OnBuyPassExp(BaseEventArgs args)
    {
        // Bought experience can change the level, the bar, the separator position and the
        // max-level state.
        UpdateExpNode();
        mainSV.UpdateList();
        RefreshSeperateLine();
        CheckIsMaxLv();
    }

    [EventBinding("Thanksgiving_BuyPassVip")]
    private void OnBuyVip(BaseEventArgs args)
    {
        // Buying VIP changes the VIP column's locks and red dots and hides the buy button.
        UpdateExpNode();
        mainSV.UpdateList();
        RefreshSeperateLine();
        RefreshBuyBtn();
    }

    [EventBinding("Thanksgiving_PassLevel_Change")]
    private void OnExpChange(BaseEventArgs args)
    {
        // A level change can move which config is the next highlighted one.
        UpdateShowItem();
    }
}
