/*
 * Drives the New Year pass screen: a level and experience bar, a recycling scroll list with one
 * row per pass config, a preview of the next highlighted reward, a line that marks the current
 * level, and the pass purchase button. OnAwake first awaits the preview item. It then hands the
 * scroll view CircularCallBack and the row count, and RefreshView positions the list and fills in
 * everything else. Rows are keyed by their reused GameObject, and pendingRowNumbers covers rows
 * that are still awaking. Each bound event redraws only the parts its change touches, and
 * OnDestroy tears down every row item and the preview.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using ET;
using Sirenix.Utilities;

public class UINewYearPass : UIElement
{
    [UIViewBinding] private uiUINewYearPass ui;
    
    private CircularScrollView.UICircularScrollView scrollView; // 主滚动view
    
    /// <summary>
    /// Row logic for each scroll-view GameObject. The scroll view reuses these objects, so each
    /// entry is created once and then re-initialised with new numbers.
    /// </summary>
    private readonly Dictionary<UnityEngine.GameObject, UINewYearPassItem> passItemDict = new();
    /// <summary>
    /// Latest requested row number for row objects whose view is still awaking.
    /// </summary>
    private readonly Dictionary<UnityEngine.GameObject, int> pendingRowNumbers = new();
    private readonly UINewYearPassItem specialPassItem = new();
    
    protected override async ETTask OnAwake()
    {
        // Awaited before the list is built, so the preview item is ready when RefreshView calls
        // RefreshSpecialPassItem.
        await specialPassItem.Awake(ui.SpecialPassItem.gameObject);
        
        scrollView = ui.ScrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
        scrollView.Init(CircularCallBack);
        scrollView.ShowList(NewYearConfigHelper.PassConfigCount);
        
        ui.AddButton.AddListener(() =>
        {
            GameEntity.UICtrl.OpenWindow<UIBattlePassBuyLevelWindow>((win) =>
            {
                win.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.NewYear);

            });
        });
        
        // The line is repositioned on every scroll so that it keeps following the current level's
        // row.
        ui.ScrollRect.onValueChanged.AddListener(_ => { RefreshSeparateLine(); });

        RefreshView();
    }
    
    protected override void OnDestroy()
    {
        passItemDict.Values.ForEach(x => x.Destroy());
        passItemDict.Clear();

        specialPassItem.Destroy();
    }
    
    #region RefreshPassData
    
    /// <summary>
    /// Levels are one-based but MoveToIndex takes an index, so the level is reduced by one.
    /// </summary>
    public void RefreshView()
    {
        // 定位到合适的位置
        scrollView.MoveToIndex(GameEntity.NewYear.GetCurrentLevel() - 1, 4);
        // 刷新顶部等级
        RefreshPassLevelAndExp();
        // 刷新最高档位的特殊大奖
        RefreshSpecialPassItem();
        // 刷新分割线
        RefreshSeparateLine();
        // 刷新购买Vip按钮
        RefreshBuyBtn();
    }
    
    #region ProgressData
    
    /// <summary>
    /// Treats LevelNeed as cumulative experience, so the bar shows progress since the previous
    /// level's threshold. Example: at level 3 with a previous LevelNeed of 200, a current one of
    /// 350 and 260 total experience, the bar shows 60/150 and a slider value of 0.4. If the current
    /// level has no config, the bar is left as it was.
    /// </summary>
    private void RefreshPassLevelAndExp()
    {
        var currentLevel = GameEntity.NewYear.GetCurrentLevel();
        var currentExp = GameEntity.NewYear.GetAllExp();
        var currentConfig = NewYearConfigHelper.GetPassConfigById(currentLevel);
        if (currentConfig == null)
        {
            return;
        }
        
        ui.LevelText.SetText(currentLevel.ToString());
        // Level 1 has no lower threshold, so total experience is shown directly against its
        // LevelNeed.
        if (currentLevel == 1)
        {
            // 默认是1级
            ui.SliderText.SetText($"{currentExp}/{currentConfig.LevelNeed}");
            ui.Slider.SetValue((float)currentExp / currentConfig.LevelNeed);
            
            return;
        }

        // At the top level the bar is drawn full, sized by the gap between the configs one and two
        // levels below the current one.
        if (currentLevel == NewYearConfigHelper.GetPassMaxLevel())
        {
            var maxLevelConfig = NewYearConfigHelper.GetPassConfigById(currentLevel - 1);
            var lastConfig = NewYearConfigHelper.GetPassConfigById(currentLevel - 2);
            var expNeedValue = maxLevelConfig.LevelNeed - lastConfig.LevelNeed;
            ui.SliderText.SetText($"{expNeedValue}/{expNeedValue}");
            ui.Slider.SetValue(1);
            
            return;
        }
        
        var lastConfigLevel = NewYearConfigHelper.GetPassConfigById(currentLevel - 1);
        var curExp = currentExp - lastConfigLevel.LevelNeed;
        var upExpNeed = currentConfig.LevelNeed - lastConfigLevel.LevelNeed;
        ui.SliderText.SetText($"{curExp}/{upExpNeed}");
        ui.Slider.SetValue((float)curExp / upExpNeed);
    }

    #endregion

    #region SpecialPassData
    
    private void RefreshSpecialPassItem()
    {
        var currentLevel = GameEntity.NewYear.GetCurrentLevel();

        // Takes the first config, in GetAllPassConfigId order, that lies above the current level
        // and is flagged IsShowNext. If none is left, the preview is hidden and hasgainAllNode is
        // shown.
        var nextShowItem = NewYearConfigHelper.GetAllPassConfigId()
            .Select(NewYearConfigHelper.GetPassConfigById)
            .Where(config => config.PassLevel > currentLevel && config.IsShowNext)
            .FirstOrDefault();
        
        if (nextShowItem != null)
        {
            specialPassItem.SetActivatedState(true);
            ui.hasgainAllNode.SetActive(false);
            specialPassItem.InitShowItemView(nextShowItem);
            return;
        }
        
        specialPassItem.SetActivatedState(false);
        ui.hasgainAllNode.SetActive(true);
    }
    
    #endregion
    
    #region SeparateLineData

    private void RefreshSeparateLine()
    {
        var currentLevel = GameEntity.NewYear.GetCurrentLevel();
        var maxLevel = NewYearConfigHelper.GetPassMaxLevel();

        // Hidden once the top level is reached.
        ui.SeparateLine.SetActive(currentLevel < maxLevel);
        if (currentLevel >= maxLevel)
        {
            return;
        }
        
        var posY = ui.PassContent.GetComponent<UnityEngine.RectTransform>().anchoredPosition.y;
        var separateLine = ui.SeparateLine.GetComponent<UnityEngine.RectTransform>();
        // Placed 235 units lower per level than the content's scrolled y. Example: a content y of
        // 100 at level 3 gives 100 - 705 = -605.
        separateLine.anchoredPosition = new UnityEngine.Vector2(separateLine.anchoredPosition.x, posY - 235f * currentLevel);
    }
    
    #endregion

    #region BuyBtnData

    /// <summary>
    /// The buy button and its local price show only while the player is not VIP.
    /// </summary>
    private void RefreshBuyBtn()
    {
        var isVip = GameEntity.NewYear.IsVip();
        ui.btnBuy_PurchaseButton.SetActive(!isVip);
        if (!isVip)
        {
            ui.buyTxt.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_newyear_pass));
        }
    }
    
    #endregion
    
    #region ScrollView逻辑
    
    /// <summary>
    /// The scroll view passes a row GameObject and a number, which GetPassConfigById uses as the
    /// config id for that row.
    /// </summary>
    private void CircularCallBack(UnityEngine.GameObject go, int number)
    {
        async ETTask InitItem()
        {
            if (!passItemDict.TryGetValue(go, out var item))
            {
                // A row that is already awaking only records the newest number and returns. The
                // first call reads that number once Awake finishes, so a row recycled mid-load
                // ends up showing its latest number, not its first.
                if (pendingRowNumbers.ContainsKey(go))
                {
                    pendingRowNumbers[go] = number;
                    return;
                }
                pendingRowNumbers[go] = number;
                item = new UINewYearPassItem();
                await item.Awake(go);
                
                passItemDict.Add(go, item);
                number = pendingRowNumbers[go];
                pendingRowNumbers.Remove(go);
            }
            item.InitView(NewYearConfigHelper.GetPassConfigById(number));
        }

        InitItem().Coroutine();
    }
    
    #endregion
    
    #endregion

    #region Events

    [EventBinding("NewYear_GetPassReward")]
    private void OnGetPassReward(BaseEventArgs args)
    {
        // Claiming a reward changes only the row states, so only the list is redrawn.
        scrollView.UpdateList();
    }

    /// <summary>
    /// NewYear_PassLevelChange and NewYear_PassExpChange are also bound to OnExpChange, so these
    /// events refresh the preview as well.
    /// </summary>
    [EventBinding("NewYear_PassLevelChange")]
    [EventBinding("NewYear_PassExpChange")]
    [EventBinding("NewYear_BuyPassExp")]
    private void OnBuyPassExp(BaseEventArgs args)
    {
        scrollView.UpdateList();
        RefreshPassLevelAndExp();
        RefreshSeparateLine();
    }
    
    [EventBinding("NewYear_BuyPassVip")]
    private void OnBuyVip(BaseEventArgs args)
    {
        scrollView.UpdateList();
        RefreshPassLevelAndExp();
        RefreshSeparateLine();
        RefreshBuyBtn();
    }
    
    [EventBinding("NewYear_PassLevelChange")]
    [EventBinding("NewYear_PassExpChange")]
    private void OnExpChange(BaseEventArgs args)
    {
        RefreshSpecialPassItem();
    }
    
    [EventBinding("NewYear_FocusPassBigPrize")]
    private void OnFocusPassBigPrice(BaseEventArgs args)
    {
        scrollView.UpdateList();
        // Scrolls back to the first row.
        scrollView.MoveToIndex(0, 4);
        RefreshSeparateLine();
    }
    #endregion
}
