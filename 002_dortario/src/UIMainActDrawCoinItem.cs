/*
 * Currency slot for the activity draw coin. It shows the prop's icon and backpack count, registers
 * its icon as the fly-animation target for that prop, and on click opens a shop product or shows a
 * tip. The prop id is read from config on each access, and the count refreshes on the draw-coin
 * change event.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class UIMainActDrawCoinItem : UICurrencyBaseItem
{
    [UIViewBinding]
    private uiUIMainActDrawCoinItem ui;
    private int PropId => ActivityTerrainCfgHelper.GetCurDrawCoinPropId();

    public override CurrencyUIEnum CurrencyUI => CurrencyUIEnum.ActDrawCoin;

    protected override async ETTask OnAwake()
    {
        ui.imgProp.SetPropSprite(PropId);
        ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public override void SetAnimTarget()
    {
        GameEntity.FlyAnim.SetAnimTarget(PropId, ui.imgProp.transform);
    }

    public override void UpdateValue()
    {
        ui.txtCount.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropId));
    }

    private void OnClick()
    {
        bool jumpSuccess = GameEntity.Store.JumpToShop(StoreProductEnum.ws_activity2_tokens1);
        if (!jumpSuccess)
        {
            GameEntity.TipCtrl.Tip("Tips_4");
        }
    }

    [EventBinding(GameEventDefines.Event_DrawCoinNumChanged)]
    private void OnActUpgradePropCountChange(BaseEventArgs args)
    {
        UpdateValue();
    }
}
