/*
 * Drives the slot machine rank entry button. Init picks visibility from the rank status: a running
 * rank shows the countdown, a pending reward shows the red dot, and any other status hides the
 * item. A machine config without rank then hides it again. Init reruns on the rank-period change
 * and reward-claimed events. A click opens the reward window if a reward is waiting, otherwise the
 * rank window, and stops the looping guide finger that the rank-start event plays.
 */
using Dortario;
using Dortario.PB;
using UnityEngine;
using Dortario.Framework;
using ET;
using DG.Tweening;
using UnityEngine.UI;

public class ActSlotMachineRankItem : UIElement
{
    [UIViewBinding]
    private uiActSlotMachineRankItem ui;
    /// <summary>
    /// Looping tween of the guide finger; HideFinger kills it before a new one starts.
    /// </summary>
    private Tweener fingerTween;
    /// <summary>
    /// True while the finger tween runs, so a click hides the finger only in that case.
    /// </summary>
    private bool isAnim = false;
    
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
        // With no slot machine data the item is hidden and nothing else is set, including the
        // icon.
        var data = GameEntity.SlotMachine.GetSlotMachineData();
        if (data == null)
        {
            ui.SetActive(false);
            return;
        }
        var status = GameEntity.DataCtrl.SlotMachine.GetRankStatus();
        if (status == SlotMachineRankStatus.Start)
        {
            ui.SetActive(true);
            ui.CountDown.SetActive(true);
            OnRankCountDown();
            ui.redDot.SetActive(false);
        }
        else if (status == SlotMachineRankStatus.HasReward)
        {
            ui.SetActive(true);
            ui.CountDown.SetActive(false);
            ui.redDot.SetActive(true);
        }
        else
        {
            ui.SetActive(false);
        }

        // This check runs after the status branch and overrides it: a machine with no rank config
        // stays hidden even during a rank period.
        if (!SlotMachinecfgHelper.SlotMachineHasRank(data.Id))
        {
            ui.SetActive(false);
            return;
        }
        // Init always hides the finger, so the rank-start handler has to call PlayFingerAnim after
        // Init, not before.
        ui.guideFinger.gameObject.SetActive(false);
        SetIcon(data.RankIcon);
    }

    private void SetIcon(string iconPath)
    {
        ui.Btn.image.SetSpritePath(iconPath);
    }
    
    private void OnClickBtn()
    {
        if (GameEntity.DataCtrl.SlotMachine.IsRankHasReward())
        {
            GameEntity.UICtrl.OpenWindow<UISlotMachineRankGetReward>();
            return;
        }

        GameEntity.SlotMachine.OpenRankWindow();

        if (isAnim)
        {
            HideFinger();
        }
    }
    
    private void PlayFingerAnim()
    {
        // Stops any running tween so only one tween moves the finger.
        HideFinger();
        float posY = 0;
        // The finger starts 120 units below its current y and tweens back up, yoyo-looping forever
        // (-1 loops) at 0.5 s per leg; e.g. from y=300 it swings between 180 and 300.
        posY = ui.guideFinger.transform.localPosition.y - 120;
        ui.guideFinger.transform.rotation = Quaternion.Euler(0, 0, 0);
        ui.guideFinger.transform.localPosition = new Vector2(ui.guideFinger.transform.localPosition.x, posY);
        // The finger becomes visible only when the tween actually starts, after the 0.05 s delay.
        fingerTween = ui.guideFinger.transform.DOLocalMoveY(posY + 120, 0.5f).SetEase(Ease.OutSine).SetLoops(-1, LoopType.Yoyo).SetDelay(0.05f).OnStart(() =>
        {
            ui.guideFinger.SetActive(true);
        });
        isAnim = true;
    }

    private void HideFinger()
    {
        fingerTween?.Kill();
        ui.guideFinger.gameObject.SetActive(false);
        isAnim = false;
    }

    [EventBinding(GameEventDefines.Event_OnSlotMachineRank_CountDown)]
    private void OnRankCountDown(BaseEventArgs args = null)
    {
        ui.CountDownTxt.SetText(TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetRankSecond(), true));
    }

    [EventBinding(GameEventDefines.Event_OnSlotMachine_RankDuringChange)]
    private void OnDiscountStatusChange(BaseEventArgs args)
    {
        // The flag tells whether a rank period began; Init runs first because it resets visibility
        // and hides the finger.
        var tmp = args as EventArgsOne<bool>;
        Init();
        if (tmp.param1)
        {
            OnRankCountDown();
            PlayFingerAnim();
        }
    }
    
    [EventBinding(GameEventDefines.Event_OnSlotMachineRank_GetReward)]
    private void OnGetReward(BaseEventArgs args)
    {
        Init();
    }
}
