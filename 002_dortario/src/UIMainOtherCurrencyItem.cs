/*
 * Main-bar currency slot that groups miscellaneous props. It shows or hides itself by the
 * others-resource-column system's unlock state, checking at awake and again whenever that system's
 * status event fires. It also registers one shared image as the fly-animation target for many prop
 * ids. Clicking opens a prop pool window anchored at the info icon, unless no prop unlock config
 * is unlocked yet.
 */
using System;
using ET;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIMainOtherCurrencyItem : UICurrencyBaseItem
{
    [UIViewBinding] private uiUIMainOtherCurrencyItem ui;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnOthersInfoBtnClick);
        RefreshUIActive();
    }

    protected override void OnDestroy()
    {
    }

    public override CurrencyUIEnum CurrencyUI => CurrencyUIEnum.Others;

    /// <summary>
    /// Fixed prop ids, plus four ids taken from supervisor config, all fly to the same OthersTarget
    /// image.
    /// </summary>
    public override void SetAnimTarget()
    {
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.Shovel, ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.TacticalTicket, ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.PetTicket, ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ArenaTicket, ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.RoleTicket, ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.PetBone, ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.Thread, ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.GoldThread, ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(SupervisorConfigHelper.GetCommonDrawCostPropId(), ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(SupervisorConfigHelper.GetSuperDrawCostPropId(), ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(SupervisorConfigHelper.GetLevelUpCommonPropId(), ui.OthersTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(SupervisorConfigHelper.GetLevelUpSuperPropId(), ui.OthersTarget.transform);
    }

    public override void UpdateValue()
    {
    }

    private void RefreshUIActive()
    {
        // The result feeds SetActivatedState, so the slot follows the lock state both at awake and
        // on each status change.
        bool inUnlockSys = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.OthersResColumn);
        SetActivatedState(inUnlockSys);
    }

    private void OnOthersInfoBtnClick()
    {
        // With zero unlocked prop configs there is nothing to list, so a tip shows instead of the
        // window.
        if (GamePropCfgHelper.GetAllUnlockedPropUnlockCfgs().Count == 0)
        {
            GameEntity.TipCtrl.Tip("Tips_13");
            return;
        }

        Vector3 pos = ui.OthersInfo.transform.position;
        // The window is placed at the info icon's world position.
        GameEntity.UICtrl.OpenWindow<UITopPropPoolWindow>(null, new object[] { pos });
    }

    [SystemStatusEventBinding(SystemIDEnum.OthersResColumn)]
    private void OnRefreshOthersColumnActive(BaseEventArgs args)
    {
        RefreshUIActive();
    }
}
