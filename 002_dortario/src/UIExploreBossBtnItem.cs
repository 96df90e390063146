/*
 * Shows the boss challenge button with the current chapter-level label, a safe or danger marker,
 * and a looping pulse. The marker comes from comparing player power with boss power, and the pulse
 * runs only when the player is stronger. The button is hidden once the final level is passed;
 * otherwise it shows only when no battle, looting or auto-looting is going on. Level changes
 * re-check the final-level flag before a full refresh, while state events only re-run visibility.
 */
using Dortario.Framework;
using UnityEngine;
using Dortario.PB;
using DG.Tweening;
using UnityEngine.UI;

public class UIExploreBossBtnItem : UIElement
{
    [UIViewBinding] private uiUIExploreBossBtnItem ui;
    private Sequence animSequence;
    private BattleInfo bossBattleInfo;
    private bool isPlayerPowerHigherThanBoss;
    /// <summary>
    /// Cached from BossCfgHelper and re-read only on a level change, not on each visibility update.
    /// </summary>
    private bool isPassFinalLv;

    private bool isShow;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        SetIsPassFinalLv();
        UpdateUI();
    }

    protected override void OnDestroy()
    {
        animSequence?.Kill();
    }

    private void SetIsPassFinalLv()
    {
        isPassFinalLv = BossCfgHelper.IsPassFinalLv();
    }

    private void UpdateUI()
    {
        UpdateShow();
        (string bossKey, BattleInfo battleInfo) = BossCfgHelper.GetBossKeyAndBattleInfo(BossCfgHelper.GetChallengingBossId());
        bossBattleInfo = battleInfo;
        // The comparison is strictly greater, so equal power counts as danger: it shows the danger
        // text and stops the pulse.
        isPlayerPowerHigherThanBoss = BattleCfgHelper.PlayerBattleInfo.Power > bossBattleInfo.Power;
        UpdateTxt();
        UpdateDangerText();
        PlayAnim();
    }

    private void UpdateTxt()
    {
        (int chapter, int lv) = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
        // Chapter 3, level 5 shows "3-5".
        string s = string.Format("{0}-{1}", chapter, lv);
        ui.txtChapterAndLv.SetText(s);
    }

    private void UpdateShow()
    {
        if (isPassFinalLv)
        {
            isShow = false;
            this.SetActivatedState(false);
            return;
        }

        bool isInBattle = GameEntity.Battle.IsInBattle;
        bool isLooting = GameEntity.Loot.IsLooting;
        bool isAutoLooting = GameEntity.Loot.IsAutoLooting;

        isShow = !isInBattle && !isLooting && !isAutoLooting;
        this.SetActivatedState(isShow);
    }
    
    private void UpdateDangerText()
    {
        ui.txtSafe.SetActive(isPlayerPowerHigherThanBoss);
        ui.txtDanger.SetActive(!isPlayerPowerHigherThanBoss);
    }

    private void PlayAnim()
    {
        // The sequence is built once and reused; later calls only play or pause it. One cycle
        // scales to 1.3 over 0.5 s and back to 1.0 over 0.5 s, giving a one-second pulse repeated
        // forever.
        if (animSequence == null)
        {
            animSequence = DOTween.Sequence();
            animSequence.Append(ui.Btn.image.rectTransform.DOScale(1.3f, 0.5f)); 
            animSequence.Append(ui.Btn.image.rectTransform.DOScale(1.0f, 0.5f)); 

            animSequence.SetLoops(-1, LoopType.Restart);
        }

        if (isPlayerPowerHigherThanBoss)
        {
            if (!animSequence.IsPlaying())
            {
                animSequence.Play();
            }
        }
        else
        {
            animSequence.Pause();
            // Pausing leaves the button at whatever scale it had mid-pulse, so the scale is reset
            // to one.
            ui.Btn.image.rectTransform.localScale = Vector3.one;
        }
    }

    public Image GetFingerImage()
    {
        return ui.finger;
    }

    private void OnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIBossDetailWindow>();
    }

    [EventBinding(GameEventDefines.Battle_Lv_Change)]
    private void OnProgressChange(BaseEventArgs args)
    {
        SetIsPassFinalLv();
        UpdateUI();
    }

    [EventBinding(GameEventDefines.Loot_IsLooting_ValueChange)]
    [EventBinding(GameEventDefines.Loot_IsAutoLooting_ValueChange)]
    [EventBinding(GameEventDefines.Battle_Start)]
    [EventBinding(GameEventDefines.Battle_End)]
    private void OnBtnStatusShouldUpdate(BaseEventArgs args)
    {
        UpdateShow();
    }

    [EventBinding(GameEventDefines.Battle_PlayerInfo_Change)]
    private void OnBattlePowerChange(BaseEventArgs args)
    {
        // Power changes re-fetch the boss info and update the label, marker and pulse, but leave
        // the final-level flag as it was.
        UpdateUI();
    }
}
