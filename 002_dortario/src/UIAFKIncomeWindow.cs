/*
 * Shows AFK income: a capacity bar for stored material, the income rate for the highest passed
 * chapter, a grid of pending rewards, a free claim button, a diamond claim button with a use
 * limit, and a coach promotion panel. OnBeforeShow runs InitView, which fills each section once.
 * After that, the AFK income events refresh only the parts they affect. Reward entries come from
 * GetShowReward as two arrays that share one list of UIDungeonPropItem views, which grows on
 * demand from a hidden template. Both claim handlers open UICommonRewardWindow with the reward
 * lists and then tell GameEntity.BattleAFKIncome to grant the reward.
 */
using UnityEngine;
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine.UI;
using Dortario.PB;
using ET;

[UIWindowConfigBinding(151)]
public class UIAFKIncomeWindow : UIWindow
{
    [UIViewBinding]
    private uiUIAFKIncomeWindow ui;
    /// <summary>
    /// Template entry found under the grid content in OnAwake; it stays inactive and CreateElement
    /// clones it.
    /// </summary>
    private GameObject prefab;
    /// <summary>
    /// Pool of entry views that only grows while the window lives: UpdateScorllView deactivates
    /// surplus entries, and OnDestroy destroys all of them.
    /// </summary>
    private List<UIDungeonPropItem> itemList = new List<UIDungeonPropItem>();
    /// <summary>
    /// Slot 0 belongs to the free claim button and slot 1 to the diamond cost text; the gray and
    /// colour helpers take them together with their buttons.
    /// </summary>
    private Text2DOutline[] btnOutlines = new Text2DOutline[2];

    protected override async ETTask OnAwake()
    {
        prefab = ui.content.transform.Find("#UIDungeonPropItem#").gameObject;
        btnOutlines[0] = ui.btnGet.GetComponentInChildren<Text2DOutline>();
        btnOutlines[1] = ui.costDiamondTxt_MyText.GetComponent<Text2DOutline>();
        
        // Hidden so the template itself never shows up as an extra grid cell.
        prefab.SetActive(false);
        ui.btnClose.AddListener(this.ToCloseWindow);
        ui.btnGet.AddListener(OnClickGet);
        ui.btnDiamondGet.AddListener(OnClickDiamondGet);
        ui.btnBuy.AddListener(OnClickBuyBtn);
    }

    protected override void OnDestroy()
    {
        btnOutlines = null;
        
        itemList.ForEach(x=>x.Destroy());
        itemList.Clear();
        itemList = null;
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        InitView();
    }

    private void InitView()
    {
        InitTopNode();
        InitMidNode();
        InitBottom();
        InitCoachNode();
    }

    private void InitTopNode()
    {
        UpdateCapacity();
    }

    private void UpdateCapacity()
    {
        double count = GameEntity.DataCtrl.BattleAFKIncome.GetGearMaterial1Count();
        double capacity = GameEntity.BattleAFKIncome.GetMaxCapacity();
        ui.capacityTxt.SetText(
            $"{UnitUtils.ConvertCurrencyFormat(count)}/{UnitUtils.ConvertCurrencyFormat(capacity)}");
        // The fill colour follows IsFull, not the ratio computed below.
        ui.barFill.SetColor(ColorUtils.HexToColor(GameEntity.BattleAFKIncome.IsFull()?"FF5050":"73C64A"));
        
        // The ratio is clamped to 0..1 for the slider, e.g. 1500 of 1000 shows a full bar while
        // the text still reads 1500/1000.
        double percent = System.Math.Clamp(count / capacity, 0, 1);
        ui.capacityBar.SetValue((float)percent);
    }

    private void InitMidNode()
    {
        var (worldId, dungeonId) = BattleCfgHelper.GetPassedHighestChapterAndLv();
        ui.levelTxt_MyText.SetTextID("UIIdleWindow_5", $"{worldId}-{dungeonId}");

        // Item2 holds the fixed reward amounts; only the first entry is shown, and a null array
        // displays 0.
        double[] reward = BattleAFKIncomeCfgHelper.GetAFKFixedProp(worldId, dungeonId).Item2;
        ui.incomeTxt.SetText($"{UnitUtils.ConvertCurrencyFormat(reward?[0] ?? 0)}/{BattleAFKIncomeCfgHelper.GetAFKTime()}min");
        UpdateScorllView();
    }
    
    private void InitBottom()
    {
        UpdateGetBtn();
        UpdateDiamondGetBtn();
        // Divides the configured value by 60 for the hours label, e.g. 90 becomes 1.5h.
        ui.costDiamondInfoTxt.SetTextID("UIIdleWindow_6", $"{BattleAFKIncomeCfgHelper.GetCostDiamondTime()/60f}h");
    }

    private void UpdateGetBtn()
    {
        bool canGet = GameEntity.BattleAFKIncome.CanGetReward();
        if (canGet)
        {
            UIHelper.ResetBtnAndText2DOutline(ui.btnGet, btnOutlines[0]);
        }
        else
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.btnGet, btnOutlines[0]);
        }
        // Disabling the button as well as graying it blocks clicks while no reward can be claimed.
        ui.btnGet.enabled = canGet;
    }
    
    private void UpdateDiamondGetBtn()
    {
        int max = BattleAFKIncomeCfgHelper.GetCostDiamondLimit();
        int timer = GameEntity.DataCtrl.BattleAFKIncome.GetUseDiamondCount();
        // Shows remaining uses over the limit, e.g. a limit of 3 with 1 used shows 2/3.
        ui.diamondCountTxt.SetText($"{max - timer}/{max}");

        // Clamps the index into the cost table so exhausted uses still show the last cost, e.g. a
        // limit of 3 with 5 used gives index 2.
        int index = timer <= (max - 1) ? timer : max - 1;
        
        ui.costDiamondTxt_MyText.SetCurrencyCountText(BattleAFKIncomeCfgHelper.CostDiamindNums()[index]);
        var costDiamondEnough = CostDiamondIsEnough();
        if (costDiamondEnough)
        {
            UIHelper.ResetText2DOutlineColor(btnOutlines[1]);
        }
        else
        {
            UIHelper.SetText2DOutlineColorDarkRed(btnOutlines[1]);
        }
        ui.costDiamondTxt_MyText.color = ColorUtils.HexToColor(costDiamondEnough?"FFFFFF":"ff5050");
        
        // Only the look changes here; enabled is left alone, and OnClickDiamondGet checks the
        // remaining uses itself.
        if (timer >= max)
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.btnDiamondGet, btnOutlines[1]);
        }
        else
        {
            UIHelper.ResetBtnAndText2DOutline(ui.btnDiamondGet, btnOutlines[1]);
        }
    }

    private void UpdateScorllView()
    {
        // Info entries fill the first slots and reward entries follow. For example, 2 info and 3
        // rewards use slots 0-4, with slot 2 showing rewardList[0]; any slots past that are
        // deactivated.
        var (infoList, rewardList) = GameEntity.BattleAFKIncome.GetShowReward();
        int size = infoList.Length + rewardList.Length;
        // Only the shortfall is instantiated, so later refreshes reuse the existing entries.
        int createCount = size - itemList.Count;
        if (createCount > 0)
            CreateElement(createCount);
        
        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < size)
            {
                item.SetActivatedState(true);
                if (i < infoList.Length)
                {
                    item.InitView(infoList[i]);
                }
                else
                {
                    item.InitView(rewardList[i - infoList.Length]);
                }
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    private void CreateElement(int createCount)
    {
        // Instantiate copies the template's active state, so the template is switched on while
        // cloning and off again afterwards.
        prefab.SetActive(true);
        for (int i = 0; i < createCount; i++)
        {
            UIDungeonPropItem item = new UIDungeonPropItem();
            var go = Object.Instantiate(prefab);
            // Scale and local z are reset after parenting so the clones line up with the grid.
            go.transform.SetParent(ui.content.transform);
            go.transform.localScale = Vector3.one;
            go.transform.SetLocalPositionZ(0);
            item.Awake(go,null);
            itemList.Add(item);
        }

        prefab.SetActive(false);
    }
    
    private bool CostDiamondIsEnough()
    {
        int timer = GameEntity.DataCtrl.BattleAFKIncome.GetUseDiamondCount();
        var costDiamond = BattleAFKIncomeCfgHelper.CostDiamindNums();
        var max = BattleAFKIncomeCfgHelper.GetCostDiamondLimit();
        
        // Same clamp as UpdateDiamondGetBtn, so the check uses the cost that the button displays.
        timer = timer <= (max - 1) ? timer : max - 1;
        return GameEntity.BackpackCtrl.CheckCountIsEnough(
            PropsIdEnum.Diamond, costDiamond[timer]);
    }

    private void InitCoachNode()
    {
        // Once every offline coach is owned the promotion panel is hidden. A negative id returns
        // early and leaves the panel and its icon unchanged.
        if (GameEntity.Coach.IsGetAllCoachByCoachType(CoachTypeEnum.Offline))
        {
            ui.coachNode.SetActive(false);
            return;
        }

        int coachId = CoachCfgHelper.GetMinIncomeCoachIdByOfflineCoach();
        if (coachId < 0) return;
        
        ui.coachIcon.SetSpritePath(CoachCfgHelper.GetCoachBigIcon(coachId));
    }

    #region Event

    [EventBinding("Event_AFKIncome_OnPropAdd")]
    [EventBinding("Event_AFKIncome_OnPropGet")]
    void OnAFKIncomeChange(BaseEventArgs args)
    {
        UpdateGetBtn();
        UpdateScorllView();
        UpdateCapacity();
    }

    [EventBinding("Event_AFKIncome_OnCostDiamondGet")]
    void OnAFKIncomeCostDiamond(BaseEventArgs args)
    {
        UpdateDiamondGetBtn();
    }

    #endregion
    
    #region OnClick

    private void OnClickGet()
    {
        // The lists are read before GetReward is called, and the popup displays these lists.
        var (infoList, rewardList) = GameEntity.BattleAFKIncome.GetShowReward();
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win=>
        {
            win.InitView(infoList, rewardList);
        });
        GameEntity.BattleAFKIncome.GetReward();
    }

    private void OnClickDiamondGet()
    {
        //可用次数为0
        if (!GameEntity.BattleAFKIncome.CanUseDiamond())
        {
            GameEntity.TipCtrl.Tip("Tips_49");
            return;
        }

        //钻石不足
        if (!CostDiamondIsEnough())
        {
            //打开充值界面
            GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_diamond_1);
            return;
        }
        
        // Order matters here: the diamond reward is calculated, then read for the popup, then
        // granted by GetDiamondReward.
        GameEntity.BattleAFKIncome.CostDiamondCalcReward();
        var (infoList, rewardList) = GameEntity.BattleAFKIncome.GetShowRewardInCostDimaond();
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win=>
        {
            win.InitView(infoList, rewardList);
        });
        GameEntity.BattleAFKIncome.GetDiamondReward();
    }


    private void OnClickBuyBtn()
    {
        GameEntity.Store.JumpToShop(StoreProductEnum.ws_manager_all);
    }
    
    #endregion
}
