/*
 * Keeps the player's item counts, which live in either a shared dictionary or a per-terrain
 * dictionary of GuardDouble values, and is the single place that reads, adds, spends and
 * overwrites them. Every read or write resolves its dictionary through GetPropDicInfo, which also
 * inserts a zero entry for an unseen id, so a plain read can grow the stored data. Blueprint
 * random prints bypass the dictionaries and go to the blueprint module. After each change,
 * TriggerEvent raises a type-specific event, then a generic prop-changed event. Currency changes
 * also fan out to per-currency events and, for some currencies, analytics tracking.
 */
using System;
using System.Collections.Generic;
using ET;
using Google.Protobuf.Collections;
using Dortario.PB;
using UnityEngine;

public class BackpackCtrl : Dortario.Framework.BaseCtrl
{
    /// <summary>
    /// Runs once when the controller starts, so saved data already has the merged counts before any
    /// other read or write.
    /// </summary>
    public override void InitCtrl()
    {
        // 兼容处理，蓝图和宝箱数量1 => 401&410，...，4 => 404&413
        ProcessCompatibility_BlueprintChestCount();
    }

    /// <summary>
    /// 根据道具ID获取道具数据字典
    /// </summary>
    /// <param name="propsId">道具ID</param>
    /// <returns>道具数据字典</returns>
    private MapField<int, GuardDouble> GetPropDicInfo(int propsId, bool errorLog = true)
    {
        // A terrain value under 100 is taken to mean the prop is not bound to a terrain; for
        // example, a result of 5 falls back to the scene the player is in now.
        int actPropTerrain = GamePropCfgHelper.GetActPropTerrain(propsId);
        if (actPropTerrain < 100)
        {
            actPropTerrain = GameEntity.DataCtrl.TerrainData.CurrentScene;
        }
        return GetPropDicInfo(propsId, actPropTerrain, errorLog);
    }

    /// <summary>
    /// 根据道具ID和地形ID获取道具数据字典
    /// </summary>
    /// <param name="propsId">道具ID</param>
    /// <param name="terrainID">地形ID</param>
    /// <returns>道具数据字典</returns>
    private MapField<int, GuardDouble> GetPropDicInfo(int propsId, int terrainID, bool errorLog = true)
    {
        // Unknown ids are always logged, whatever errorLog says; the flag only silences the
        // missing-terrain-data message.
        if (!GamePropCfgHelper.Contains(propsId))
        {
            Debug.LogError("error prop id :" + propsId);
            return null;
        }

        MapField<int, GuardDouble> dicInfo = null;
        // Props common to all terrains share one dictionary on the player data, so terrainID is
        // ignored for them.
        if (GamePropCfgHelper.IsCommonInAllTerrain(propsId))
        {
            dicInfo = GameEntity.DataCtrl.PlayerData.GetCommonPropData();
        }
        else
        {
            dicInfo = GameEntity.DataCtrl.TerrainData.GetDiffPropData(terrainID);
        }

        if (dicInfo == null)
        {
            if (errorLog)
            {
                Debug.LogError(string.Format("Error 沙盘{0}没有数据！！！", terrainID));
            }
            return null;
        }

        // Adding a zero entry here lets every caller index dicInfo[propsId] without a key check,
        // but it means even a count query writes a new key.
        if (!dicInfo.ContainsKey(propsId))
        {
            dicInfo.Add(propsId, GuardDouble.Zero);
        }

        return dicInfo;
    }

    /// <summary>
    /// None is short-circuited to zero before any id lookup; all other currencies are read with
    /// logging off.
    /// </summary>
    public double GetCurrencyCount(CurrencyEnum currencyEnum)
    {
        if (currencyEnum == CurrencyEnum.None)
        {
            return 0;
        }

        int propsId = GamePropCfgHelper.GetPropIDByCurrencyEnum(currencyEnum);
        return GetPropsCount(propsId, false);
    }

    /// <summary>
    /// 根据道具ID获取道具数量（当前所处地形）
    /// </summary>
    /// <param name="propsId">道具ID</param>
    /// <returns>道具数量</returns>
    public double GetPropsCount(int propsId, bool errorLog = true)
    {
        // Prop 701 is answered from the blueprint module's random-print count rather than from any
        // dictionary.
        if (propsId == 701)
        {
            return GameEntity.DataCtrl.Blueprint.GetRandomPrintNum();
        }
        
        // A null dictionary, for an unknown id or absent terrain data, is reported as a count of
        // zero.
        MapField<int, GuardDouble> dicInfo = GetPropDicInfo(propsId, errorLog);
        if (dicInfo != null)
        {
            return dicInfo[propsId];
        }
        
        return 0;
    }
    
    /// <summary> 根据道具ID获取道具数量 </summary>
    public double GetPropsCount(PropsIdEnum propsId, bool errorLog = true)
    {
        return GetPropsCount((int) propsId, errorLog);
    }

    /// <summary>
    /// 获取道具数量（指定地形）（任意一个地形的数据，只要存了服务器端的数据，就必须获取到，不做是否解锁的限制）
    /// </summary>
    /// <param name="id"> 道具id </param>
    /// <param name="terrainID"> 地形ID </param>
    /// <returns></returns>
    public double GetPropCountByTerrainID(int terrainID, PropsIdEnum id)
    {
        // Unlike GetPropsCount, an unknown id returns zero here without logging, and the terrain
        // is the one passed in, not the current scene.
        var propId = (int) id;
        if (!GamePropCfgHelper.Contains(propId))
        {
            return 0;
        }
        var dicInfo = GetPropDicInfo((int) id, terrainID);
        if (dicInfo != null)
        {
            return dicInfo[propId];
        }

        return 0;
    }
    /// <summary>
    /// 批量添加道具
    /// </summary>
    public void AddProps(int[] propsId, double[] propsCount)
    {
        // On a length mismatch nothing is added at all; otherwise pairs are applied in order, and
        // a bad pair is logged and skipped inside AddProps without stopping the rest.
        if (propsId.Length != propsCount.Length)
        {
            Debug.LogError("道具id列表长度和道具数量列表长度不一致");
            return;
        }

        for (int i = 0; i < propsId.Length; i++)
        {
            AddProps(propsId[i], propsCount[i]);
        }
    }
    /// <summary>
    /// 添加道具，传入的参数是一个道具奖励信息对象
    /// </summary>
    /// <param name="propData"></param>
    /// <param name="scale"></param>
    public void AddProps(BasePropDetail propData, double scale = 1)
    {
        // Random piece bundles are drawn into concrete results, and each result goes back through
        // this method with the same scale, so nested details are expanded the same way.
        var propType = propData.PropType;
        if (propType == GamePropsTypeEnum.RandomDevicePiece)
        {
            var detail = propData as RandomDevicePieceDetail;
            var results = detail.GetDrawResults();
            foreach (BasePropDetail item in results)
            {
                AddProps(item, scale);
            }
            return;
        }
        else if (propType == GamePropsTypeEnum.RandomManagerPiece)
        {
            var detail = propData as RandomManagerPieceDetail;
            var results = detail.GetDrawResults();
            foreach (BasePropDetail item in results)
            {
                AddProps(item, scale);
            }
            return;
        }
        
        // The scale multiplies the reward amount, for example a count of 10 with scale 2 adds 20.
        AddProps(propData.AwardPropID, propData.AwardPropCount * (double) scale);
    }
    
    /// <summary> 添加道具 </summary>
    public void AddProps(PropsIdEnum propsId, double changedNum)
    {
        AddProps((int) propsId, changedNum);
    }
    
    /// <summary>
    /// 添加道具
    /// </summary>
    /// <param name="propsId">道具ID</param>
    /// <param name="changedNum">变更数量</param>
    public void AddProps(int propsId, double changedNum)
    {
        // Zero is allowed through, so a zero add still raises the change events; only negative
        // amounts are rejected.
        if (changedNum < 0)
        {
            Debug.LogError("添加数量小于0:" + changedNum);
            return;
        }

        if (!GamePropCfgHelper.Contains(propsId))
        {
            Debug.LogError($"不存在的道具id：{propsId}");
            return;
        }

        var type = GamePropCfgHelper.GetPropType(propsId);
        // Types in m_NeedConvertPropTypes are first turned into a detail object, which either
        // draws random pieces or maps the id and count to the prop actually granted.
        if (m_NeedConvertPropTypes.Contains(type))
        {
            AddProps(BasePropDetail.Create(propsId, changedNum));
            return;
        }
        
        if (type == GamePropsTypeEnum.RandomPrint)
        {
            // The amount is clamped to the int range and then truncated, so adding 3.7 random
            // prints adds 3.
            changedNum = Math.Clamp(changedNum, 0, int.MaxValue);
            GameEntity.Blueprint.AddRandomPrint((int) changedNum);
            return;
        }
        if (type == GamePropsTypeEnum.DrawCoin)
        {
            // Draw coins are all credited to the draw coin id of the currently active activity
            // terrain, not to the id passed in.
            propsId = ActivityTerrainCfgHelper.GetCurDrawCoinPropId();
        }
        // Weekly rank points are dropped silently when the weekly rank activity is not running.
        if (type == GamePropsTypeEnum.WeeklyRankPoint && !WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress())
        {
            return;
        }
        InnerAddProps(propsId, changedNum);
    }

    /// <summary>
    /// The event fires even when no dictionary was found, so listeners can see a change that was
    /// not stored.
    /// </summary>
    private void InnerAddProps(int propsId, double changedNum)
    {
        MapField<int, GuardDouble> dicInfo = GetPropDicInfo(propsId);
        if (dicInfo != null)
        {
            double propNumBefore = dicInfo[propsId];
            // The new total is clamped so it never drops below zero or rises past double.MaxValue.
            dicInfo[propsId] = (GuardDouble) Math.Clamp(propNumBefore + changedNum, 0, double.MaxValue);
            
            // The plugin check receives the count before the change and the delta, not the new
            // total.
            GameEntity.PluginCheck.CheckProp(propsId, propNumBefore, changedNum);
        }

        TriggerEvent(propsId, true, changedNum);
    }

    public bool CostProps(PropsIdEnum propsId, double changedNum) => CostProps((int)propsId, changedNum);
    public bool CostProps(int propsId, double changedNum)
    {
        // Negative costs are refused with false; a zero cost passes and is treated as affordable.
        if (changedNum < 0d) {
			Debug.LogError("消耗数量小于0:" + changedNum);
			return false;
		}
        // Random prints are taken from the blueprint count directly, and the remainder is floored
        // at zero instead of comparing against the available amount first.
        if (GamePropCfgHelper.GetPropType(propsId) == GamePropsTypeEnum.RandomPrint)
        {
            var printNum = GameEntity.DataCtrl.Blueprint.GetRandomPrintNum();
            printNum -= (int)changedNum;
            if (printNum < 0)
            {
                printNum = 0;
            }
            GameEntity.Blueprint.SetRandomPrintNum(printNum);
            return true;
        }

        return InnerCostProps(propsId, changedNum);
    }
    
    /// <summary>
    /// The detail conversion runs for every prop, so the id and amount checked and spent may differ
    /// from those passed in, as for time-income props turned into a currency amount.
    /// </summary>
    private bool InnerCostProps(int propsId, double changedNum)
    {
        BasePropDetail propData = BasePropDetail.Create(propsId, changedNum);
        propsId = propData.AwardPropID;
        changedNum = propData.AwardPropCount;

        MapField<int, GuardDouble> dicInfo = GetPropDicInfo(propsId);
        if (dicInfo == null) {
			return false;
		}
        
		// All-or-nothing: if the stock is short, nothing is removed and a not-enough event
		// carrying the id and requested amount is raised instead.
		bool canCost = dicInfo[propsId] >= changedNum;
        if (canCost) {
            dicInfo[propsId] -= changedNum;

            // 发送事件
            TriggerEvent(propsId, false, changedNum);
            return canCost;
        }
        var arg = GameEventArgsPool.Args2(GameEventDefines.Event_GamePropsNotEnough, propsId, changedNum);
        GameEntity.EventCtrl.TriggerEvent(arg);
        
        return canCost;
    }
    /// <summary>
    /// Overload that forwards the enum id to the int version.
    /// </summary>
    public void SetProp(PropsIdEnum propsIdEnum, double count, bool isTriggerEvent = true)
    {
        SetProp((int)propsIdEnum, count, isTriggerEvent);
    }
    public void SetProp(int propsId, double count, bool isTriggerEvent = true)
    {
        // Negative targets become zero before either storage path is used.
        count = Math.Clamp(count, 0, double.MaxValue);
        if (GamePropCfgHelper.GetPropType(propsId) == GamePropsTypeEnum.RandomPrint)
        {
            // Random prints are set through the blueprint module, and the fractional part of the
            // count is dropped.
            GameEntity.Blueprint.SetRandomPrintNum((int)count);
            return;
        }
        InnerSetProp(propsId, count, isTriggerEvent);
    }

    /// <summary>
    /// Overwrites the stored count and reports the difference as a non-negative amount with a
    /// direction flag.
    /// </summary>
    private void InnerSetProp(int propsId, double count, bool isTriggerEvent)
    {
        MapField<int, GuardDouble> dicInfo = GetPropDicInfo(propsId);
        if (dicInfo == null)
        {
            return;
        }

        double originCount = dicInfo[propsId];
        dicInfo[propsId] = (GuardDouble) count;

        // For example, going from 30 to 10 gives a delta of -20, which is sent as isAdd false with
        // amount 20; an unchanged value sends isAdd true with 0.
        double changeDelta = count - originCount;
        bool isAdd = true;
        if (changeDelta < 0)
        {
            isAdd = false;
            changeDelta = -changeDelta;
        }

        if (isTriggerEvent)
        {
            TriggerEvent(propsId, isAdd, changeDelta);
        }
    }
    /// <summary>
    /// Only the two time-income types are converted before the check; other ids are compared as
    /// given against the current terrain's or shared dictionary.
    /// </summary>
    public bool CheckCountIsEnough(int propsId, double checkNum)
    {
        var propType = GamePropCfgHelper.GetPropType(propsId);
        if (propType == GamePropsTypeEnum.CurrencyTimeIncome ||
            propType == GamePropsTypeEnum.CurrencyTimeIncome_TimeText)
        {
            BasePropDetail propData = BasePropDetail.Create(propsId, checkNum);
            propsId = propData.AwardPropID;
            checkNum = propData.AwardPropCount;
        }

        MapField<int, GuardDouble> dicInfo = GetPropDicInfo(propsId);
        if (dicInfo == null)
        {
            return false;
        }

        // Equality counts as enough, matching the rule InnerCostProps uses before spending.
        return dicInfo[propsId] >= checkNum;
    }
    public bool CheckCountIsEnough(PropsIdEnum prop, double num)
    {
        return CheckCountIsEnough((int) prop, num);
    }

    //路线2_P1_蓝图宝箱_基础版 因策划期间频繁改动存档结构，导致旧数据与新表格数值对应不上的问题
    public void ProcessCompatibility_BlueprintChestCount()
    {
        // Each blueprint id is paired with the chest id 9 above it, and the chest count is looked
        // up in the dictionary chosen for the blueprint id.
        List<int> blueprintIDList = new List<int>()
        {
            401,
            402,
            403,
            404
        };
        foreach ( int item in blueprintIDList)
        {
            var chestItem = item + 9;
            var dicInfo = GetPropDicInfo(item, true);
            // The blueprint key is always present here because GetPropDicInfo inserts it, so the
            // merge really depends on the chest key having been saved.
            if (dicInfo != null && dicInfo.ContainsKey(chestItem) && dicInfo.ContainsKey(item))
            {
                // The chest is zeroed after its count is folded in, so running the merge again on
                // the same data adds nothing more.
                dicInfo[item] += dicInfo[chestItem];
                dicInfo[chestItem] = (GuardDouble) 0d;
            }
        }
    }


    /// <summary>
    /// 触发事件
    /// </summary>
    /// <param name="propsId">物品ID</param>
    /// <param name="isAdd">增加变化</param>
    /// <param name="changedNum">影响数量</param>
    private void TriggerEvent(int propsId, bool isAdd, double changedNum)
    {
        GamePropsTypeEnum propType = GamePropCfgHelper.GetPropType(propsId);
        switch (propType)
        {
            // Currency props get no Args3 event of their own; CurrencyTriggerEvent maps them to
            // per-currency events keyed by CurrencyEnum instead.
            case GamePropsTypeEnum.Currency: // 货币类型，执行不同的事件
                // 发送事件
                CurrencyEnum currencyEnum = GamePropCfgHelper.GetPropCurrencyEnum(propsId);
                CurrencyTriggerEvent(currencyEnum, isAdd, changedNum);
                break;
            case GamePropsTypeEnum.GearMaterial:
                {
                    var arg = GameEventArgsPool.Args3(GameEventDefines.Event_GearMaterialNumChanged, propsId, isAdd, changedNum);
                    GameEntity.EventCtrl.TriggerEvent(arg);
                    break;
                }
            case GamePropsTypeEnum.BlueprintChest:
                {
                    var arg = GameEventArgsPool.Args3(GameEventDefines.Event_BlueprintChestNumChanged, propsId, isAdd, changedNum);
                    GameEntity.EventCtrl.TriggerEvent(arg);
                    break; 
                }
            case GamePropsTypeEnum.ProficiencyLvMaterial:
                {
                    var arg = GameEventArgsPool.Args3(GameEventDefines.Event_ProficiencyLvMaterialNumChanged, propsId, isAdd, changedNum);
                    GameEntity.EventCtrl.TriggerEvent(arg);
                    break;
                }   
            case GamePropsTypeEnum.ArenaFlag:
                {
                    var arg = GameEventArgsPool.Args3(GameEventDefines.Event_ArenaFlagNumChanged, propsId, isAdd, changedNum);
                    GameEntity.EventCtrl.TriggerEvent(arg);
                    break;
                }   
            case GamePropsTypeEnum.RandomPet:
                {
                    var arg = GameEventArgsPool.Args3(GameEventDefines.Event_PetRandomChestNumChanged, propsId, isAdd, changedNum);
                    GameEntity.EventCtrl.TriggerEvent(arg);
                    break;
                }
            case GamePropsTypeEnum.DevicePiece:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Event_DevicePieceNumChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.UpgradeProp:
                {
                    var arg = GameEventArgsPool.Args3(GameEventDefines.Event_UpgradePropNumChange, propsId, isAdd, changedNum);
                    GameEntity.EventCtrl.TriggerEvent(arg);
                    break;
                }
            case GamePropsTypeEnum.ManagerPiece:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Manager_Piece_Change, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            // Common and premium supervisor tickets raise the same Supervisor_PropDataChanged
            // event, so listeners tell them apart only by the prop id in the arguments.
            case GamePropsTypeEnum.SupervisorCommonTicket:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Supervisor_PropDataChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.SupervisorPremiumTicket:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Supervisor_PropDataChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.SupervisorSystemPiece:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Supervisor_Piece_Change, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.OperationBox:
            {
                break;
            }
            case GamePropsTypeEnum.DrawCoin:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Event_DrawCoinNumChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.DungeonTicket:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Event_DungeonTicketChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.Statue:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Event_StatueChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.WeeklyRankPoint:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Event_WeeklyRankPointChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.GearPiece:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Event_GearPieceNumChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.RolePiece:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Event_RolePieceNumChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.FestivalActivityCoin:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Event_FestivalActivityCoinNumChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
            case GamePropsTypeEnum.Decoration:
            {
                var arg = GameEventArgsPool.Args3(GameEventDefines.Event_DecorationNumChanged, propsId, isAdd, changedNum);
                GameEntity.EventCtrl.TriggerEvent(arg);
                break;
            }
        }
        // Raised after the specific event, so type-specific listeners run before generic ones for
        // the same change.
        var arg2 = GameEventArgsPool.Args3(GameEventDefines.Event_GamePropsNumChanged, propsId, isAdd, changedNum);
        GameEntity.EventCtrl.TriggerEvent(arg2);
        
        RequestFunc(propsId, isAdd, changedNum).Coroutine();
    }

    private async ETTask RequestFunc(int propsId, bool isAdd, double changedNum)
    {
        return;
    }

    /// <summary>
    /// 触发货币变化事件
    /// </summary>
    private void CurrencyTriggerEvent(CurrencyEnum currencyType, bool isAdd, double changedNum)
    {
        // The local function shadows the outer parameters with its own so the same values are
        // passed in explicitly at each call.
        void TriggerCurrencyChangeEvent(CurrencyEnum currencyType, bool isAdd, double changedNum)
        {
            var arg = GameEventArgsPool.Args3(GameEventDefines.Event_Currency_Change,
                currencyType, isAdd, changedNum);
            GameEntity.EventCtrl.TriggerEvent(arg);
            TrackAppLovinEvent(currencyType, isAdd, changedNum);
        }

        switch (currencyType)
        {
            case CurrencyEnum.Coin:
                TriggerCurrencyEvent(GameEventDefines.Event_Money_Change, isAdd, changedNum);
                TriggerCurrencyChangeEvent(currencyType, isAdd, changedNum);
                break;
            case CurrencyEnum.Diamond:
                TriggerCurrencyEvent(GameEventDefines.Event_Diamond_Change, isAdd, changedNum);
                TriggerCurrencyChangeEvent(currencyType, isAdd, changedNum);
                break;
            case CurrencyEnum.Shovel:
                TriggerCurrencyEvent(GameEventDefines.Event_Shovel_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.SkipADTicket:
                TriggerCurrencyEvent(GameEventDefines.Event_SkipADTicket_Change, isAdd, changedNum);
                TriggerCurrencyChangeEvent(currencyType, isAdd, changedNum);
                break;
            case CurrencyEnum.TacticalEquipTicket:
                TriggerCurrencyEvent(GameEventDefines.Event_TacticalEquipTicket_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.PetTicket:
                TriggerCurrencyEvent(GameEventDefines.Event_PetTicket_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.ArenaTicket:
                TriggerCurrencyEvent(GameEventDefines.Event_ArenaTicket_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.RoleTicket:
                TriggerCurrencyEvent(GameEventDefines.Event_RoleTicket_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.PetBone:
                TriggerCurrencyEvent(GameEventDefines.Event_PetBone_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.Thread:
                TriggerCurrencyEvent(GameEventDefines.Event_Thread_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.GoldThread:
                TriggerCurrencyEvent(GameEventDefines.Event_GoldThread_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.ArenaPoints:
                TriggerCurrencyEvent(GameEventDefines.Event_ArenaPoints_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.SprintActProp1:
                TriggerCurrencyEvent(GameEventDefines.SprintAct_Prop_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.SupervisorCommon:
                TriggerCurrencyEvent(GameEventDefines.Event_Supervisor_Conmmon_Change, isAdd, changedNum);
                break;
            case CurrencyEnum.SupervisorSenior:
                TriggerCurrencyEvent(GameEventDefines.Event_Supervisor_Senior_Change, isAdd, changedNum);
                break;
            // None is ignored on purpose here, while any currency without a case reaches the
            // default branch and is logged.
            case CurrencyEnum.None:
                break;
            default:
                Debug.LogError("请补充逻辑");
                break;
        }
    }
    
    /// <summary>
    /// Prop types that AddProps(int, double) does not store directly; they are rebuilt as a
    /// BasePropDetail and expanded or converted first.
    /// </summary>
    private readonly HashSet<GamePropsTypeEnum> m_NeedConvertPropTypes = new()
    {
        GamePropsTypeEnum.CurrencyTimeIncome,
        GamePropsTypeEnum.CurrencyTimeIncome_TimeText,
        GamePropsTypeEnum.RandomManagerPiece,
        GamePropsTypeEnum.RandomDevicePiece
    };

    /// <summary>
    /// Sends an AppLovin virtual resource transaction grouped into coarse resource types such as
    /// COINS, GEMS, TICKETS and OTHER.
    /// </summary>
    private void TrackAppLovinEvent(CurrencyEnum currencyType, bool isAdd, double changedNum)
    {
        void TrackEvent(string type)
        {
            // 支出，移除时前方加-
            var sign = isAdd ? "" : "-";
            GameEntity.NativeCtrl.TrackAppLovinEvent("virtual_resource_transaction", new Dictionary<string, object>()
            {
                {"value", $"{sign}{changedNum}"},
                {"resource_type", type}
            });
        }
        
        switch (currencyType)
        {
            case CurrencyEnum.Coin:
                TrackEvent("COINS");
                break;
            case CurrencyEnum.Diamond:
                TrackEvent("GEMS");
                break;
            case CurrencyEnum.SkipADTicket:
            case CurrencyEnum.TacticalEquipTicket:
            case CurrencyEnum.PetTicket:
            case CurrencyEnum.ArenaTicket:
            case CurrencyEnum.RoleTicket:
                TrackEvent("TICKETS");
                break;
            case CurrencyEnum.Shovel:
            case CurrencyEnum.PetBone:
            case CurrencyEnum.Thread:
            case CurrencyEnum.GoldThread:
            case CurrencyEnum.ArenaPoints:
            case CurrencyEnum.SprintActProp1:
                TrackEvent("OTHER");
                break;
            // None records nothing; a currency with no case is logged so a new currency is not
            // dropped without notice.
            case CurrencyEnum.None:
                break;
            default:
                Debug.LogError("请补充 TrackAppLovinEvent 逻辑");
                break;
        }
    }

    /// <summary>
    /// 触发货币数量变化事件
    /// </summary>
    internal static void TriggerCurrencyEvent(string eventName, bool isAdd, double changedNum)
    {
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2(eventName, isAdd, changedNum));
    }
}
