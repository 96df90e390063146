/*
 * Shows the offer for the activity pass VIP tier, styled by whether the player is in the main
 * terrain or in the activity scene. OnAwake hooks the close button and writes the fixed worth
 * value and the store's local price. OnBeforeShow re-reads the scene flag on every show, and
 * RefreshView then applies the matching Spine skin, title sprite, outline and centre colours. A
 * purchase-success event closes the window only when it concerns the pass product.
 */
using Dortario.Framework;
using System;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

[UIWindowConfigBinding((int)UIWindowEnum.UIActivityPassVIPWindow)]
public class UIActivityPassVIPWindow : UIWindow
{
	[UIViewBinding]
	private uiUIActivityPassVIPWindow ui;

    /// <summary>
    /// Read once when the window object is constructed, not on each show, so UpdateCenterBackground
    /// uses the pass id that was current at that time.
    /// </summary>
    private int passID = GameEntity.DataCtrl.ActivityPass.CurPassId;

    /// <summary>
    /// True selects main-terrain styling. Every Update method branches on it, so InitView sets it
    /// before RefreshView runs.
    /// </summary>
    private bool isMainTerr = true;

    /// <summary>
    /// The colours come in main and activity pairs, and isMainTerr picks one of each pair in
    /// UpdateTitleBackground or UpdateCenterBackgroundColor.
    /// </summary>
    private readonly Color mainTerrainTextureOutlineColor = ColorUtils.HexToColor("A63C02");

    private readonly Color activityTerrainTextureOutlineColor = ColorUtils.HexToColor("9622BF");

    private readonly Color mainTerrainCenterBgColor = ColorUtils.HexToColor("FFE284");

    private readonly Color activityTerrainCenterBgColor = ColorUtils.HexToColor("E5DAEA");

    private readonly Color mainTerrainCenterBgTextColor = ColorUtils.HexToColor("B9814B");

    private readonly Color activityTerrainCenterBgTextColor = ColorUtils.HexToColor("967FA1");

    private readonly Color mainTerrainCtBgWorthBgColor = ColorUtils.HexToColor("B98344");

    private readonly Color activityTerrainCtBgWorthBgColor = ColorUtils.HexToColor("9386AC");

    /// <summary>
    /// Spine skin names passed to SetSkin; UIActivityPassWindow passes the same two names for its
    /// footer banner.
    /// </summary>
    private const string Spine_Banner_Main = "legend";

    private const string Spine_Banner_Activity = "epic";

    protected override async ETTask OnAwake()
    {
		ui.CloseButton.AddListener(ToCloseWindow);

        ui.WorthValue.SetText(ActivityPassCfgHelper.Const.TotalDiamondValue.ToString());

        ui.PayValue.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_activitypass_pass));
    }

	protected override void OnDestroy() { }

	protected override async ETTask OnBeforeShow(object[] args)
	{
		InitView();
    }

    private void InitView()
    {
        isMainTerr = !GameEntity.DataCtrl.TerrainData.IsInActivityScene;
        RefreshView();
    }

    private void RefreshView()
    {
        UpdateIllustration();                 //更新立绘
        UpdateCenterBackground();             //更新中心背景
        UpdateTitleBackground();              //更新标题背景
        UpdateCenterBackgroundColor();        //中心背景上的字体颜色
    }

    private void UpdateIllustration()
    {
        if (isMainTerr) ui.spine.SetSkin(Spine_Banner_Main); else ui.spine.SetSkin(Spine_Banner_Activity);
    }

    private void UpdateTitleBackground()
    {
        if (isMainTerr)
        {
            ui.TitleBackground.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_TitleBtm3.png");
            // Text2DOutline is fetched on every refresh, so TitleText must carry that component or
            // this line throws.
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

    /// <summary>
    /// Only the third effect icon changes per pass; nothing in this class sets the other effect
    /// icons or texts.
    /// </summary>
    private void UpdateCenterBackground()
    {
        ui.EffectIcon3.SetSpritePath(ActivityPassCfgHelper.GetActivityPassCollectionPileIconPath(passID));
    }

	#region UIEvents

    [EventBinding("Event_On_PurchaseSuccessGetReward")]
    private void BuySuccess(BaseEventArgs args)
    {
        string paytag = StoreCfgHelper.GetProductPaytagByEnum(StoreProductEnum.ws_activitypass_pass);
        if ((args as EventArgsTwo<string, StorePriceEnum>).param1.Equals(paytag))
        {
            ToCloseWindow();
        }
    }

    #endregion
}
