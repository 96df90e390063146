/*
 * Shows one slot machine reward and plays its spine animations. InitView fills in the icon and
 * count and subscribes to spine events. PlayGetAnim stores a callback that runs when the get
 * animation fires its "get" event. OnDestroy drops the callback and unsubscribes.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;
using Spine.Unity;

public class SlotMachineItem_Act1 : UIElement
{
    [UIViewBinding]
    private uiSlotMachineItem_Act1 ui;

    private System.Action callBack;
    
    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {
        callBack = null;
        RemoveEvent();
    }

    public void InitView(Data_SlotMachineReward cfg)
    {
        AddEvent();
        var propCfg = BasePropDetail.Create(cfg.PropId, cfg.PropCount);
        ui.icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(cfg.PropId));
        // The count comes from the prop detail built from the config, not straight from PropCount.
        ui.num.SetText(UnitUtils.ConvertCurrencyFormat(propCfg.AwardPropCount));
    }

    public void PlayStartAnim()
    {
        ui.spine.Play("start", 0, false);
    }

    public void PlayGetAnim(System.Action callBack)
    {
        ui.spine.Play("get", 0, false);
        // Replaces any earlier callback; it runs on the spine event, not when the animation ends.
        this.callBack = callBack;
    }

    private void AddEvent()
    {
        ui.spine.AnimationState.Event += SpineEvent;
    }

    private void RemoveEvent()
    {
        ui.spine.AnimationState.Event -= SpineEvent;
    }

    private void SpineEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        // Only an event named get runs the callback; all other spine events are ignored.
        if (e.Data.Name == "get")
        {
            callBack?.Invoke();
        }
    }
}
