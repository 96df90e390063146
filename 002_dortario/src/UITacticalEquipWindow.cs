/*
 * Runs the tactical equipment window and its three child panels: the dressed slot row, the
 * selected-equipment detail panel and the scrolling list of all tacticals. It keeps three ids: the
 * one being inspected, the top one picked in the dressed row and the bottom one picked in the
 * list. Each show clears the ids and chooses defaults. Every selection or data event updates the
 * ids and calls RefreshUI, which pushes them to all three panels and updates the enhance-all
 * button and the red dot.
 */
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 启灵界面
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UITacticalEquipWindow)]
public class UITacticalEquipWindow : UIWindow
{
    /// <summary>
    /// UI绑定组件预制体
    /// </summary>
    [UIViewBinding]
    private uiUITacticalEquipWindow ui = null;

    private UITacticalDressedEquipsItem uiUITacticalDressedEquipsItem = new UITacticalDressedEquipsItem();
    private UITacticalSelectedEquipItem uiUITacticalSelectedEquipItem = new UITacticalSelectedEquipItem();
    private UITacticalEquipGroupItem uiUITacticalEquipGroupItem = new UITacticalEquipGroupItem();

    /// <summary>
    /// Zero means nothing chosen. The top id stays 0 until a dressed slot is clicked.
    /// </summary>
    private int newSeletedEquipId = 0;
    private int topSelectEquipId = 0;
    private int bottomSelectEquipId = 0;

    private Text2DOutline text2dAllBtn = null;

    protected override async ETTask OnAwake()
    {
        // The panels are started without being awaited, so their OnAwake can still be running when
        // this method returns.
        uiUITacticalDressedEquipsItem.Awake(ui.uiUITacticalDressedEquipsItem, null).Coroutine();
        uiUITacticalSelectedEquipItem.Awake(ui.uiUITacticalSelectedEquipItem, null).Coroutine();
        uiUITacticalEquipGroupItem.Awake(ui.uiUITacticalEquipGroupItem, null).Coroutine();
        ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
        ui.GetMoreBtn.onClick.AddListener(OnGetMoreBtnClick);
        ui.StrengthenAllBtn.onClick.AddListener(OnStrengthenAllBtnClick);

        // The button label is the child named "#"; it is grayed together with the button.
        text2dAllBtn = ui.StrengthenAllBtn.transform.Find("#").GetComponent<Text2DOutline>();
    }

    protected override void OnDestroy()
    {
        uiUITacticalDressedEquipsItem.Destroy();
        uiUITacticalSelectedEquipItem.Destroy();
        uiUITacticalEquipGroupItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // The reset must run before Init, because each Init step only fills the bottom id while it
        // is still 0. Passing true scrolls the list back to its start.
        ResetSelectTacticalData();
        Init();
        RefreshUI(true);
    }

    private void ResetSelectTacticalData()
    {
        newSeletedEquipId = 0;
        topSelectEquipId = 0;
        bottomSelectEquipId = 0;
    }

    /// <summary>
    /// Picks the default selection in three steps, each taken only if the earlier ones found
    /// nothing: the first dressed tactical, else the first unlocked, else the first configured.
    /// With nothing dressed and unlocked ids [7, 9], the new and bottom ids both become 7. If all
    /// three sources are empty, both stay 0.
    /// </summary>
    private void Init()
    {
        var tacticalMgr = GameEntity.DataCtrl.Tactical;
        int[] allEquiped = tacticalMgr.GetAllEquipedTacticals();
        if (allEquiped != null && allEquiped.Length > 0)
        {
            //默认选中 已穿戴的第一个
            newSeletedEquipId = allEquiped[0];
            bottomSelectEquipId = allEquiped[0];
        }

        if (bottomSelectEquipId == 0)
        {
            int[] allUnlocked = tacticalMgr.GetAllUnlockedTacticals();
            //默认选中 已未穿戴的第一个
            if (allUnlocked != null && allUnlocked.Length > 0)
            {
                newSeletedEquipId = allUnlocked[0];
                bottomSelectEquipId = allUnlocked[0];
            }
        }

        if (bottomSelectEquipId == 0)
        {
            //没有解锁的  默认选中 已配表的第一个
            int[] equips = TacticalCfgHelper.GetAllTacticals();
            if (equips != null && equips.Length > 0)
            {
                newSeletedEquipId = equips[0];
                bottomSelectEquipId = equips[0];
            }
        }
    }

    private void RefreshUI(bool resetTacticalGroupPos = false)
    {
        uiUITacticalDressedEquipsItem.RefreshUI(newSeletedEquipId, topSelectEquipId);
        // This refresh is async and not awaited, so the detail panel may finish filling after
        // RefreshUI returns.
        uiUITacticalSelectedEquipItem.RefreshUI(newSeletedEquipId, topSelectEquipId, bottomSelectEquipId).Coroutine();
        uiUITacticalEquipGroupItem.RefreshUI(newSeletedEquipId, bottomSelectEquipId, resetTacticalGroupPos);

        RefreshStrengthenAllBtn();
        UpdateRedDot();
    }

    private void RefreshStrengthenAllBtn()
    {
        // The enhance-all button is grayed when no tactical can be enhanced; otherwise its normal
        // colors are restored.
        bool grayFlag = !GameEntity.Tactical.hasAnyEnhance();
        if (grayFlag)
        {
            UIHelper.SetBtnToColor(ui.StrengthenAllBtn, ButtonColor.Gray);
            UIHelper.SetText2DOutlineColorGray(text2dAllBtn);
            return;
        }

        UIHelper.ResetBtnColor(ui.StrengthenAllBtn);
        UIHelper.ResetText2DOutlineColor(text2dAllBtn);
    }

    private void UpdateRedDot()
    {
        // The red dot shows only when the tactical system is unlocked and the ticket count covers
        // a ten-draw.
        bool process = GameEntity.SystemCtrl.IsSystemUnlock(Dortario.PB.SystemIDEnum.Tactical) 
            && GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.TacticalTicket, TacticalCfgHelper.Const.TickNeedDraw10);

        ui.GetMoreRedDot.SetActive(process);
    }

    #region 事件照应
    private void OnCloseBtnClick()
    {
        this.ToCloseWindow();
    }

    private void OnGetMoreBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UITacticalBoxLotteryWindow>(null);
    }

    private void OnStrengthenAllBtnClick()
    {
        GameEntity.Tactical.EnhanceAll();
    }

    [EventBinding("Tactical_TopEquip_Select_Change")]
    private void OnTopSelectTacticalEquipChange(BaseEventArgs args)
    {
        EventArgsOne<int> arg = args as EventArgsOne<int>;

        // A top click puts that tactical in all three roles, so the detail panel and the list
        // follow the dressed slot.
        newSeletedEquipId = arg.param1;
        topSelectEquipId = arg.param1;
        bottomSelectEquipId = arg.param1;
        RefreshUI();
    }

    [EventBinding("Tactical_BottomEquip_Select_Change")]
    private void OnBottomSelectTacticalEquipChange(BaseEventArgs args)
    {
        EventArgsOne<int> arg = args as EventArgsOne<int>;
        newSeletedEquipId = arg.param1;
        bottomSelectEquipId = arg.param1;
        RefreshUI();
    }

    [EventBinding("Tactical_DressedChange")]
    private void OnDressedEquipChange(BaseEventArgs args)
    {
        EventArgsOne<int> arg = args as EventArgsOne<int>;
        if (arg == null)
            return;
        // If the changed tactical is in no slot, the top selection is cleared; the inspected and
        // bottom ids are kept.
        int slotIndex = TacticalCfgHelper.GetSlotIndexByTacticalId(arg.param1);
        if (slotIndex == -1)
        {
            topSelectEquipId = 0;
        }
        RefreshUI();
    }

    [EventBinding("Tactical_Draw_End")]
    [EventBinding("Tactical_Guarantee_DrawCountChange")]
    [EventBinding("Event_TacticalEquipTicket_Change")]
    [EventBinding("Tactical_Unlock")]
    [EventBinding("Tactical_Enhance")]
    private void OnUpdateUI(BaseEventArgs args)
    {
        RefreshUI();
    }

    [EventBinding("Tactical_EnhanceAll")]
    private void OnEnhanceAll(BaseEventArgs args)
    {
        // Refreshes first, then opens the results window only if at least one tactical was
        // enhanced.
        RefreshUI();

        var ids = GameEntity.Tactical.GetSuccEnhanceTacticals();
        if (ids.Count > 0)
        {
            GameEntity.UICtrl.OpenWindow<UIUpgradeTacticalsResultWindow>(null);
        }
    }
    #endregion
}
