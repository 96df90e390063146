/*
 * Drives one chest card in the chest list. It shows the chest's name, icon and draw cost, tints
 * the cost by whether the backpack can pay it, opens the detail window, and performs a draw.
 * RefreshUI must run first because it stores the chest id that the tint refresh and both click
 * handlers look up. A draw either spends the props, rolls a pet and opens the opening window, or
 * raises a props-not-enough event carrying the prop id and amount.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Dortario.PB;

[UIWindowConfigBinding((int)UIWindowEnum.UIPetBoxItem)]
public class UIPetBoxItem : UIWindow
{
    [UIViewBinding]
    private uiUIPetBoxItem ui;

    
    private Text2DOutline propCountOutline;
    private Color32 propCountNormalColor = new Color32(255,255,255,255);
    private Color32 propCountNotEnoughColor = new Color32(252,90,85,255);
    private Color32 outlineNormalColor = new Color32(35,103,42,255);
    private Color32 outlineNotEnoughColor = new Color32(102,29,27,255);
    
    private int chestId;

    protected override async ETTask OnAwake()
    {
        ui.BoxInfoBtn.onClick.AddListener(OnBoxInfoBtnClick);
        ui.LotteryBtn.onClick.AddListener(OnLotteryBtnClick);
        Init();
    }

    protected override void OnDestroy()
    {
    }
    

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        propCountOutline = ui.CostPropCount.GetComponent<Text2DOutline>();
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    public void RefreshUI(int chestId)
    {
        // Stored before the config check, so when the config is missing this id is still kept and
        // later lookups log the same error.
        this.chestId = chestId;
        Data_Pet_Chest chestCfg = PetCfgHelper.GetPetChestCfg(chestId);
        if (chestCfg == null)
        {
            Debug.LogError($"不存在id为{chestId}的宠物宝箱配置");
            return;
        }
        
        ui.Name.SetText(PetCfgHelper.GetChestName(chestId));
        ui.Icon.SetSpritePath(chestCfg.IconPath);
        ui.CostPropIcon.SetPropSprite((PropsIdEnum)chestCfg.DrawCostPropId);
        ui.CostPropCount.SetCurrencyCountText(chestCfg.DrawCostNum);
        RefreshPropCountColor();
    }
    
    /// <summary>
    /// 刷新抽奖所需道具数量的颜色
    /// </summary>
    public void RefreshPropCountColor()
    {
        // Public so the group can re-tint every card after props change without resetting the name
        // or icon.
        Data_Pet_Chest chestCfg = PetCfgHelper.GetPetChestCfg(chestId);
        if (chestCfg == null)
        {
            Debug.LogError($"不存在id为{chestId}的宠物宝箱配置");
            return;
        }
        
        bool costPropIsEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(chestCfg.DrawCostPropId,chestCfg.DrawCostNum);
        ui.CostPropCount.color = costPropIsEnough ? propCountNormalColor : propCountNotEnoughColor;
        propCountOutline.OutlineColor = costPropIsEnough ? outlineNormalColor : outlineNotEnoughColor;
    }

    /// <summary>
    /// 宝箱详情按钮点击
    /// </summary>
    private void OnBoxInfoBtnClick()
    {
        // The detail window receives only the chest id and loads its own config from it.
        GameEntity.UICtrl.OpenWindow<UIPetBoxInfolWindow>(x => x.RefreshUI(chestId));
    }

    /// <summary>
    /// 抽取按钮点击
    /// </summary>
    private void OnLotteryBtnClick()
    {
        Data_Pet_Chest chestCfg = PetCfgHelper.GetPetChestCfg(chestId);
        if (chestCfg == null)
        {
            Debug.LogError($"不存在id为{chestId}的宠物宝箱配置");
            return;
        }

        if (GameEntity.BackpackCtrl.CostProps(chestCfg.DrawCostPropId, chestCfg.DrawCostNum))
        {
            var petUid = GameEntity.Pet.RandomPet(chestId);
            
            // 补抽抽取成功的话 临时接个点
            if (chestCfg.DrawCostPropId == 2)
            {
                // The spend is tracked only when the cost prop id is 2, and only after the props
                // were actually spent.
                GameEntity.EventTrackCtrl.Event_gem_cost(ETCostDiamondType.gem_cost7, chestCfg.DrawCostNum);
            }

            GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(x => x.InitView(petUid, chestCfg, true));
        }
        else
        {
            // Passes the prop id and required amount so a listener can report what is missing.
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_GamePropsNotEnough", chestCfg.DrawCostPropId, chestCfg.DrawCostNum));
        }
        
    }
}
