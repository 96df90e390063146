/*
 * Shows a slot machine discount entry button that opens the discount window on click and shows the
 * remaining discount time as a clock string. Init sets visibility from HasInDiscountDuring once,
 * and after that the status-change event's flag decides it. The countdown event rewrites the text
 * on every tick.
 */
using UnityEngine;
using Dortario.Framework;
using ET;

public class ActSlotMachineDiscountItem : UIElement
{
    [UIViewBinding]
    private uiActSlotMachineDiscountItem ui;
    
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClickBtn);
        Init();
    }

    protected override void OnDestroy()
    {
    }
    
    private void Init()
    {
        bool b = GameEntity.DataCtrl.SlotMachine.HasInDiscountDuring();
        ui.SetActive(b);
        OnRankCountDown();
        SetIcon();
    }
    
    private void SetIcon()
    {
        var data = GameEntity.SlotMachine.GetSlotMachineData();
        if (data == null)
        {
            return;
        }
        ui.Btn.image.SetSpritePath(data.DiscountIcon);
    }
    
    private void OnClickBtn()
    {
        GameEntity.UICtrl.OpenWindow<UISlotMachineDiscount>();
    }

    [EventBinding(GameEventDefines.Event_OnSlotMachineDiscount_CountDown)]
    private void OnRankCountDown(BaseEventArgs args = null)
    {
        ui.CountDownTxt.SetText(TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetDiscountSecond(), true));
    }

    [EventBinding(GameEventDefines.Event_OnSlotMachine_DiscountStatusChange)]
    private void OnDiscountStatusChange(BaseEventArgs args)
    {
        // The event is expected to carry an EventArgsOne<bool> whose flag is the new discount
        // state; when it turns on, the text is refreshed at once.
        var tmp = args as EventArgsOne<bool>;
        ui.SetActive(tmp.param1);
        if (tmp.param1)
        {
            OnRankCountDown();
        }
    }
}
