/*
 * Currency slot for skip-ad tickets. It counts only SkipADTicket, yet it is the shared
 * fly-animation landing point for a list of ticket and material props. It is active only while the
 * AdresColumn system is unlocked, which is checked on awake and on that system's status event. Its
 * button opens the prop pool window once any prop unlock config is unlocked.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine.UI;

public class UIMainAdTicketItem : UICurrencyBaseItem
{
    [UIViewBinding] uiUIMainAdTicketItem ui;

    public override CurrencyUIEnum CurrencyUI => CurrencyUIEnum.SkipADTicket;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnAddAdTicketBtnClick);
        RefreshUIActive();
    }

    protected override void OnDestroy()
    {
    }

    public override void SetAnimTarget()
    {
        // Every prop registered here flies to the same AdsTicketsTarget icon; the last four ids
        // come from supervisor config and are read at call time.
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.SkipADTicket, ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.Shovel, ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.TacticalTicket, ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.PetTicket, ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ArenaTicket, ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.RoleTicket, ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.PetBone, ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.Thread, ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.GoldThread, ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(SupervisorConfigHelper.GetCommonDrawCostPropId(), ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(SupervisorConfigHelper.GetSuperDrawCostPropId(), ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(SupervisorConfigHelper.GetLevelUpCommonPropId(), ui.AdsTicketsTarget.transform);
        GameEntity.FlyAnim.SetAnimTarget(SupervisorConfigHelper.GetLevelUpSuperPropId(), ui.AdsTicketsTarget.transform);
    }

    public override void UpdateValue()
    {
        // Only SkipADTicket is counted, and only Event_SkipADTicket_Change triggers a refresh, so
        // the other props registered above do not change this number.
        ui.TotalAdsTickets.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.SkipADTicket));
    }

    private void RefreshUIActive()
    {
        bool isUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.AdresColumn);
        SetActivatedState(isUnlock);
    }

    private void OnAddAdTicketBtnClick()
    {
        var cfgs = GamePropCfgHelper.GetAllUnlockedPropUnlockCfgs();
        // With no unlocked prop unlock configs, a tip is shown instead of an empty pool window.
        if (cfgs.Count == 0)
        {
            GameEntity.TipCtrl.Tip("Tips_13");
            return;
        }

        // The info icon's world position is the window's only argument, passed in an object array.
        GameEntity.UICtrl.OpenWindow<UITopPropPoolWindow>(null, new object[] { ui.imgInfo.transform.position });
    }

    private void JumpToShop(StoreProductEnum productId)
    {
        bool jumpSuccess = GameEntity.Store.JumpToShop(productId);
        if (!jumpSuccess)
        {
            GameEntity.TipCtrl.Tip("Tips_4");
        }
    }

    [SystemStatusEventBinding(SystemIDEnum.AdresColumn)]
    private void OnRefreshAdColumnActive(BaseEventArgs args)
    {
        RefreshUIActive();
    }

    [EventBinding(GameEventDefines.Event_SkipADTicket_Change)]
    private void OnCurrencyChanged(BaseEventArgs args)
    {
        UpdateValue();
    }
}
