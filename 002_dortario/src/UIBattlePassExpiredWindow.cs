/*
 * Shows the battle-pass rewards still left to claim after a pass has ended, and offers a VIP tier
 * for purchase while at least one tier is unowned. OnBeforeShow runs RefreshParams, TryInitGO and
 * RefreshUI in that order. The first sets canBuyVIP, buyType and the two reward lists, the second
 * makes sure each grid has enough cells for its list, and the third draws the buttons, panels and
 * cells from that state. A claim comes either from the get button or from a purchase event that
 * matches buyType; either way it plays a fly animation, asks BattlePassCtrl to claim everything
 * and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;

using Dortario.PB;
using ET;
using UnityEngine;
using UnityEngine.UI;


[UIWindowConfigBinding((int)UIWindowEnum.BattlePassExpirewin)]
public class UIBattlePassExpiredWindow : UIWindow
{
    #region 常量与字段
    
    #region UI组件
    [UIViewBinding] private uiUIBattlePassExpiredWindow ui;
    #endregion

    #region 内部数据    
    
    /// <summary>
    /// 当前正在显示纯紫色奖励的脚本列表（用于点击时不弹出气泡）
    /// </summary>
    private List<ItemReward> canGetScripts;
    private List<ItemReward> canGetAfterBuyScripts;
    
    /// <summary>
    /// 是否能够通过回退的方式来打开高级通行证界面
    /// </summary>
    private bool canBuyVIP;
    /// <summary>
    /// Tier offered in the lower grid and by the buy button. It is set only while canBuyVIP is
    /// true, so otherwise it keeps its earlier value.
    /// </summary>
    private BattlePassVIPEnum buyType;
    /// <summary>
    /// Unclaimed rewards for the upper grid; never null after RefreshParams.
    /// </summary>
    private List<BaseRewardItem> upDisplayRewards;
    /// <summary>
    /// Rewards of the offered tier for the lower grid. It is replaced only when canBuyVIP is true
    /// and is never null after RefreshParams.
    /// </summary>
    private List<BaseRewardItem> downDisplayRewards;
    #endregion

    #region 外部数据

    private BattlePassInfo BattlePassInfo => GameEntity.BattlePassCtrl.BattlePassInfo;
    private int curPassID => GameEntity.DataCtrl.BattlePassData.curPassID;

    #endregion
    #endregion

    #region 生命周期
    

    #region UI生命周期
    

    /// <summary>
    /// Listeners are attached once here, while the content is rebuilt on every show.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        this.ui.closeBtn.AddListener(ToCloseWindow);
        this.ui.BtnGet.AddListener(OnClickGet);
        this.ui.BtnGetAll.AddListener(OnClickGetAll);
    }

    protected override void OnDestroy()
    {
        
    }

    protected override ETTask OnBeforeShow(object[] args)
    {
        RefreshParams();
        TryInitGO();
        RefreshUI();
        return base.OnBeforeShow(args);
    }

    /// <summary>
    /// The first child of UpGrid is the template for new cells in both grids, so UpGrid must hold
    /// at least one child. Cells are never destroyed, only hidden. Example: with 3 cells and 5
    /// rewards, two clones are added and all five are shown; if a later show has 2 rewards, cells 2
    /// to 4 are hidden.
    /// </summary>
    private void TryInitGO()
    {
        if (upDisplayRewards != null && ui.UpGrid.transform.childCount < upDisplayRewards.Count)
        {
            for (int i = ui.UpGrid.transform.childCount; i < upDisplayRewards.Count; i++)
            {
                var go = GameObject.Instantiate(ui.UpGrid.transform.GetChild(0), ui.UpGrid.transform);
            }
        }
        if (downDisplayRewards != null && ui.DownGrid.transform.childCount < downDisplayRewards.Count)
        {
            for (int i = ui.DownGrid.transform.childCount; i < downDisplayRewards.Count; i++)
            {
                var go = GameObject.Instantiate(ui.UpGrid.transform.GetChild(0), ui.DownGrid.transform);
            }
        }
        // Only called after RefreshParams, so both lists are non-null here.
        for (int i = 0; i < ui.UpGrid.transform.childCount; i++)
        {
            ui.UpGrid.transform.GetChild(i).gameObject.SetActive(i < upDisplayRewards.Count);
        }
        for (int i = 0; i < ui.DownGrid.transform.childCount; i++)
        {
            ui.DownGrid.transform.GetChild(i).gameObject.SetActive(i < downDisplayRewards.Count);
        }
    }
    
    /// <summary>
    /// 刷新
    /// </summary>
    private void RefreshParams()
    {
        // True when either VIP tier is still unowned.
        canBuyVIP = !BattlePassInfo.IsHighVIP || !BattlePassInfo.IsLowVIP;
        if (canBuyVIP)
        {
            // Owning only the high tier offers the low tier; owning only the low tier, or neither,
            // offers the high tier.
            buyType = BattlePassInfo.IsHighVIP ? BattlePassVIPEnum.LowVip : BattlePassVIPEnum.HighVip;
            downDisplayRewards = GameEntity.BattlePassCtrl.GetUnclaimRewardCount(buyType);
        }
        upDisplayRewards = GameEntity.BattlePassCtrl.GetAllUnclaimReward();
        
        // These guards let later Count checks run without null tests.
        if (upDisplayRewards == null) upDisplayRewards = new();
        if (downDisplayRewards == null) downDisplayRewards = new();
    }
    

    private void RefreshUI()
    {
        SetBgImg();
        SetBtnsState();
        SetMainPanelVisibility();
        SetGridContent();
    }

    private void SetBgImg()
    {
        ui.MainPanel.SetSpritePath(BattlePassCfgHelper.GetBattlePassBannerEndWinPicPath(curPassID));
    }

    private void SetBtnsState()
    {
        ui.BtnGet.SetActive(upDisplayRewards.Count > 0);
        ui.BtnGetAll.SetActive(canBuyVIP);
        var btnStr = upDisplayRewards.Count > 0
            ? GameEntity.LanguageCtrl.GetById("Common_2")
            : GameEntity.LanguageCtrl.GetById("Common_1");
        ui.GreenBtnText.SetText(btnStr ?? "");
        // This lookup runs even when nothing can be bought; the price text is written only when a
        // tier is offered and a product exists for it.
        var nextGet = GameEntity.BattlePassCtrl.GetStoreProductEnum(buyType);
        if (canBuyVIP && nextGet != null)
        {
            ui.BtnGainAll.SetText(GameEntity.LanguageCtrl.GetById("Common_26") + "\n" + GameEntity.IAPCtrl.GetLocalPrice(nextGet.Value));
        }
    }

    private void SetMainPanelVisibility()
    {
        ui.DownNode.SetActive(canBuyVIP);
        ui.UpNode.SetActive(upDisplayRewards.Count > 0);
        // The all-gained text appears only when there is nothing to buy and nothing to claim.
        ui.AllGainText.SetActive(!canBuyVIP && upDisplayRewards.Count==0);
    }

    private void SetGridContent()
    {
        //上gird
        if (upDisplayRewards.Count > 0)
        {
            // Relies on TryInitGO having created at least as many children as rewards; otherwise
            // GetChild throws.
            for (int i = 0; i < upDisplayRewards.Count; i++)
            {
                this.SetRewardItem(ui.UpGrid.transform.GetChild(i),
                    upDisplayRewards[i], true);
            }
        }
        
        if (downDisplayRewards.Count > 0)
        {
            for (int j = 0; j < downDisplayRewards.Count; j++)
            {
                this.SetRewardItem(ui.DownGrid.transform.GetChild(j),
                    downDisplayRewards[j], false);
            }
        }
    }
    
    #endregion
    

    /// <summary>
    /// 设置奖励显示
    /// </summary>
    /// <param name="tf">奖励节点</param>
    /// <param name="rewardInfo">奖励数据</param>
    /// <param name="isUp">上面的奖励：true  下面的奖励：false</param>
    private void SetRewardItem(Transform tf, BaseRewardItem rewardInfo, bool isUp)
    {
        Image bg = tf.GetComponent<Image>();
        Image icon = tf.Find("icon").GetComponent<Image>();
        MyText count = tf.Find("count").GetComponent<MyText>();
        Image printBg = tf.Find("printBg").GetComponent<Image>();
        Image printIcon = tf.Find("printBg/printIcon").GetComponent<Image>();
        
        ButtonPress iconBtn = tf.GetComponent<ButtonPress>();
    
        //此奖励是否是蓝图
        bool isPrint = rewardInfo.RewardType == RewardTypeEnum.Blueprint;
        iconBtn.AddListener(() => rewardInfo.OnClick(tf.transform));
        
        // Upper cells always use ItemBox1. Lower cells use ItemBox2 when the low tier is offered
        // and ItemBox3 when the high tier is offered.
        if (isUp)//5级起右侧背景框为亮紫色  //有购买的按钮
        {
            bg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox1.png");
        }
        else if (buyType == BattlePassVIPEnum.LowVip)//超级玩家  右侧橘黄色背景//有低阶购买的按钮
        {
            bg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox2.png");
        }
        else if (buyType == BattlePassVIPEnum.HighVip)//右侧紫色背景 //有高阶购买的按钮
        {
            bg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox3.png");
        }
    
        // Blueprints show the layered printBg with its own background and icon; other rewards use
        // the plain icon.
        icon.SetActive(!isPrint);
        printBg.SetActive(isPrint);
        if (isPrint)
        {
            printBg.SetSpritePath(rewardInfo.IconBgPath);
            printIcon.SetSpritePath(rewardInfo.IconPath);
        }
        else
        {
            icon.SetSpritePath(rewardInfo.IconPath);    
        }
        count.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(rewardInfo.AwardPropCount));
    }
    #endregion
    
    #region 按钮点击回调
    
    /// <summary>
    /// 点击领取按钮
    /// </summary>
    private void OnClickGet()
    {
        // With no rewards, the button only closes this window and opens the main pass window.
        if (upDisplayRewards.Count > 0)
        {
            // The animation reads the unclaimed list from BattlePassCtrl by itself, so it is
            // started before the claim call.
            PlayFlyRewardAnim(ui.BtnGet.transform);
            GameEntity.BattlePassCtrl.GetBPAllRewardWhenExpire();
        }
        
        ToCloseWindow();
        // The main pass window is opened on the SupervisorPass tab whether or not anything was
        // claimed.
        GameEntity.UICtrl.OpenWindow<UIBattlePassWindow>((win) => win.OnTabClick(UIBattlePassWindow.PassEnum.SupervisorPass));
    }
    
    /// <summary>
    /// 点击购买按钮
    /// </summary>
    private void OnClickGetAll() {
        if (!canBuyVIP)
        {
            return;
        }
        // Maps the offered tier to its store product; the result of the purchase arrives later
        // through OnPropBuySuccess.
        var enumId = buyType == BattlePassVIPEnum.HighVip ? (int)StoreProductEnum.ws_battlepass_vip_high : (int)StoreProductEnum.ws_battlepass_vip_low;
        GameEntity.Store.Buy((StoreProductEnum)enumId);
    }
    
    /// <summary>
    /// 获得奖励，播放飞行动画
    /// </summary>
    private void PlayFlyRewardAnim(Transform tf)
    {
        var unclaimRewards = GameEntity.BattlePassCtrl.GetAllUnclaimReward();
        // Only GameProps rewards fly. Ids and counts are built with the same filter, so index i in
        // both arrays is the same reward. Example: unclaimed [props A x10, blueprint, props B x5]
        // gives ids [A, B] and counts [10, 5].
        var props = unclaimRewards.Where(i => i.RewardType == RewardTypeEnum.GameProps).Select(i => i.AwardPropId).ToArray();
        var propsNums = unclaimRewards.Where(i => i.RewardType == RewardTypeEnum.GameProps).Select(i => i.AwardPropCount).ToArray();
        GameEntity.FlyAnim.PlayPropFly(props, tf.position, propsNums);
    }
    #endregion
    #region 事件回调
    /// <summary>
    /// 购买商城物品成功事件：
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_Store_Buy_Success")]
    private void OnPropBuySuccess(BaseEventArgs args)
    {
        // This handler runs for any store purchase; param1 carries the pay tag, which is mapped
        // back to a product enum.
        if (args is EventArgsOne<string> index)
        {
            StoreProductEnum paytag = StoreCfgHelper.GetProductEnumByPaytag(index.param1);
            StoreProductEnum iapPassEnum =
                buyType == BattlePassVIPEnum.HighVip ? StoreProductEnum.ws_battlepass_vip_high : StoreProductEnum.ws_battlepass_vip_low;
            // Purchases of other products are ignored; only the product for the tier offered here
            // triggers the claim.
            if(paytag == iapPassEnum)
            {
                PlayFlyRewardAnim(ui.BtnGainAll.transform);
                
                GameEntity.BattlePassCtrl.GetBPAllRewardWhenExpire();
                ToCloseWindow();
            }
        }
        
    }
    #endregion

}
