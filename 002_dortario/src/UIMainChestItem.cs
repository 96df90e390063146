/*
 * Main-screen chest button that adds up the player's backpack counts across six chest-type prop
 * groups. The widget, its red dot and its count label all follow that total. OnAwake points fly
 * animations for every chest prop at the button and fills one dictionary per chest type with
 * current counts, building totalChestCount. It then refreshes the view. Later, prop-count events
 * refresh the matching dictionary entry and shift the total by the event's amount. Clicking opens
 * the chest selection window.
 */
using ET;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIMainChestItem : UIElement
{
    [UIViewBinding]
    uiUIMainChestItem ui;

    /// <summary>
    /// Each dictionary maps a chest prop id to its backpack count. Its keys also decide which
    /// prop-change events this widget reacts to.
    /// </summary>
    private Dictionary<int, double> blueprintChestInfoDic = new Dictionary<int, double>();
    private Dictionary<int, double> gamePropChestInfoDic = new Dictionary<int, double>();
    private Dictionary<int, double> petChestInfoDic = new Dictionary<int, double>();
    private Dictionary<int, double> tacticalChestInfoDic = new Dictionary<int, double>();
    private Dictionary<int, double> skinPackInfoDic = new Dictionary<int, double>();
    private Dictionary<int, double> supervisorBoxDic = new Dictionary<int, double>();
    /// <summary>
    /// The sum of all counts in the six dictionaries. InitChestData builds it once, and
    /// OnPropCountChange then adjusts it by event amounts instead of summing again.
    /// </summary>
    private double totalChestCount;

    protected override async ETTask OnAwake()
    {
        ui.ChestBtn_Button.onClick.AddListener(OnChestBtnClick);
        // Init must run before RefreshUI, because RefreshUI reads the totalChestCount that Init
        // builds.
        SetChestAnimTarget();
        Init();
        RefreshUI();
    }

    protected override void OnDestroy()
    {
    }

    private void SetChestAnimTarget()
    {
        // Points every prop id of one chest type at the button's transform, so rewards of that
        // type fly to this button.
        void SetChestAnimTargetByType(GamePropsTypeEnum chestType)
        {
            var ids = GamePropCfgHelper.GetPropsByGamePropsType(chestType);

            foreach (var id in ids)
            {
                GameEntity.FlyAnim.SetAnimTarget(id, ui.ChestBtn_Button.transform);
            }
        }
        SetChestAnimTargetByType(GamePropsTypeEnum.BlueprintChest);
        SetChestAnimTargetByType(GamePropsTypeEnum.PropChest);
        SetChestAnimTargetByType(GamePropsTypeEnum.PetChest);
        SetChestAnimTargetByType(GamePropsTypeEnum.TacticalEquipChest);
        SetChestAnimTargetByType(GamePropsTypeEnum.SkinPack);
        SetChestAnimTargetByType(GamePropsTypeEnum.SupervisorBox);
    }

    void Init()
    {
        //获取宝箱
        //蓝图宝箱
        InitChestData(GamePropsTypeEnum.BlueprintChest, blueprintChestInfoDic);
        //道具宝箱
        InitChestData(GamePropsTypeEnum.PropChest, gamePropChestInfoDic);
        //宠物宝箱
        InitChestData(GamePropsTypeEnum.PetChest, petChestInfoDic);
        //战术装备宝箱
        InitChestData(GamePropsTypeEnum.TacticalEquipChest, tacticalChestInfoDic);
        //皮肤礼包
        InitChestData(GamePropsTypeEnum.SkinPack, skinPackInfoDic);
        //主管宝箱
        InitChestData(GamePropsTypeEnum.SupervisorBox, supervisorBoxDic);
    }

    private void InitChestData(GamePropsTypeEnum chestType, Dictionary<int, double> chestData)
    {
        var ids = GamePropCfgHelper.GetPropsByGamePropsType(chestType);

        foreach (var item in ids)
        {
            var count = GameEntity.BackpackCtrl.GetPropsCount(item);
            // The ids returned for one type must be distinct, because Dictionary.Add throws on a
            // repeated key.
            chestData.Add(item, count);

            // Example: blueprint chests with counts 2 and 1 plus a pet chest with count 3 give a
            // total of 6.
            totalChestCount += count;
        }
    }

    private void RefreshUI()
    {
        // The widget needs a positive total and the Blueprint system unlocked, while the red dot
        // depends only on the total.
        ui.gameObject.SetActive(totalChestCount > 0 && GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint));
        ui.RedDot.gameObject.SetActive(totalChestCount > 0);
        ui.ChestCount.SetText(totalChestCount.ToString());
    }

    private void OnChestBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIOpenChestSelectWindow>((win) =>
        {
            win.InitView();
        });
    }

    private int GetCanOpenChestId(Dictionary<int, double> chestData)
    {
        foreach (var item in chestData)
        {
            if (item.Value > 0)
            {
                return item.Key;
            }
        }
        return 0;
    }

    [EventBinding(GameEventDefines.Event_GamePropsNumChanged)]
    private void OnPropCountChange(BaseEventArgs args)
    {
        // Events with any other argument type are ignored. From how they are used, param1 is the
        // prop id, param2 chooses add or subtract, and param3 is the amount.
        if (args is EventArgsThree<int, bool, double> arg)
        {
            bool isChanged = false;
            // The entry is refreshed from the backpack itself, not from the event amount, while
            // the total below uses the event amount.
            if (blueprintChestInfoDic.ContainsKey(arg.param1))
            {
                blueprintChestInfoDic[arg.param1] = GameEntity.BackpackCtrl.GetPropsCount(arg.param1);
                isChanged = true;
            }

            if (gamePropChestInfoDic.ContainsKey(arg.param1))
            {
                gamePropChestInfoDic[arg.param1] = GameEntity.BackpackCtrl.GetPropsCount(arg.param1);
                isChanged = true;
            }

            if (petChestInfoDic.ContainsKey(arg.param1))
            {
                petChestInfoDic[arg.param1] = GameEntity.BackpackCtrl.GetPropsCount(arg.param1);
                isChanged = true;
            }

            if (skinPackInfoDic.ContainsKey(arg.param1))
            {
                skinPackInfoDic[arg.param1] = GameEntity.BackpackCtrl.GetPropsCount(arg.param1);
                isChanged = true;
            }

            if (tacticalChestInfoDic.ContainsKey(arg.param1))
            {
                tacticalChestInfoDic[arg.param1] = GameEntity.BackpackCtrl.GetPropsCount(arg.param1);
                isChanged = true;
            }

            if (supervisorBoxDic.ContainsKey(arg.param1))
            {
                supervisorBoxDic[arg.param1] = GameEntity.BackpackCtrl.GetPropsCount(arg.param1);
                isChanged = true;
            }

            // Example: with a total of 5, an event for a tracked chest with param2 false and
            // param3 2 leaves 3. RefreshUI hides the widget and the red dot only once the total is
            // at or below 0.
            if (isChanged)
            {
                if (arg.param2)
                {
                    totalChestCount += arg.param3;
                }
                else
                {
                    totalChestCount -= arg.param3;
                }
                RefreshUI();
            }
        }
    }

    /// <summary>
    /// The Blueprint system gates visibility, so a change in its status reruns RefreshUI.
    /// </summary>
    [SystemStatusEventBinding(SystemIDEnum.Blueprint)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        RefreshUI();
    }
}
