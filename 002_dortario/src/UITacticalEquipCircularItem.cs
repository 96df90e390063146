/*
 * Shows one tactical equipment as a nested icon cell plus a progress bar of copies owned toward
 * the next upgrade. The nested UITacticalEquipItem is created in OnAwake, so RefreshUI must not
 * run before it. Clicking the icon raises the Tactical_BottomEquip_Select_Change event with the id
 * stored by the last refresh.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UITacticalEquipCircularItem : UIElement
{
    [UIViewBinding]
    private uiUITacticalEquipCircularItem ui;
    private UITacticalEquipItem equipItem;
    private int currSeletedEquipId = 0;
    private int tacticalId;
    
    protected override async ETTask OnAwake()
    {
        Init();
    }

    protected override void OnDestroy()
    {
        equipItem?.Destroy();
    }

    private void Init()
    {
        if (equipItem == null)
        {
            equipItem = new UITacticalEquipItem();
            equipItem.Awake(ui.UITacticalEquipItem.gameObject).Coroutine();
        }
    }

    public void RefreshUI(int tacticalEquipId, int currSeletedEquipId)
    {
        tacticalId = tacticalEquipId;
        this.currSeletedEquipId = currSeletedEquipId;
        
        // Both flags are on, so the selection ring can show and the dressed, lock and arrow marks
        // are refreshed.
        equipItem.RefreshEquipInfo(tacticalEquipId, currSeletedEquipId, true, true, OnBtnClick);
        
        // 进度
        var dataService = GameEntity.DataCtrl.Tactical;
        var _ = TacticalCfgHelper.GetTacticalCfg(tacticalEquipId);
        var tacticalInfo= dataService.GetTacticalInfoById(tacticalEquipId);
        var unlock = dataService.IsTacticalUnlock(tacticalId);
        var needCount = TacticalCfgHelper.GetTacUpgradeNeedCount(tacticalId, tacticalInfo.Lv);
        if (TacticalCfgHelper.IsTacMaxLv(tacticalEquipId))
        {
            ui.ProgressBar.SetValue(1f);
            ui.Count.SetText($"max");
        }
        else
        {
            // For example, 3 copies against a need of 10 gives 0.3 and "3/10".
            ui.ProgressBar.SetValue(tacticalInfo.Count * 1f / needCount);
            ui.Count.SetText($"{tacticalInfo.Count}/{needCount}");
        }
    }

    private void OnBtnClick()
    {
        GameEntity.EventCtrl.TriggerEvent(
            EventArgsPool.Args1("Tactical_BottomEquip_Select_Change", tacticalId));
    }
}
