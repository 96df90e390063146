/*
 * Binds game events, through EventBinding attributes on a MonoEventBinder, to backpack reactions.
 * A handler ignores the event when its args are not the exact generic type it expects. The
 * not-enough-prop handler computes the shortfall and, by prop type and currency, opens a replenish
 * window, a shop jump, a confirm box or a plain tip. Each chest-open handler follows the same
 * order: build the prop detail with BasePropDetail.Create, fetch the opener for that chest type,
 * Init the opener with the detail, then open UIOpenChestWindow and initialise it in the open
 * callback.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class BackpackEventCenter : MonoEventBinder
{
    [EventBinding(GameEventDefines.Event_GamePropsNotEnough)]
    public void OnPropNotEnough(BaseEventArgs args)
    {
        // param1 is the prop id and param2 the total amount the caller needed.
        if (args is EventArgsTwo<int, double> arg)
        {
            int propId = arg.param1;
            double needCount = arg.param2;
            double count = GameEntity.BackpackCtrl.GetPropsCount(propId);
            // The shortfall is what is still missing. For example, needing 500 while holding 320
            // gives 180, and that 180 is what the diamond window shows.
            double offsetCount = needCount - count;
            GamePropsTypeEnum type = GamePropCfgHelper.GetPropType(propId);
            // The currency enum is read for every prop, but it only matters inside the Currency
            // branch.
            CurrencyEnum currencyEnum = GamePropCfgHelper.GetPropCurrencyEnum(propId);
            if (type == GamePropsTypeEnum.Currency)
            {
                switch (currencyEnum)
                {
                    case CurrencyEnum.Diamond:
                        // A diamond shortfall opens the replenish window only when it is within
                        // the configured limit and today's diamond replenish is still available.
                        // For example, with a limit of 200, a shortfall of 180 qualifies.
                        // Otherwise the player is sent to the diamond purchase product.
                        if (offsetCount <= AdsCfgHelper.GetReplenishDiamondCountLimit() &&
                            GameEntity.DataCtrl.ADReward.TodayIsCanUseDiamondReplenish())
                        {
                            GameEntity.UICtrl.OpenWindow<UIDiamondNotEnoughWindow>(win =>
                            {
                                win.RefreshUI(offsetCount);
                            });
                        }
                        else
                        {
                            GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_diamond_1);
                        }

                        break;
                    case CurrencyEnum.TacticalEquipTicket:
                        // Several currencies share the same confirm box. Only the callback
                        // differs, and each one jumps to its own shop product.
                        GamePropNotEnoughTipBox(propId, () =>
                        {
                            GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_currency_3);
                        });
                        break;
                    case CurrencyEnum.PetTicket:
                        GamePropNotEnoughTipBox(propId, () =>
                        {
                            GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_currency_5);
                        });
                        break;
                    case CurrencyEnum.ArenaTicket:
                        // The arena ticket delegates the purchase flow to the arena module instead
                        // of a fixed shop product.
                        GamePropNotEnoughTipBox(propId, () => { GameEntity.Arena.OnJumpBuyTicket(); });
                        break;
                    case CurrencyEnum.Shovel:
                        // The shovel window receives the total needed count, not the shortfall.
                        GameEntity.UICtrl.OpenWindow<UIGearNotEnoughNewWindow>(win => { win.InitView(propId, needCount); });
                        break;
                    case CurrencyEnum.PetBone:
                        GamePropNotEnoughTipBox(propId, () =>
                        {
                            GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_currency_4);
                        });
                        break;
                    case CurrencyEnum.Thread:
                        GamePropNotEnoughTipBox(propId, () =>
                        {
                            GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_currency_6);
                        });
                        break;
                    // Any other currency gets the plain Tips_1 text formatted with the prop's
                    // name, the same text as the final fallback below.
                    default:
                    {
                        string noKeyName = GamePropCfgHelper.GetPropName(propId);
                        string keyNameStr = GameEntity.LanguageCtrl.GetById(GameDataKey.Tips_1, noKeyName);
                        GameEntity.TipCtrl.Tip(keyNameStr);
                    }
                        break;
                }
            }
            else if (type == GamePropsTypeEnum.DrawCoin)
            {
                // A draw coin shortage opens the shop with no page or sub-page preselected.
                GamePropNotEnoughTipBox(propId,
                    () => { GameEntity.Store.JumpToShop(StorePageEnum.None, StoreSubPageEnum.None); });
            }
            else if (propId == 1017) // 世界BOSS活动 - 积分不足提示
            {
                // Prop 1017 opens its shop only while world boss activity info exists. Otherwise
                // nothing is shown.
                if (GameEntity.WorldBoss.ActivityInfo != null)
                {
                    GameEntity.UICtrl.OpenWindow<UIWorldBossShopWindow>();
                }
            }
            else if (propId == 1020) // 新春BOSS活动 - 积分不足提示
            {
                // Prop 1020 is gated on the same WorldBoss.ActivityInfo check as 1017, but opens a
                // different shop window.
                if (GameEntity.WorldBoss.ActivityInfo != null)
                {
                    GameEntity.UICtrl.OpenWindow<UINewYearBossTicketShopWindow>();
                }
            }
            else
            {
                string noKeyName = GamePropCfgHelper.GetPropName(propId);
                string keyNameStr = GameEntity.LanguageCtrl.GetById(GameDataKey.Tips_1, noKeyName);
                GameEntity.TipCtrl.Tip(keyNameStr);
            }
        }
    }

    /// <summary>
    /// Builds a two-button box. The title (Tips_1) and content (Tips_42) are both formatted with
    /// the prop name, and the red and green buttons use the Common_44 and Common_1 labels. The
    /// callback is passed to CommonTipBox right after a null argument.
    /// </summary>
    private void GamePropNotEnoughTipBox(int propId, Action callBack)
    {
        GameEntity.TipCtrl.CommonTipBox(
            GameEntity.LanguageCtrl.GetById(GameDataKey.Tips_1, GamePropCfgHelper.GetPropName(propId)),
            GameEntity.LanguageCtrl.GetById(GameDataKey.Tips_42, GamePropCfgHelper.GetPropName(propId)),
            GameEntity.LanguageCtrl.GetById(GameDataKey.Common_44, Language.Default),
            GameEntity.LanguageCtrl.GetById(GameDataKey.Common_1, Language.Default), null,
            callBack, btnOneColor: UICommonNotification.BtnColor.Red,
            btnTwoColor: UICommonNotification.BtnColor.Green);
    }

    [EventBinding(GameEventDefines.Event_DecorationNumChanged)]
    private void OnDecorationChange(BaseEventArgs args)
    {
        // param2 is a flag. Only a true value spawns a decoration in the terrain, started with
        // Coroutine() and not awaited.
        if (args is EventArgsThree<int, bool, double> arg)
        {
            if (!arg.param2)
            {
                return;
            }

            GameEntity.Terrain.CreateDecorationInTerrain().Coroutine();
        }
    }

    [EventBinding(GameEventDefines.Blueprint_OpenBlueprintChest)]
    private void OpenBlueprintChest(BaseEventArgs args)
    {
        // The expected args are (propId, count, source), and source is forwarded to the window.
        if (args is not EventArgsThree<int, int, int> arg) return;
        int propId = arg.param1;
        int num = arg.param2;
        int source = arg.param3;
        // The as-casts give null if the prop's configured type does not map to this detail or
        // opener class. The opener is initialised before the window opens, so the window callback
        // sees a prepared opener.
        BlueprintChestPropDetail detail = BasePropDetail.Create(propId, num) as BlueprintChestPropDetail;
        var openHelper = GameEntity.OpenChest.GetOpenChestHelper(ChestType.Print) as PrintChestOpener;
        Data_BlueprintBoxDetail chestCfg = GamePropCfgHelper.GetBlueprintChestCfgByPropId(propId);
        openHelper.Init(detail);
        GameEntity.UICtrl.OpenWindow<UIOpenChestWindow>(win => { win.InitViewWithScale(openHelper, ChestType.Print, chestCfg.SpineScale, source); });
    }

    [EventBinding(GameEventDefines.OpenPropsChest)]
    private void OpenPropChest(BaseEventArgs args)
    {
        if (args is not EventArgsTwo<int, int> arg) return;
        int propId = arg.param1;
        int num = arg.param2;
        // Prop chests carry no source or spine scale, so the window uses plain InitView.
        PropChestPropDetail detail = BasePropDetail.Create(propId, num) as PropChestPropDetail;
        var openHelper = GameEntity.OpenChest.GetOpenChestHelper(ChestType.Prop) as PropChestOpener;
        openHelper.Init(detail);
        GameEntity.UICtrl.OpenWindow<UIOpenChestWindow>(win =>
        {
            win.InitView(openHelper, ChestType.Prop);
        });
    }

    [EventBinding(GameEventDefines.Event_PetRandomChestNumChanged)]
    private void OnPetRandomChestNumChange(BaseEventArgs args)
    {
        // param1 is the prop id, param2 a flag, and param3 how many random pet chests to resolve.
        if (args is EventArgsThree<int, bool, double> arg)
        {
            if (!arg.param2)
            {
                return;
            }

            // Each unit gets a fresh detail of count 1, so every pet is rolled independently. One
            // prop is consumed per pet granted. For example, param3 = 3 gives three rolls, three
            // AddPet calls and three single-unit costs.
            for (var i = 0; i < arg.param3; i++)
            {
                var detail = BasePropDetail.Create(arg.param1, 1) as RandomPetPropDetail;
                var pet = detail.GetPetReward();
                GameEntity.Pet.AddPet(pet.Item1, pet.Item2);
                GameEntity.BackpackCtrl.CostProps(arg.param1, 1);
            }
        }
    }

    [EventBinding(GameEventDefines.Event_Open_ActivityStoreChest)]
    private void OnOpenActivityStoreChest(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> arg)
        {
            // The event carries only the prop id, so exactly one box is opened.
            int propId = arg.param1;
            OpenActivityStoreChest(propId);
        }
    }

    [EventBinding(GameEventDefines.Pet_OpenPetChest)]
    private void OpenPetBoxChest(BaseEventArgs args)
    {
        if (args is not EventArgsThree<int, int, int> arg) return;
        int propId = arg.param1;
        int num = arg.param2;
        int source = arg.param3;
        PetChestPropDetail detail = BasePropDetail.Create(propId, num) as PetChestPropDetail;
        var openHelper = GameEntity.OpenChest.GetOpenChestHelper(ChestType.Pet) as PetBoxChestOpener;
        Data_PetBoxDetail chestCfg = GamePropCfgHelper.GetPetBoxCfgByPropId(propId);
        openHelper.Init(detail);
        GameEntity.UICtrl.OpenWindow<UIOpenChestWindow>(win => { win.InitViewWithScale(openHelper, ChestType.Pet, chestCfg.SpineScale, source); });
    }

    [EventBinding(GameEventDefines.Tactical_OpenTacticalChest)]
    private void OpenTacticalChest(BaseEventArgs args)
    {
        if (args is not EventArgsThree<int, int, int> arg) return;
        int propId = arg.param1;
        int num = arg.param2;
        int source = arg.param3;
        TacticalChestPropDetail detail = BasePropDetail.Create(propId, num) as TacticalChestPropDetail;
        var openHelper = GameEntity.OpenChest.GetOpenChestHelper(ChestType.Tactical) as TacticalChestOpener;
        Data_RuneBoxDetail chestCfg = GamePropCfgHelper.GetRuneBoxCfgByPropId(propId);
        openHelper.Init(detail);
        GameEntity.UICtrl.OpenWindow<UIOpenChestWindow>(win => { win.InitViewWithScale(openHelper, ChestType.Tactical, chestCfg.SpineScale, source); });
    }

    private void OpenActivityStoreChest(int propId)
    {
        // The count is fixed at 1, and no source is passed to InitViewWithScale.
        Data_OperationBox chestCfg = GamePropCfgHelper.GetOperationBoxCfgByPropId(propId);
        var detail = BasePropDetail.Create(propId, 1) as ActivityStoreChestDetail;
        var openHelper = GameEntity.OpenChest.GetOpenChestHelper(ChestType.ActivityChest) as
            ActivityStoreChestOpener;
        openHelper.Init(detail);
        GameEntity.UICtrl.OpenWindow<UIOpenChestWindow>(win => { win.InitViewWithScale(openHelper, ChestType.ActivityChest, chestCfg.SpineScale); });
    }
}
