/*
 * Shows one sprint activity entry in the entrance window. SetItemByActID looks up the activity's
 * runtime state and config, then sets the banner, button style, lock overlay, rank label, red dot
 * and reward bubble from them. A one-second repeating timer, keyed by this GameObject's instance
 * id, rewrites the countdown text until the phase deadline passes or the activity leaves the open
 * and waiting phases; OnDestroy removes it. Bound events either rebuild the item on a state change
 * or refresh only the red dot. The enter button closes the entrance window and opens the store for
 * the activity type.
 */
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 冲刺活动入口窗口中的入口item
/// </summary>
public class UISprintActEntranceItem : UIElement
{
    [UIViewBinding]
    private uiUISprintActEntranceItem ui;
    
    /// <summary>
    /// Runtime state fetched in SetItemByActID; the timer callback, click handler and event
    /// handlers all read it without a null check.
    /// </summary>
    SprintAct actInfo;

    /// <summary>
    /// Kept so OnStateChange can rebuild the item for the same activity, and so the click handler
    /// can pick which store to open.
    /// </summary>
    ActivityIdEnum itemActivityEnum;

    Image bannerBg;
    Text2DOutline outliner;

    /// <summary>
    /// Looping pulse for the reward bubble, built on the first PlayAnim and reused afterward;
    /// StopAnim only pauses it.
    /// </summary>
    Sequence animSequence;
    protected override async ETTask OnAwake()
    {
        // The banner image is on the element's root transform, not in the bound view, so it is
        // fetched directly.
        bannerBg = transform.GetComponent<Image>();
        outliner = ui.btnEnterText.GetComponent<Text2DOutline>();
        ui.btnEnter.AddListener(OnClickEnterBtn);
    }

    protected override void OnDestroy()
    {
        // Uses the same per-instance key as SetCountDownTimer, so a destroyed item stops receiving
        // ticks.
        GameEntity.TimerCtrl.RemoveTimerByKey(GetTimerKey());
    }

    public void SetItemByActID(ActivityIdEnum actEnum)
    {
        // Stored before the lookup, so a later state-change event retries the same activity even
        // if this lookup fails.
        itemActivityEnum = actEnum;

        if (!GameEntity.SprintActCtrl.TryGetSprintAct(actEnum, out var spartActInfo))
        {
            Debug.LogError("SprintAct is not found in Dictionary.");
            return;
        }
        actInfo = spartActInfo;
        var sprintActCfg = SprintActCfgHelper.GetSprintActCfg(spartActInfo.ServerSprintActId);
        // A missing config leaves the item showing whatever it displayed before.
        if (sprintActCfg == null)
            return;
        // 红点
        ui.btnEnterRed.SetActive(SprintActCfgHelper.IsSprintActHasRed(spartActInfo));
        
        // banner
        ui.sprintName_MyText.SetTextID(sprintActCfg.Name);
        bannerBg.SetSpritePath(sprintActCfg.SamllBanner);
        // banner里的角色立绘
        ui.actIcon.SetSpritePath(sprintActCfg.EntranceItemIconPath);

        // The gray style, timer and lock run first. The WaitGetReward block below then overrides
        // the countdown text and red dot set by earlier steps.
        SetItemGrayByState(spartActInfo.State);
        SetCountDownTimer();

        CheckSystemUnlock();
        RefreshRankNode();
        // While the activity waits for reward collection, the countdown label shows fixed text.
        // The red dot then follows HasReward for this activity id instead of the general red-dot
        // rule.
        if (spartActInfo.State == SprintActState.WaitGetReward)
        {
            ui.sprintCountDown?.SetActive(true);
            ui.sprintCountDown.SetTextID("SprintAct_23");
            ui.btnEnterRed.SetActive(GameEntity.DataCtrl.SprintAct.HasReward((int)actEnum));
        }

        CheShowBubble();
    }

    private void CheckSystemUnlock()
    {
        var systemEnum = SprintActCfgHelper.GetSystemIdEnum(actInfo.ServerSprintActId);
        var unLockState = GameEntity.SystemCtrl.IsSystemUnlock(systemEnum);
        // lockNode shows only while the system tied to this activity is still locked, and only
        // then is its lock tip text written.
        ui.lockNode.SetActive(!unLockState);
        if (!unLockState)
        {
            ui.lockTxt_MyText.SetText(GameEntity.SystemCtrl.GetSystemLockTips(systemEnum));
        }
    }

    private void CheShowBubble()
    {
        // The bubble shows and pulses only in WaitGetReward; every other state hides it and resets
        // its scale.
        if (actInfo.State == SprintActState.WaitGetReward)
        {
            ui.imgGetRewardBubble.SetActive(true);
            PlayAnim();
        }
        else
        {
            ui.imgGetRewardBubble.SetActive(false);
            StopAnim();
        }
    }

    void PlayAnim()
    {
        if (animSequence == null)
        {
            animSequence = DOTween.Sequence();
            // One cycle grows the bubble to 1.15x over 0.8 s and shrinks it back over 0.8 s, so a
            // full pulse takes 1.6 s; SetLoops(-1) repeats it without end.
            animSequence.Append(ui.imgGetRewardBubble.rectTransform.DOScale(1.15f, 0.8f));
            animSequence.Append(ui.imgGetRewardBubble.rectTransform.DOScale(1f, 0.8f));
            animSequence.SetLoops(-1);
        }

        // Keeps repeated refreshes from restarting a pulse that is already running.
        if (!animSequence.IsPlaying())
        {
            animSequence.Play();
        }
    }

    void StopAnim()
    {
        if (animSequence == null)
            return;
        animSequence.Pause();
        // A pause can land anywhere between scale 1 and 1.15, so the scale is put back to 1.
        ui.imgGetRewardBubble.rectTransform.localScale = Vector3.one; // 重置scale
    }

    /// <summary>
    /// 计时器的key 和所在gameobject绑定
    /// </summary>
    /// <returns></returns>
    private string GetTimerKey()
    {
        // The instance id makes the key unique per GameObject, so each item in the list owns a
        // separate timer.
        return $"TK_SpringActEntranceItemID{gameObject.GetInstanceID()}";
    }

    // 倒计时 using TimerKey 
    private void SetCountDownTimer()
    {
        // No countdown runs while waiting for reward collection; the fixed text set in
        // SetItemByActID shows instead.
        if (actInfo.State == SprintActState.WaitGetReward)
            return;
        // The existence check stops repeated refreshes from adding a second timer under the same
        // key.
        if(!GameEntity.TimerCtrl.ExistTimer(GetTimerKey()))
            GameEntity.TimerCtrl.AddTimer(GetTimerKey(), 1f, -1, SpringActEntranceItemCB);
    }

    private void SpringActEntranceItemCB()
    {
        // A null view means the element's bindings are gone, so the timer removes itself.
        if (ui == null)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(GetTimerKey());
            return;
        }

        //当前这个item绑定的活动已过期
        if (actInfo.State == SprintActState.CountDown || actInfo.State == SprintActState.None)
        {
            // Hides the whole item and stops the timer for good.
            ui.gameObject.SetActive(false);
            GameEntity.TimerCtrl.RemoveTimerByKey(GetTimerKey());
            return;
        }

        // While the item is inactive or disabled, the timer keeps running but skips updates.
        if (!ui.isActiveAndEnabled)
            return;

        ui.sprintCountDown?.SetActive(true);
        

        if (actInfo.State == SprintActState.Open)
        {
            // Seconds left until the season ends, clamped at zero. For example, end 1000 and now
            // 940 give 60, shown through SprintAct_3 in TimeUnit.Second format.
            long countDown = actInfo.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp;
            countDown = countDown > 0 ? countDown : 0;

            if (countDown > 0)
            {
                ui.sprintCountDown.SetTextID("SprintAct_3", TimeFormatUtils.ToString(countDown, TimeUnit.Second));
            }

            // At zero the timer removes itself and the label keeps its last text.
            if (countDown <= 0)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(GetTimerKey());
                return;
            }
        }
        else if (actInfo.State == SprintActState.WaitOpen)
        {
            // The same countdown measured against the season start, shown with SprintAct_2.
            long countDown = actInfo.SeasonStartTime - GameEntity.DateTimeServer.TimeStamp;
            countDown = countDown > 0 ? countDown : 0;
            if (countDown > 0)
            {
                ui.sprintCountDown.SetTextID("SprintAct_2", TimeFormatUtils.ToString(countDown, TimeUnit.Second));
            }

            //倒计时为0，表示已经开启
            if (countDown <= 0)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(GetTimerKey());
            }
        }
    }
    /// <summary>
    /// Only WaitOpen gets the gray material, gray button sprite and gray outline. Open and
    /// WaitGetReward restore the normal look, and other states leave the previous styling
    /// untouched.
    /// </summary>
    private void SetItemGrayByState(SprintActState state)
    {
        switch (state)
        {
            case SprintActState.WaitOpen:
                bannerBg.SetMaterialPath("Assets/ResBundles/Materials/UIGray.mat");
                ui.btnEnter.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
                outliner.SetText2DOutlineColorGray();
                ui.btnEnterText.SetTextID("ActTerrain_34");
                break;

            case SprintActState.Open:
            case SprintActState.WaitGetReward:
                bannerBg.material = null;
                ui.btnEnter.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
                outliner.SetText2DOutlineColorGreen();
                ui.btnEnterText.SetTextID("Common_84");
                break;
        }
    }

    /// <summary>
    /// 刷新排行榜名次节点
    /// </summary>
    private void RefreshRankNode()
    {
        // 只在活动为开启状态下显示排名
        bool show = (itemActivityEnum == ActivityIdEnum.SprintAct_Rank && actInfo.State == SprintActState.Open);
        // The rank node shows only for the rank activity while it is open. It then also needs a
        // cached rank above zero; for example, myRankCache 5 shows the Common_29 text followed by
        // 5.
        ui.rankNode.SetActive(show);
        if (!show)
            return;

        ui.rankNode.SetActive(actInfo.myRankCache > 0);
        if (actInfo.myRankCache <= 0)
            return;
        ui.rankText.SetText($"{GameEntity.LanguageCtrl.GetById("Common_29")}{actInfo.myRankCache}");
    }
    private void OnClickEnterBtn()
    {
        // WaitOpen only shows a tip; states other than Open and WaitGetReward do nothing on click.
        if (actInfo.State == SprintActState.WaitOpen)
        {
            GameEntity.TipCtrl.Tip("Common_91");
        }
        else if (actInfo.State == SprintActState.Open|| actInfo.State == SprintActState.WaitGetReward)
        {
            // The entrance window closes before the target window opens, for either activity type.
            GameEntity.UICtrl.CloseWindow<UISprintActEntranceWindow>();
            if (itemActivityEnum == ActivityIdEnum.SprintAct_Active)
            {
                GameEntity.UICtrl.OpenWindow((UISprintActStoreWindow a)=>a.InitView(itemActivityEnum));
            }
            else if (itemActivityEnum == ActivityIdEnum.SprintAct_Rank)
            { 
                actInfo.OpenRankStoreWindow();
            }
        }
    }

    [EventBinding("SprintAct_Convert_Success")]
    [EventBinding("SprintAct_Prop_Change")]
    [EventBinding("SprintAct_GiftBuy_Success")]
    private void OnNeedRefreshReddot(BaseEventArgs args)
    {
        // Skipped while the element isn't opening and in WaitGetReward, where the red dot follows
        // the HasReward check from SetItemByActID.
        if (!IsOpening|| actInfo.State == SprintActState.WaitGetReward)
            return;
        ui.btnEnterRed.SetActive(SprintActCfgHelper.IsSprintActHasRed(actInfo));
    }

    [EventBinding("SprintAct_State_Change")]
    private void OnStateChange(BaseEventArgs agrs)
    {
        if (!IsOpening)
            return;
        
        // Rebuilds the whole item, which also re-adds the countdown timer if it had removed
        // itself.
        SetItemByActID(itemActivityEnum);
    }
}
