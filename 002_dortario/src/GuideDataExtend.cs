using System;
using Dortario.Game;
using Dortario.PB;
using DG.Tweening;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public static class GuideDataExtend
{        
    public static bool CheckStartGuide(this Data_Guide data, GuideCheckType checkType, params int[] args)
    {
        return Check(checkType, data.StartConditions, data.StartParams,  args);
    }
    public static bool CheckEndGuide(this Data_Guide data, GuideCheckType checkType, params int[] args)
    {
        return Check(checkType, data.EndConditions, data.EndParams,  args);
    }
    private static bool Check(GuideCheckType curCheckType, GuideCheckType[] checkTypes, int[] checkParams, params int[] args)
    {
        var result = true;
        for (var i = 0; i < checkTypes.Length; i++)
        {
            var checkType = checkTypes[i];
            var param = checkParams[i];
            var r = checkType == curCheckType ? Check(checkType, param, true, args) : Check(checkType, param, false);
            if (r) continue;
            result = false;
            break;
        }
        return result;
    }
    private static bool Check(GuideCheckType checkType, int cfgParam, bool isTriggerCondition, params int[] args)
    {
        bool CheckArgs(int argsLength)
        {
            if (argsLength == args.Length) return true;
            if(isTriggerCondition) UnityEngine.Debug.LogError($"引导检查类型[{checkType}]的传参不对，需要{argsLength}个，但传了{args.Length}个");
            return false;
        }
#if !UNITY_EDITOR
        try
        {
#endif
        switch (checkType)
            {
                case GuideCheckType.Block: return false;
                case GuideCheckType.Default: return true;
                case GuideCheckType.UnlockSystem: return GameEntity.SystemCtrl.IsSystemUnlock((SystemIDEnum)cfgParam);
                case GuideCheckType.NoWindowShow: return GameEntity.CameraCtrl.CanOperate && !GameEntity.UICtrl.HasOpenWindow();
                case GuideCheckType.FinishTask: return MainTaskCfgHelper.IsTaskAchievable(cfgParam);
                case GuideCheckType.AfterGetTaskAward: return GameEntity.DataCtrl.MainTask.IsTaskCompleted(cfgParam);
                case GuideCheckType.OnTaskJump: return true;
                case GuideCheckType.TerrainUpgeade: return CheckArgs(1) && cfgParam == args[0] && GameEntity.DataCtrl.TerrainData.IsUpgradeIdOwned(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene, cfgParam);
                case GuideCheckType.AfterPurchasedProduct: return CheckArgs(1) && cfgParam == args[0];
                case GuideCheckType.LootStart: return GameEntity.Loot.IsLooting;
                case GuideCheckType.BattleStart: return CheckArgs(1) && cfgParam == args[0];
                case GuideCheckType.UnlockTerrainRewardReceived: return GameEntity.DataCtrl.TerrainData.CurrentScene == cfgParam && GameEntity.DataCtrl.TerrainData.IsReceiveCurrTerrainReward;
                case GuideCheckType.IsNoT3: return !GameEntity.T3Region.IsT3;
                case GuideCheckType.ArenaIsOpen: return GameEntity.Activity.ActivityIsOpen(ActivityIdEnum.Arena);
                case GuideCheckType.TerrainIDEquals: return cfgParam == GameEntity.DataCtrl.TerrainData.CurrentScene;
                case GuideCheckType.AnyManagerEnoughAutomatic: return GameEntity.Manager.IsAnyManagerCanAutomatic();
                case GuideCheckType.AnyManagerEnoughUpgrade: return GameEntity.Manager.IsAnyManagerCanUpgrade();
                case GuideCheckType.GetDrawCoinProp: return isTriggerCondition;
                case GuideCheckType.ActivityTerrainState: return (int)GameEntity.ActivityTerrain.State == cfgParam;
                case GuideCheckType.InMainTerrain: return !GameEntity.DataCtrl.TerrainData.IsInActivityScene;
                case GuideCheckType.ActTimedRankingActivityState: return cfgParam == (int)GameEntity.DataCtrl.SlotMachine.GetRankStatus();
                case GuideCheckType.GuideGroupIsFinish: return GameEntity.DataCtrl.Guide.IsGroupComplete(cfgParam);
                case GuideCheckType.GuideGroupIsNotFinish: return !GameEntity.DataCtrl.Guide.IsGroupComplete(cfgParam);
                case GuideCheckType.ActTerrain5BossDefeat: return CheckArgs(1) && cfgParam == args[0];
                case GuideCheckType.OrderCurState: return cfgParam == (int)GameEntity.DataCtrl.Order.CurOrderState;
                case GuideCheckType.GuideTask: return cfgParam == GameEntity.DataCtrl.Guide.CurTaskGroupID;
                case GuideCheckType.GuideTaskPhase: return cfgParam <= GameEntity.GuideCtrl.CurTaskPhase;
                case GuideCheckType.StoryObjClicked: return isTriggerCondition;
                case GuideCheckType.ActivityTerrainHasNoSeasonReward: return !GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward;
                case GuideCheckType.AfterGetDoubleIncome:
                case GuideCheckType.AfterClickFreeTurntableBtn:
                case GuideCheckType.AfterSelectPrint:
                case GuideCheckType.AfterClickExploreUnlockAnimChest:
                case GuideCheckType.AfterExploreUnlockChestRecycle:
                case GuideCheckType.AfterTechnologyUpgrade:
                case GuideCheckType.OnClickTactical20Lottery:
                case GuideCheckType.AfterClickEuipTactical:
                case GuideCheckType.AfterCamMoveToActMilestoneSceneObj:
                case GuideCheckType.AfterCamMoveToAutomaticManager:
                case GuideCheckType.SlotMachineRaffleStart:
                case GuideCheckType.SlotMachineRaffleFinish:
                case GuideCheckType.OnClickPetEquipBtn:
                case GuideCheckType.OnSupervisorDrawAnimationFinished:
                case GuideCheckType.OnClickSupervisorBox:
                    return true;
                case GuideCheckType.WithoutPet:
                    return GameEntity.DataCtrl.Pet.PetUidList.Length == 0;
                case GuideCheckType.AfterClickMoreTactical:
                default:
                    if (checkType >= GuideCheckType.UIWindowBeforeShow && checkType <= GuideCheckType.UIWindowAfterHide) return CheckArgs(1) && cfgParam == args[0];
                    UnityEngine.Debug.LogError($"漏处理的类型：{checkType},必须补全！！");
                    break;
            }
            return false;
#if !UNITY_EDITOR
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError($"ErrorCheckType:[{checkType}],args:[{cfgParam}]");
            return false;
        }
#endif
    }
    public static bool IsInMatchScene(this Data_Guide data)
    {
        return GameEntity.GameSceneCtrl.CurSceneType != null && GameEntity.GameSceneCtrl.CurSceneType.Value == (SceneType)data.GuideSceneType;
    }
        
    public static void DoActionBeforeGuide(this Data_Guide data)
    {
        if (data.BeforeActions.Length == 0) return;
        DoAction(data.BeforeActions);
    }

    public static void DoActionAfterGuide(this Data_Guide data)
    {
        if (data.AfterActions.Length == 0) return;
        DoAction(data.AfterActions);
    }

    private static void DoAction(int[] args)
    {
        var actionID = args[0];
#if !UNITY_EDITOR
        try
        {
#endif
            switch (actionID)
            {
                case 2: //关闭界面（关闭所有界面）
                    GameEntity.UICtrl.CloseAllWindow();
                    break;
                case 3: //地图恢复默认状态
                    var camArgs = TerrainCfgHelper.GetCameraArgs(GameEntity.DataCtrl.TerrainData.CurrentScene);
                    GameEntity.CameraCtrl.SetTargetPos(new Vector3(0, camArgs.ClampY.y), -1);
                    break;
                case 4: //增加道具
                    GameEntity.BackpackCtrl.AddProps(args[1], args[2]);
                    break;
                case 5: //开启引导任务组
                    GameEntity.GuideCtrl.StartGuideTasks(args[1]);
                    break;
                case 6: //相机移动到剧情
                    var storyPos = GameObject.Find("StoryPos");
                    if (storyPos == null)
                    {
                        UnityEngine.Debug.LogError($"找不到剧情所在位置！！");
                        return;
                    }
                    var storyV2 = storyPos.transform.position;
                    GameEntity.CameraCtrl.SetTargetPos(storyV2, 0.2f);
                    break;
                case 7: //完成引导任务组
                    GameEntity.GuideCtrl.FinishGuideTasks();
                    break;
                case 8: //解锁地形
                    GameEntity.BigMap.UnlockTerrain(args[1]);
                    GameEntity.GameSceneCtrl.EnterTerrain(args[1]);
                    break;
                case 9: //开启订单（订单状态等于可开启状态）
                    GameEntity.Order.StartOrderGuide(args[1]);
                    break;
                case (int)GuideActionEnum.ShowExploreNewIcon:
                    GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>().ShowExploreNew(true);
                    GameEntity.GuideCtrl.AddOnFinishCurGroupAction(() =>
                        {
                            GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>().ShowExploreNew(false);
                        }
                    );
                    break;
                case (int)GuideActionEnum.ReceiveLottery20Prop:
                    if(GameEntity.DataCtrl.Guide.HasGetLotty20Ticket()) UnityEngine.Debug.LogError("重复获取铭文20抽的奖励！！");
                    else
                    {
                        GameEntity.DataCtrl.Guide.SetGetLotty20Ticket();
                        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.TacticalTicket, TacticalCfgHelper.Const.TickNeedDraw20);
                    }
                    break;
                case (int)GuideActionEnum.CamMoveTo5thStage:
                    Vector2 pos = Vector2.zero;
                    if (GameEntity.DataCtrl.TerrainData.CurrentScene == 104)
                    {
                        pos = new Vector2(0, 19f);
                    }
                    else
                    {
                        var obj = GameEntity.ActivityTerrain.ActMilestoneSceneObject;
                        pos = obj.transform.position;
                    }
                    GameEntity.CameraCtrl.SetTargetPos(pos, 1, () =>
                    {
                        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterCamMoveToActMilestoneSceneObj);
                    });
                    break;
                case (int)GuideActionEnum.ExploreChestInteractable:
                    GameEntity.EventCtrl.TriggerEvent("Event_Guide_OpenExploreChestInteractable");
                    break;
                case (int)GuideActionEnum.CamMoveToAutomaticManager:
                    if (!GameEntity.Manager.TryGetAManagerCanAutomatic(out var managerId))
                    {
                        UnityEngine.Debug.LogError("Guide.DoAction() 1005 相机移动到可托管经理的位置，但获取不到经理！！");
                        break;
                    }
                    Vector3 p = GameEntity.Character.GetManagerByID(managerId).transform.position;
                    GameEntity.CameraCtrl.SetTargetPos(p, .1f, () =>
                    {
                        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterCamMoveToAutomaticManager);
                    }, true, 0.1f);
                    break;
                case (int)GuideActionEnum.TipFingerWorld:
                    var go = GameObject.Find("StoryPos");
                    if (go == null)
                    {
                        return;
                    }
                    GameEntity.TipCtrl.TipFingerWorld(go.transform);
                    break;
                case (int)GuideActionEnum.NPCStartTalking:
                    var storyPos1 = GameObject.Find("StoryPos");
                    if (storyPos1 == null)
                    {
                        return;
                    }
                    var node = storyPos1.GetComponent<GuideStoryNode1_2>();
                    if (node == null)
                    {
                        break;
                    }
                    node.NPCStartTalking();
                    break;
                case (int)GuideActionEnum.CloseUIPetBoxWindow:
                    var win = GameEntity.UICtrl.GetOpenWindow<UIPetBoxWindow>();
                    if (win is {IsOpening: true})
                    {
                        win.ToCloseWindow();
                    }
                    break;
                case 0: break;
                case 1: break;
                default:
                    UnityEngine.Debug.LogError($"Guide.DoAction()需要补充actionID：{actionID}的逻辑！");
                    break;
            }
#if !UNITY_EDITOR
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError($"ErrorActionID:[{actionID}],args:[{args}]");
        }
#endif
    }
    
    public static (GameObject, Transform) GetFocusObject(this Data_Guide data)
    {
        if (string.IsNullOrEmpty(data.ObjectGuide)) return (null, null);
        
        //取引导物体对象
        var (obj, objTransform) = GetFocusObjectByPath(data);
        return (obj, objTransform);
    }

    public static (GameObject, Transform) GetFocusObjectByPath(Data_Guide data)
    {
        int enumV;
        if (!int.TryParse(data.ObjectGuide, out enumV))
        {
            var tempObj = GameObject.Find(data.ObjectGuide);
            Transform tempTransform = null;
            if (tempObj == null)
            {
                UnityEngine.Debug.LogError($"检查引导表:找不到物体:" + data.ObjectGuide + ",id:" + data.Id);
            }
            else
            {
                tempTransform = tempObj.transform;
            }
            return (tempObj, tempTransform);
        }

        switch (enumV)
        {
            case (int)GuideGameObjectEnum.None:
                return (null, null);
            case (int)GuideGameObjectEnum.ManufacturingBluePrintButton:
                var win = GameEntity.UICtrl.GetOpenWindow<UIBuildGearWindow>();
                if(win == null || !win.IsOpening) return (null, null);
                var printItem = win.Guide_GetFirstNormalPrint();
                return (printItem,  printItem.transform as RectTransform);
            case (int)GuideGameObjectEnum.Manufacturing1ElementTower:
                var win1 = GameEntity.UICtrl.GetOpenWindow<UIGearWindow>();
                if (win1 == null || !win1.IsOpening) return (null, null);
                var gearItemByGearInfo = win1.Guide_GetGearItemByGearInfo(GuideTempData.gearInfo);
                return (gearItemByGearInfo, gearItemByGearInfo.transform as RectTransform);
            case (int)GuideGameObjectEnum.ArenaFirstItemObject:
                var win2 = GameEntity.UICtrl.GetOpenWindow<UIArenaMainWindow>();
                if (win2 == null || !win2.IsOpening) return (null, null);
                var getMinPowerRankItem = win2.GetMinPowerRankItem();
                return (getMinPowerRankItem, getMinPowerRankItem.transform as RectTransform);
            case (int)GuideGameObjectEnum.UpgradeItemTechnology1:
                var win3 = GameEntity.UICtrl.GetOpenWindow<UITechnologyWindow>();
                if (win3 == null || !win3.IsOpening) return (null, null);
                var tempTechobj = win3.GetFirstTechnologyBtn().gameObject;
                return (tempTechobj, tempTechobj.transform as RectTransform);
            case (int)GuideGameObjectEnum.AutomaticItemObject:
                if (!GameEntity.Manager.TryGetAManagerCanAutomatic(out var managerId))
                {
                    UnityEngine.Debug.LogError("没有找到可托管的经理");
                    return (null, null);
                }
                var superVisor = GameEntity.Character.GetManagerByID(managerId).GetModule<SuperVisorModule>();
                var automaticItem = superVisor.AutomaticItem_AutoFollow;
                return (automaticItem.gameObject, automaticItem.transform as RectTransform);
            case (int)GuideGameObjectEnum.ManagerDirectoryUpgradeItem:
                var win4 = GameEntity.UICtrl.GetOpenWindow<UIManagerDirectoryWindow>();
                if (win4 == null || !win4.IsOpening) return (null, null);
                var canUpgradeManagerItem = win4.Guide_GetCanUpgradeManagerItem();
                return (canUpgradeManagerItem, canUpgradeManagerItem.transform as RectTransform);
            case (int)GuideGameObjectEnum.SlotMachineMainWindowPullRod:
                var clicker = UnityEngine.Object.FindAnyObjectByType<SlotMachineClicker>();
                return (clicker.gameObject, clicker.transform);
            case (int)GuideGameObjectEnum.Slot1Device:
                foreach (var device in GameEntity.Device.Devices)
                {
                    var slotId = BlueprintCfgHelper.GetSlotIdByDeviceId(device.Id);
                    if (slotId == 1) return (device.gameObject, device.transform);
                }
                return (null, null);
            case (int)GuideGameObjectEnum.FindExplore:
                var dungeonWin = GameEntity.UICtrl.GetOpenWindow<UIDungeonEntranceWindow>();
                if (dungeonWin == null || !dungeonWin.IsOpening) return (null, null);
                var guideBtnObj = dungeonWin.GetGuideBtnObject(0);
                return (guideBtnObj, guideBtnObj.transform as RectTransform);
            case (int)GuideGameObjectEnum.FindExploreCanCompleteButton:
                var dungeonWin1 = GameEntity.UICtrl.GetOpenWindow<UIDungeonEntranceWindow>();
                if (dungeonWin1 == null || !dungeonWin1.IsOpening) return (null, null);
                var guideItemObject = dungeonWin1.GetGuideItemObject(1);
                return (guideItemObject, guideItemObject.transform as RectTransform);
            case (int)GuideGameObjectEnum.FindCompleteChallenge:
                var dungeonWin2 = GameEntity.UICtrl.GetOpenWindow<UIDungeonEntranceWindow>();
                if (dungeonWin2 == null || !dungeonWin2.IsOpening) return (null, null);
                var guideBtnObj2 = dungeonWin2.GetGuideBtnObject(1);
                return (guideBtnObj2, guideBtnObj2.transform as RectTransform);
            case (int)GuideGameObjectEnum.LockArea1Device:
                var devices1 = GameEntity.Device.Devices;
                if (devices1 == null || devices1.Count == 0)
                {
                    return (null, null);
                }
                var lockArea = devices1[0];
                if (lockArea == null) return (null, null);
                return (lockArea.LockArea.gameObject, lockArea.LockArea.transform);
            case (int)GuideGameObjectEnum.ManagerPointDeviceUpgradeButton:
                var devices = GameEntity.Device.Devices;
                if (devices == null || devices.Count == 0)
                {
                    return (null, null);
                }
                var manager = devices[0];
                if (manager == null) return (null, null);
                return (manager.SupervisorTransform.gameObject, manager.SupervisorTransform);
            default:
                UnityEngine.Debug.LogError($"未处理的Data_Guide.ObjectGuide 类型：{enumV}");
                return (null, null);
        }
    }
}
