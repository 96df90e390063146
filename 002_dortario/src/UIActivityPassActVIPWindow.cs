/*
 * Runs the purchase window for the activity pass VIP product. OnAwake wires the close button and
 * writes the worth and the localized price once per window instance. Each OnBeforeShow reads
 * whether the player is in the activity scene into isMainTerr, and RefreshView then picks the
 * spine skin, title sprite, outline and center colors from the main or activity set. The pile icon
 * follows the current pass id instead of that flag. The window closes itself when a
 * purchase-success event carries this product's paytag.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

/// <summary>
/// 活动通行证VIP购买窗口
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIActivityPassActVIPWindow)]
public class UIActivityPassActVIPWindow : UIWindow
{
    #region 成员变量

    /// <summary>
    /// Holds the component references that uiUIActivityPassActVIPWindow caches in its own Awake.
    /// </summary>
    [UIViewBinding] private uiUIActivityPassActVIPWindow ui;

    /// <summary>
    /// True when the player is outside the activity scene. InitView sets it on every show before
    /// RefreshView reads it, so the initial true only matters if a refresh ran before the first
    /// show.
    /// </summary>
    private bool isMainTerr = true;
    
    /// <summary>
    /// Evaluated on each read, so the pile icon in UpdateCenterBackground follows whatever pass is
    /// current when the window is shown.
    /// </summary>
    private int passID => GameEntity.ActivityPassAct.CurPassId;
    
    /// <summary>
    /// Each main/activity pair below is selected by isMainTerr in one of the update methods; the
    /// main value is used when isMainTerr is true.
    /// </summary>
    readonly Color mainTerrainTextureOutlineColor = ColorUtils.HexToColor("A63C02");
    readonly Color activityTerrainTextureOutlineColor = ColorUtils.HexToColor("9622BF");
    
    readonly Color mainTerrainCenterBgColor = ColorUtils.HexToColor("FFE284");
    readonly Color activityTerrainCenterBgColor = ColorUtils.HexToColor("E5DAEA");
    
    readonly Color mainTerrainCenterBgTextColor = ColorUtils.HexToColor("B9814B");
    readonly Color activityTerrainCenterBgTextColor = ColorUtils.HexToColor("967FA1");
    
    readonly Color mainTerrainCtBgWorthBgColor = ColorUtils.HexToColor("B98344");
    readonly Color activityTerrainCtBgWorthBgColor = ColorUtils.HexToColor("9386AC");
    
    /// <summary>
    /// Skin names passed to the spine banner's SetSkin in UpdateIllustration.
    /// </summary>
    private const string Spine_Banner_Main = "legend";
    private const string Spine_Banner_Activity = "epic";
    #endregion
    
    #region 生命周期函数

    protected override async ETTask OnAwake()
    {
        // 关闭
        ui.CloseButton.AddListener(ToCloseWindow);
        
        // 价格
        ui.WorthValue.SetText($"{ActivityPassActCfgHelper.Const.ActivityTotalDiamondValue}");
        // The price is set in OnAwake rather than OnBeforeShow, so it is not refreshed when the
        // window is shown again.
        ui.PayValue.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_activitypass_act_pass));
    }

    protected override void OnDestroy()
    {

    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        InitView();
    }

    private void InitView()
    {
        // This must be set before RefreshView, since three of its four updates branch on
        // isMainTerr.
        isMainTerr =  !GameEntity.DataCtrl.TerrainData.IsInActivityScene;
        
        RefreshView();
    }

    private void RefreshView()
    {
        UpdateIllustration();
        UpdateCenterBackground();
        UpdateTitleBackground();
        UpdateCenterBackgroundColor();
    }

    #endregion


    #region UI更新函数
    private void UpdateIllustration()
    {
        if (isMainTerr)
        {
            ui.spine.SetSkin(Spine_Banner_Main);

        }
        else
        {
            ui.spine.SetSkin(Spine_Banner_Activity);

        }
    }

    private void UpdateTitleBackground()
    {
        if (isMainTerr)
        {
            ui.TitleBackground.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_TitleBtm3.png");
            ui.TitleText.GetComponent<Text2DOutline>().OutlineColor = mainTerrainTextureOutlineColor;
        }
        else
        {
            ui.TitleBackground.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Img_TitleBtm1_3.png");
            ui.TitleText.GetComponent<Text2DOutline>().OutlineColor = activityTerrainTextureOutlineColor;
        }
    }
    
    private void UpdateCenterBackgroundColor()
    {
        if (isMainTerr)
        {
            ui.CenterBackground.color = mainTerrainCenterBgColor;
            ui.Description.color = mainTerrainCenterBgTextColor;
            ui.WorthBackground.color = mainTerrainCtBgWorthBgColor;
        }
        else
        {
            ui.CenterBackground.color = activityTerrainCenterBgColor;
            ui.Description.color = activityTerrainCenterBgTextColor;
            ui.WorthBackground.color = activityTerrainCtBgWorthBgColor;
        }
    }
    
    private void UpdateCenterBackground()
    {
        ui.EffectIcon3.SetSpritePath(ActivityPassActCfgHelper.GetActivityPassCollectionPileIconPath(passID));
    }
    
    #endregion


    #region 事件响应相关

    /// <summary>
    /// The handler fires for every successful purchase, not only this product, so it filters by
    /// paytag.
    /// </summary>
    [EventBinding(GameEventDefines.Event_On_PurchaseSuccessGetReward)]
    private void BuySuccess(BaseEventArgs args)
    {
        // The event's first parameter is compared with this product's paytag, and only a match
        // closes the window.
        string passReachPaytag = StoreCfgHelper.GetProductPaytagByEnum(StoreProductEnum.ws_activitypass_act_pass);
        if ((args as EventArgsTwo<string, StorePriceEnum>).param1.Equals(passReachPaytag))
        {
            ToCloseWindow();
        }
    }
    #endregion
}
