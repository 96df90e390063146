/*
 * Currency slot for the upgrade prop of the current activity scene. It shows the icon and backpack
 * count and serves as the fly-animation target. On click it tries the shop first and falls back to
 * another window. The count refreshes on the upgrade-prop change event.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine.UI;

public class UIMainActUpgradePropItem : UICurrencyBaseItem
{
    [UIViewBinding] uiUIMainActUpgradePropItem ui;

    /// <summary>
    /// Re-evaluated on every access, so counts and fly targets follow whichever activity scene is
    /// current at that moment, while the icon is set only in OnAwake.
    /// </summary>
    private int PropId => ActivityTerrainCfgHelper.GetUpgradePropId(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);

    public override CurrencyUIEnum CurrencyUI => CurrencyUIEnum.ActUpgradeProp;

    protected override async ETTask OnAwake()
    {
        ui.imgTarget.SetPropSprite(PropId);
        ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public override void SetAnimTarget()
    {
        GameEntity.FlyAnim.SetAnimTarget(PropId, ui.imgTarget.transform);
    }

    public override void UpdateValue()
    {
        ui.txtCount.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropId));
    }

    private void OnClick()
    {
        bool jumpSuccess = GameEntity.Store.JumpToShop(StoreProductEnum.ws_activity_upgrade1);
        //跳商城失败,如果是哥布林解锁了弹广告，否则弹抽奖
        if (!jumpSuccess)
        {
            // The ad window also needs CanClickActGoblin to pass; if either check fails, the slot
            // machine opens.
            if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ActGoblin) && GameEntity.AdsCtrl.CanClickActGoblin())
            {
                GameEntity.UICtrl.OpenWindow<UIActAD1Window>();
            }
            else
            {
                GameEntity.SlotMachine.OpenWindow();
            }
        }

    }

    [EventBinding(GameEventDefines.Event_UpgradePropNumChange)]
    private void OnActUpgradePropCountChange(BaseEventArgs args)
    {
        UpdateValue();
    }
}
