/*
 * Shows one role's detail window and lets the player equip it, upgrade it or obtain it. InitView
 * stores the config in currentConfig, draws the shared parts and then takes one of two layouts. A
 * locked role shows star-1 stats and, depending on the first HeroGet entry, a ticket purchase, an
 * activity jump or a tip text. An unlocked role goes through RefreshView, which draws the star
 * stats, the next-star preview with its piece cost and the state of the use button. The button
 * handlers spend props, change role or jump elsewhere without redrawing anything. The event
 * handlers at the bottom filter by this role's id or a prop id and refresh only the part that
 * changed.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using System;
using Dortario.Framework;

[UIWindowConfigBindingAttribute((int)UIWindowEnum.UISkinDetailWindow)]
public class UISkinDetailWindow : UIWindow
{
    /// <summary>
    /// Generated view holding every widget reference this window reads; its lookups happen in the
    /// view's own Awake.
    /// </summary>
    [UIViewBindingAttribute]
    private uiUISkinDetailWindow ui;

    /// <summary>
    /// Captured once when the window object is created. All the unlock, star and current-role
    /// checks go through it.
    /// </summary>
    private readonly PlayerDataService playerService = GameEntity.DataCtrl.PlayerData;

    /// <summary>
    /// Only InitView sets this, and every refresh, click and event handler reads it. InitView must
    /// therefore run before any of them, or they dereference null.
    /// </summary>
    private Data_Player_Role currentConfig;

    /// <summary>
    /// Only wires listeners. Whether each button is visible is decided later by InitView and the
    /// refresh methods.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.UseButton.AddListener(OnUseButtonClick);
        ui.UpgradeButton.AddListener(OnUpgradeButtonClick);
        ui.GetButton.AddListener(OnGetButtonClick);
        ui.btnJumpToActivity.AddListener(OnClickJumpToActivity);

        await ETTask.CompletedTask;
    }


    protected override void OnDestroy()
    {
    }


    public void InitView(Data_Player_Role config)
    {
        currentConfig = config;

        var data_Skin_Quality = SkinQualityCfgHelper.GetSkinQualityConfig(currentConfig.Quality);
        ui.TitleText_MyText.SetText(RoleCfgHelper.GetRoleName(currentConfig.RoleId));

        ui.SkinContent.SetSpritePath(data_Skin_Quality.RoleBgPath);
        ui.Shading.color = data_Skin_Quality.RoleBgPatternColor;
        ui.CornerIcon.SetSpritePath(data_Skin_Quality.IconPath);

        ui.CharacterSkin.SetSpritePath(RoleCfgHelper.GetRolePicturePath(currentConfig.RoleId));


        ui.SkinInfoKey1.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.HP));
        ui.SkinInfoKey2.SetText(BattleAttributeCfgHelper.GetAttrName(BattleAttributeEnum.ATK));
        ui.txtDesc.SetText(RoleCfgHelper.GetRoleDesc(currentConfig.RoleId));

        // The source tip is filled for every role but shown only in some locked cases;
        // RefreshStarInfo hides it for unlocked roles.
        ui.TipText_MyText.SetTextID(currentConfig.SourceIntroduction);

        // A locked role shows base star-1 numbers with no next-star preview, and the button group
        // is hidden, so use and upgrade are unavailable.
        if (!playerService.IsRoleUnlock(currentConfig.Id))
        {
            var roleBattleInfo = PlayerCfgHelper.GetRoleBattleInfo(currentConfig.Id, star: 1);
            ui.LockText_MyText.SetActive(true);
            ui.ButtonGroup.SetActive(false);
            ui.SkinInfoArrowIcon1_Image.SetActive(false);
            ui.SkinInfoArrowIcon2_Image.SetActive(false);
            ui.SkinInfoTargetValue1_MyText.SetActive(false);
            ui.SkinInfoTargetValue2_MyText.SetActive(false);
            ui.SkinInfoCurrentValue1_MyText.SetText(roleBattleInfo.GetValueStrByAttribute(BattleAttributeEnum.HP));
            ui.SkinInfoCurrentValue2_MyText.SetText(roleBattleInfo.GetValueStrByAttribute(BattleAttributeEnum.ATK));

            // Both acquisition controls start hidden so that only the case chosen below turns one
            // back on.
            ui.GetButton.SetActive(false);
            ui.btnJumpToActivity.SetActive(false);

            // HeroGet is read by position: index 0 is the acquisition method, index 1 the activity
            // id and index 2 an extra id compared with the running activity. The config array must
            // be long enough for the method it names.
            switch (currentConfig.HeroGet[0])
            {
                case (int)RoleGetMethodEnum.Ticket:
                    ui.GetButton.SetActive(true);
                    ui.TipText_MyText.SetActive(false);
                    RefreshGetButton();
                    break;
                case (int)RoleGetMethodEnum.SpecialActivityUnlock:
                {
                    ActivityIdEnum activityId = (ActivityIdEnum)currentConfig.HeroGet[1];
                    bool btnJumpToActivityIsShow = GameEntity.Activity.ActivityIsOpen(activityId);
                    // An open activity may still be a different round. For the three activities
                    // below, the jump shows only when HeroGet[2] equals the current id. For
                    // example, HeroGet of SpecialActivityUnlock, ActivityTerrain, 3 with
                    // CurTerrainId 4 hides the button and shows the tip.
                    if (btnJumpToActivityIsShow)
                    {
                        if (activityId == ActivityIdEnum.ActivityTerrain)
                        {
                            int activityTerrainId = currentConfig.HeroGet[2];
                            btnJumpToActivityIsShow = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId == activityTerrainId;
                        }
                        else if (activityId == ActivityIdEnum.WorldBoss)
                        {
                            int activityTerrainId = currentConfig.HeroGet[2];
                            btnJumpToActivityIsShow = GameEntity.DataCtrl.WorldBoss.CurActivityId == activityTerrainId;
                        }
                        else if (activityId == ActivityIdEnum.CumulativePay)
                        {
                            int activityTerrainId = currentConfig.HeroGet[2];
                            btnJumpToActivityIsShow = GameEntity.DataCtrl.CumulativePay.CurActivityId == activityTerrainId;
                        }
                    }

                    // Button and tip are exclusive, so the player sees either a way to the
                    // activity or the text describing the source.
                    ui.btnJumpToActivity.SetActive(btnJumpToActivityIsShow);
                    ui.TipText_MyText.SetActive(!btnJumpToActivityIsShow);
                    break;
                }
                // Any other acquisition method only shows the source tip.
                default:
                    ui.TipText_MyText.SetActive(true);
                    break;
            }

            // The star row is drawn as if at star 1, so a locked role shows one filled slot.
            RefreshStar(1);
        }
        else
        {
            // An unlocked role skips the acquisition branch entirely; RefreshStarInfo hides those
            // controls.
            RefreshView();
        }
    }


    /// <summary>
    /// Full redraw of the unlocked layout, used by InitView and when this role becomes unlocked.
    /// </summary>
    private void RefreshView()
    {
        RefreshStarInfo();
        RefreshUseButton();
    }


    /// <summary>
    /// Switches to the unlocked layout and fills the current stats using the "+{0}" format. When
    /// another star exists, it also shows the next-star stats and the piece cost; otherwise the
    /// preview and the upgrade button are hidden.
    /// </summary>
    private void RefreshStarInfo()
    {
        int roleStar = playerService.GetRoleStar(currentConfig.Id);
        var currentRoleBattleInfo = PlayerCfgHelper.GetRoleBattleInfo(currentConfig.Id, roleStar);
        ui.LockText_MyText.SetActive(false);
        ui.StarArea.SetActive(true);
        ui.ButtonGroup.SetActive(true);
        ui.GetButton.SetActive(false);
        ui.TipText_MyText.SetActive(false);
        ui.btnJumpToActivity.SetActive(false);
        ui.SkinInfoCurrentValue1_MyText.SetText(currentRoleBattleInfo.GetValueStrByAttribute(BattleAttributeEnum.HP), "+{0}");
        ui.SkinInfoCurrentValue2_MyText.SetText(currentRoleBattleInfo.GetValueStrByAttribute(BattleAttributeEnum.ATK), "+{0}");
        RefreshStar(roleStar);
        if (!PlayerCfgHelper.IsRoleStarMax(currentConfig.Id))
        {
            var nextRoleBattleInfo = PlayerCfgHelper.GetRoleBattleInfo(currentConfig.Id, roleStar + 1);
            ui.UpgradeButton.SetActive(true);
            ui.SkinInfoArrowIcon1_Image.SetActive(true);
            ui.SkinInfoArrowIcon2_Image.SetActive(true);
            ui.SkinInfoTargetValue1_MyText.SetActive(true);
            ui.SkinInfoTargetValue2_MyText.SetActive(true);
            ui.SkinInfoTargetValue1_MyText.SetText(nextRoleBattleInfo.GetValueStrByAttribute(BattleAttributeEnum.HP), "+{0}");
            ui.SkinInfoTargetValue2_MyText.SetText(nextRoleBattleInfo.GetValueStrByAttribute(BattleAttributeEnum.ATK), "+{0}");

            // The cost is keyed by the current star, the same key OnUpgradeButtonClick uses when
            // spending pieces, so the shown amount matches the spent amount.
            RefreshUpgradeButton(roleStar);
        }
        else
        {
            ui.UpgradeButton.SetActive(false);
            ui.SkinInfoArrowIcon1_Image.SetActive(false);
            ui.SkinInfoArrowIcon2_Image.SetActive(false);
            ui.SkinInfoTargetValue1_MyText.SetActive(false);
            ui.SkinInfoTargetValue2_MyText.SetActive(false);
        }
    }


    /// <summary>
    /// Draws five star slots, each of which can be filled more than once. First every slot is reset
    /// to the empty sprite and shown only if it is below the role's max star. Then star i paints
    /// slot i % 5 with tier sprite i / 5. With currentStar 7, slots 0–4 get tier one, and i 5 and 6
    /// repaint slots 0 and 1 with tier two.
    /// </summary>
    private void RefreshStar(int currentStar)
    {
        for (int i = 0; i < 5; i++)
        {
            // Grows the row to five by cloning the first child, so StarArea needs at least one
            // child.
            if (i >= ui.StarArea.transform.childCount)
            {
                GameObject.Instantiate(ui.StarArea.transform.GetChild(0), ui.StarArea.transform);
            }

            Transform child = ui.StarArea.transform.GetChild(i);
            // A role with max star 3 shows slots 0–2; any max of five or more shows all five.
            child.gameObject.SetActive(i < PlayerCfgHelper.GetRoleMaxStar(currentConfig.Id));
            child.gameObject.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star00.png");
        }

        string spritePath;
        for (int i = 0; i < currentStar; i++)
        {
            // Stars 1–5 take the first sprite, 6–10 the second and 11–15 the third; later stars
            // fall to the default arm.
            spritePath = (i / 5) switch
            {
                0 => "Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star01.png",
                1 => "Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star02.png",
                2 => "Assets/GameMain/ArmyRes/UISpritesInAtlas/Skin/Common/Icon_Skin_Star03.png",
                _ => "",
            };

            ui.StarArea.transform.GetChild(i % 5).GetComponent<Image>().SetSpritePath(spritePath);
        }
    }


    /// <summary>
    /// Marks whether this role is the one in use, with one button sprite and outline color when it
    /// is not current and another when it is.
    /// </summary>
    private void RefreshUseButton()
    {
        if (playerService.GetCurrentRoleId() != currentConfig.Id)
        {
            ui.UseButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn3.png");
            ui.UseText.GetComponent<Text2DOutline>().OutlineColor = "1B5689".HexToColor();
        }
        else
        {
            ui.UseButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            ui.UseText.GetComponent<Text2DOutline>().OutlineColor = "494949".HexToColor();
        }
    }


    /// <summary>
    /// Compares owned pieces with the cost of the next star. For example, 12 owned against 10
    /// needed gives the first sprite and a white count. With 8 owned, the button gets the other
    /// sprite and the owned count is recolored.
    /// </summary>
    private void RefreshUpgradeButton(int currentStar)
    {
        double roleCurrentPieceCount = GameEntity.BackpackCtrl.GetPropsCount(currentConfig.PiecePropId);
        int roleNextNeedPieceCount = PlayerCfgHelper.GetRoleUpgradeNeedPiece(currentConfig.Id, currentStar);
        ui.CurrentNumber.SetCurrencyCountText(roleCurrentPieceCount);
        ui.RequiredNumber.SetCurrencyCountText(roleNextNeedPieceCount);

        if (roleCurrentPieceCount >= roleNextNeedPieceCount)
        {
            ui.UpgradeButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
            ui.UpgradeText.GetComponent<Text2DOutline>().OutlineColor = "23672A".HexToColor();
            ui.CurrentNumber.SetColor(Color.white);
        }
        else
        {
            ui.UpgradeButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            ui.UpgradeText.GetComponent<Text2DOutline>().OutlineColor = "494949".HexToColor();
            ui.CurrentNumber.SetColor("FC5A55".HexToColor());
        }
    }


    /// <summary>
    /// Uses the same pattern for the ticket purchase, comparing owned role tickets with the config
    /// Price.
    /// </summary>
    private void RefreshGetButton()
    {
        double propsCount = GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.RoleTicket);
        int propsCost = currentConfig.Price;
        ui.CurrentTicketText.SetCurrencyCountText(propsCount);
        ui.RequiredTicketText.SetCurrencyCountText(propsCost);

        if (propsCount >= propsCost)
        {
            ui.GetButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
            ui.CurrentTicketText.SetColor(Color.white);
        }
        else
        {
            ui.GetButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            ui.CurrentTicketText.SetColor("FC5A55".HexToColor());
        }
    }


    /// <summary>
    /// Equipping the role already in use only shows a tip. Otherwise the handler switches role and
    /// closes the window.
    /// </summary>
    private void OnUseButtonClick()
    {
        if (playerService.GetCurrentRoleId() == currentConfig.Id)
        {
            GameEntity.TipCtrl.Tip("Skin_1");
        }
        else
        {
            GameEntity.Player.ChangeRole(currentConfig.Id);
            ToCloseWindow();
        }
    }


    /// <summary>
    /// The star is read again from player data, so the cost matches what RefreshUpgradeButton
    /// showed. Only a true result from CostProps leads to the upgrade; a false one shows a tip.
    /// Redrawing is left to the event handlers below.
    /// </summary>
    private void OnUpgradeButtonClick()
    {
        int needPieceCount = PlayerCfgHelper.GetRoleUpgradeNeedPiece(currentConfig.Id, playerService.GetRoleStar(currentConfig.Id));
        bool costResult = GameEntity.BackpackCtrl.CostProps(currentConfig.PiecePropId, needPieceCount);
        if (costResult)
        {
            GameEntity.Player.UpgradeRole(currentConfig.Id);
        }
        else
        {
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Skin_23"));
        }
    }


    /// <summary>
    /// Paying with tickets grants one piece of the role's piece prop, not the role itself, and
    /// records the acquisition with the event tracker. When the tickets cannot be spent, the player
    /// is sent to a fixed store product if its system is unlocked, or shown a tip otherwise.
    /// </summary>
    private void OnGetButtonClick()
    {
        bool costResult = GameEntity.BackpackCtrl.CostProps(PropsIdEnum.RoleTicket, currentConfig.Price);
        if (costResult)
        {
            GameEntity.BackpackCtrl.AddProps(currentConfig.PiecePropId, 1);
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.ticket,currentConfig.Id,1);
        }
        else
        {
            var cfg = StoreCfgHelper.GetProductCfg<Data_StoreRepetition_OnSale>(StoreProductEnum.ws_everydaypack_5);
            if (GameEntity.SystemCtrl.IsSystemUnlock(cfg.SystemUnlockID))
            {
                GameEntity.Store.JumpToShop(StoreProductEnum.ws_everydaypack_5);
            }
            else
            {
                GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Skin_26"));
            }
        }
    }


    /// <summary>
    /// The handler checks again that the activity is open, because it may have changed since
    /// InitView showed the button; a closed activity makes the click do nothing. CloseAllWindow
    /// runs before any target window opens.
    /// </summary>
    private void OnClickJumpToActivity()
    {
        ActivityIdEnum activityId = (ActivityIdEnum)currentConfig.HeroGet[1];
        if (!GameEntity.Activity.ActivityIsOpen(activityId))
        {
            return;
        }
        GameEntity.UICtrl.CloseAllWindow();
        switch (activityId)
        {
            case ActivityIdEnum.Thanksgiving:
                GameEntity.UICtrl.OpenWindow<UIThanksgivingWindow>(win => win.InitView(UIThanksgivingPageEnum.Pass));
                break;
            case ActivityIdEnum.BlackFriday:
                GameEntity.Store.JumpToShop(StorePageEnum.BlackFriday, StoreSubPageEnum.BlackFridayBundle);
                break;
            case ActivityIdEnum.Christmas:
                GameEntity.UICtrl.OpenWindow<UIChristmasWindow>(win => win.InitView(UIChristmasPageEnum.Pass));
                break;
            case ActivityIdEnum.WorldBoss:
                GameEntity.UICtrl.OpenWindow<UIWorldBossMainWindow>();
                break;
            case ActivityIdEnum.ActivityTerrain:
                GameEntity.UICtrl.OpenWindow<UIActivityTerrainEntryWindow>();
                break;
            case ActivityIdEnum.NewYear:
                GameEntity.UICtrl.OpenWindow<UINewYearWindow>();
                break;
            case ActivityIdEnum.BirthdayOne:
                GameEntity.UICtrl.OpenWindow<UIBirthdayOneWindow>();
                break;
            case ActivityIdEnum.Easter:
                GameEntity.UICtrl.OpenWindow<UIEasterPassWindow>();
                break;
            case ActivityIdEnum.MothersDay:
                GameEntity.UICtrl.OpenWindow<UIMothersDayWindow>();
                break;
            case ActivityIdEnum.CumulativePay:
            {
                // For cumulative pay, HeroGet[2] picks one of four window variants, 1 to 4; other
                // values open no window.
                int cumulativeType = currentConfig.HeroGet[2];
                switch (cumulativeType)
                {
                    case 1:
                        GameEntity.UICtrl.OpenWindow<UICumulativePayWindow>();
                        break;
                    case 2:
                        GameEntity.UICtrl.OpenWindow<UINewYearCumulativePayWindow>();
                        break;
                    case 3:
                        GameEntity.UICtrl.OpenWindow<UIBirthdayOneCumulativePayWindow>();
                        break;
                    case 4:
                        GameEntity.UICtrl.OpenWindow<UIEasterCumulativePayWindow>();
                        break;
                }
            }
                break;
            // An activity with no case here logs an error and opens nothing.
            default:
                Debug.LogError($"缺少跳转{activityId}活动的逻辑！");
                break;
        }
    }


    /// <summary>
    /// Unlock events carry the role id in param1, and unlocks of other roles or other argument
    /// types are ignored. RefreshView then switches this window from the locked to the unlocked
    /// layout in place.
    /// </summary>
    [EventBindingAttribute(GameEventDefines.Player_Role_Unlock)]
    private void OnRoleUnlock(BaseEventArgs args)
    {
        var cast = args as EventArgsOne<int>;
        if (cast == null || cast.param1 != currentConfig.Id)
        {
            return;
        }

        RefreshView();
    }


    /// <summary>
    /// Any role change can move the in-use marker onto or off this role, so no id filter is
    /// applied.
    /// </summary>
    [EventBindingAttribute(GameEventDefines.Player_Role_Change)]
    private void OnRoleChange(BaseEventArgs args)
    {
        RefreshUseButton();
    }


    /// <summary>
    /// Only an upgrade of this role refreshes, as for the unlock above.
    /// </summary>
    [EventBindingAttribute(GameEventDefines.Player_Role_Upgrade)]
    private void OnRoleUpgrade(BaseEventArgs args)
    {
        var cast = args as EventArgsOne<int>;
        if (cast == null || cast.param1 != currentConfig.Id)
        {
            return;
        }

        // Only the star part is redrawn, since an upgrade does not change which role is in use.
        RefreshStarInfo();
    }


    /// <summary>
    /// param1 is the changed prop id, and the two checks are independent. A change to the piece
    /// prop redraws the upgrade cost using the live star, and a change to the role ticket redraws
    /// the purchase counts.
    /// </summary>
    [EventBindingAttribute(GameEventDefines.Event_GamePropsNumChanged)]
    private void OnSkinPieceCountChanged(BaseEventArgs args)
    {
        var cast = args as EventArgsThree<int, bool, double>;
        if (cast == null)
        {
            return;
        }

        if (cast.param1 == currentConfig.PiecePropId)
        {
            RefreshUpgradeButton(playerService.GetRoleStar(currentConfig.Id));
        }

        if (cast.param1 == (int)PropsIdEnum.RoleTicket)
        {
            RefreshGetButton();
        }
    }
}
