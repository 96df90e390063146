/*
 * Shows the weekly-rank entry icon: while the weekly-rank system is unlocked it displays the
 * player's rank and a countdown or end-of-week text. It also shows a red dot while an ended week's
 * reward is unclaimed. Event bindings refresh each part separately, so timer ticks touch only the
 * countdown and rank changes touch only the rank text. When the score rises it plays a floating
 * "+N" animation measured against a baseline kept in lastPlayerScore. During prop-fly events it
 * can move itself under the Tip group node and back.
 */
using DG.Tweening;
using Google.Protobuf.Collections;
using Dortario.PB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 周排名图标 只能主场景有效2025.10.23日改为全场景显示
/// </summary>
public class UIMainWeeklyRankItem : UIElement
{
    [UIViewBinding] private uiUIMainWeeklyRankItem ui;
    /// <summary>
    /// Read fresh on every access, so a later unlock is seen without caching; UpdateShowStatus and
    /// UpdateView both depend on it.
    /// </summary>
    private bool isSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.WeeklyRank);

    /// <summary>
    /// Parent and sibling index are captured in OnAwake so ChangeParent can put the icon back
    /// exactly where the layout placed it.
    /// </summary>
    private Transform originParent;
    private bool m_IsParentTipNode;
    /// <summary>
    /// Whether the icon woke in an activity scene; OnPropFly ignores fly events once the current
    /// scene flag no longer matches this value.
    /// </summary>
    private bool isAwakeInActivityScene;
    private int siblingIndex;


    /// <summary>
    /// Baseline for the score-gain animation: the shown "+N" is the current score minus this value,
    /// and every gain check resets it to the current score.
    /// </summary>
    private int lastPlayerScore;

    #region scoreAddAnimParam

    /// <summary>
    /// Animation Y targets work out to -100, -10, 20 and 100 for Pos_Y_1 through Pos_Y_4.
    /// </summary>
    private const float Pos_Y_1 = 100f - 200f;
    private const float Pos_Y_2 = 100f - 110f;
    private const float Pos_Y_3 = 100f - 80f;
    private const float Pos_Y_4 = 100f + 0f;

    /// <summary>
    /// Built lazily on the first gain check and replayed with Restart, since auto-kill is turned
    /// off.
    /// </summary>
    private Sequence seq;

    #endregion

    protected override async ETTask OnAwake()
    {
        // Taking the score at awake means gains made before the icon existed never animate.
        lastPlayerScore = GameEntity.DataCtrl.WeeklyRank.PlayerScore;
        isAwakeInActivityScene = GameEntity.DataCtrl.TerrainData.IsInActivityScene;
        // Kept invisible until the score animation fades it in.
        ui.ScoreAddNode_CanvasGroup.alpha = 0;
        originParent = transform.parent;
        siblingIndex = transform.GetSiblingIndex();


        ui.BtnEnter.AddListener(OnClickBtnEnter);

        UpdateShowStatus();

        UpdateView();
    }

    protected override void OnDestroy()
    {
        // The sequence is not auto-killed, so it is stopped explicitly when the icon goes away.
        seq.Kill();
    }

    private void ChangeParent(bool isParentTipNode)
    {
        var mainWindow = GameEntity.UICtrl.GetOpenMainWindow();
        // While the main window is opening, moving onto the Tip node is refused; moving back to
        // the original parent is still allowed.
        if (mainWindow != null && mainWindow.IsOpening && isParentTipNode)
        {
            return;
        }

        // A request for the parent already in use does nothing, so the sibling index is not
        // reapplied.
        if (m_IsParentTipNode == isParentTipNode)
        {
            return;
        }

        m_IsParentTipNode = isParentTipNode;
        transform.SetParent(isParentTipNode ? GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Tip) : originParent);
        if (!isParentTipNode)
        {
            // SetParent places the icon last among its new siblings, so the index saved in OnAwake
            // is restored to keep its original layout slot.
            transform.SetSiblingIndex(siblingIndex);
        }
    }

    public void SetPropsFlyTarget()
    {
        // Registers the enter button as the landing point for flying weekly-rank point icons.
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.WeeklyRankPoint, ui.BtnEnter.transform);
    }

    #region 显示

    private void UpdateShowStatus()
    {
        SetActivatedState(isSystemUnlock);
    }

    private void UpdateView()
    {
        // Nothing is refreshed while the system is locked; UpdateShowStatus keeps the icon hidden
        // in that case.
        if (!isSystemUnlock)
        {
            return;
        }

        UpdateTime();
        UpdateRedDot();
        UpdateRank();
    }

    private void UpdateTime()
    {
        // Only InProgress and End change the text; any other state leaves the last text in place.
        if (GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.InProgress)
        {
            var diffSec = WeeklyRankCfgHelper.GetActivityLeftSeconds();
            ui.txtCountDown.SetText(TimeFormatUtils.ToString(diffSec));
        }
        else if (GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.End)
        {
            // After the week ends, the text key depends on whether the reward has already been
            // claimed.
            if (GameEntity.DataCtrl.WeeklyRank.IsGetReward)
            {
                ui.txtCountDown.SetTextID("SprintAct_23");
            }
            else
            {
                ui.txtCountDown.SetTextID("Common_80");
            }
        }
    }

    private void UpdateRedDot()
    {
        // The red dot marks exactly the case in which clicking the enter button also claims the
        // reward.
        var isShowRedDot = GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.End &&
                           !GameEntity.DataCtrl.WeeklyRank.IsGetReward;
        ui.Reddot.SetActive(isShowRedDot);
    }

    private void UpdateRank()
    {
        var rank = GameEntity.DataCtrl.WeeklyRank.PlayerRank;
        ui.txtRank.SetText(rank.ToString());
    }

    #endregion

    #region ScoreAnim

    private void InitScoreAddAnim()
    {
        var scoreAddNode = ui.ScoreAddNode_CanvasGroup.transform as RectTransform;
        var canvasGroup = ui.ScoreAddNode_CanvasGroup;
        seq = DOTween.Sequence();
        // A short interval comes first, so the reset callback that puts the node at -100 with
        // alpha 0 runs 0.01 s after each Restart.
        seq.AppendInterval(0.01f);
        seq.AppendCallback(() =>
        {
            scoreAddNode.SetAnchoredPosY(Pos_Y_1);
            canvasGroup.alpha = 0f;
        });
        // Timeline: rise from -100 to -10 over 0.8 s while fading in during the first 0.4 s, drift
        // to 20 over 0.5 s, then rise to 100 over 0.8 s while fading out during its first 0.4 s;
        // about 2.11 s in total.
        seq.Append(scoreAddNode.DOAnchorPosY(Pos_Y_2, 0.8f).SetEase(Ease.OutQuart));
        seq.Join(canvasGroup.DOFade(1, 0.4f).SetEase(Ease.Linear));
        seq.Append(scoreAddNode.DOAnchorPosY(Pos_Y_3, 0.5f).SetEase(Ease.Linear));
        seq.Append(scoreAddNode.DOAnchorPosY(Pos_Y_4, 0.8f).SetEase(Ease.OutQuart));
        seq.Join(canvasGroup.DOFade(0, 0.4f).SetEase(Ease.Linear));
        // Paused and kept alive so TryShowScoreAddAnim can replay it with Restart.
        seq.Pause();
        seq.SetAutoKill(false);
    }

    private void TryShowScoreAddAnim()
    {
        if (seq == null)
        {
            InitScoreAddAnim();
        }

        var playerScore = GameEntity.DataCtrl.WeeklyRank.PlayerScore;
        // Gains that arrive mid-animation only move the baseline, so they are never shown as a
        // separate "+N".
        if (seq.IsPlaying())
        {
            lastPlayerScore = playerScore;
            return;
        }

        // An equal or lower score just resets the baseline without animating.
        if (playerScore <= lastPlayerScore)
        {
            lastPlayerScore = playerScore;
            return;
        }


        // Example: baseline 50 and current score 80 show "+30", and the baseline becomes 80.
        var add_score = playerScore - lastPlayerScore;
        ui.txtAddCount.SetText(TextUtils.Combine("+", add_score.ToString()));
        lastPlayerScore = playerScore;
        seq.Restart();
    }

    #endregion

    private void OnClickBtnEnter()
    {
        GameEntity.UICtrl.OpenWindow<UIWeeklyRankWindow>();
        // Opening the rank window also claims an unclaimed reward once the week has ended.
        if (GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.End &&
            !GameEntity.DataCtrl.WeeklyRank.IsGetReward)
        {
            GameEntity.WeeklyRank.GetRankReward();
        }
    }

    #region 监听

    [EventBinding("WeeklyRank_TimerTick")]
    private void OnTimerTick(BaseEventArgs args)
    {
        UpdateTime();
    }

    [EventBinding("WeeklyRank_State_Change")]
    private void OnStateChange(BaseEventArgs args)
    {
        UpdateView();
    }

    [EventBinding("WeeklyRank_PlayerRank_Change")]
    private void OnPlayerRankChange(BaseEventArgs args)
    {
        UpdateRank();
    }

    [EventBinding("WeeklyRank_GetRankReward")]
    private void OnRewardGet(BaseEventArgs args)
    {
        UpdateRedDot();
    }

    [SystemStatusEventBinding(SystemIDEnum.WeeklyRank)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        UpdateShowStatus();
    }

    [EventBinding("ImgFly_PropFly")]
    private void OnPropFly(BaseEventArgs args)
    {
        var parameter = args as EventArgsTwo<int, bool>;
        // Reacts only to fly events whose first parameter is 1003; the second parameter selects
        // the Tip node (true) or the original parent (false).
        if (parameter is
            {
                param1: 1003
            })
        {
            // An icon created in one scene type ignores these events after the scene type has
            // changed.
            if (isAwakeInActivityScene != GameEntity.DataCtrl.TerrainData.IsInActivityScene) return;
            ChangeParent(parameter.param2);
        }
    }

    [EventBinding("Event_WeeklyRankPointChanged")]
    private void OnWeeklyPointChange(BaseEventArgs args)
    {
        var parameter = args as EventArgsThree<int, bool, double>;

        // Gains are animated here only when the second flag is set and the main window is open;
        // otherwise the baseline stays unchanged, so a later check such as OnNoWindow still shows
        // the accumulated gain.
        if (parameter is { param2: true })
        {
            var window = GameEntity.UICtrl.GetOpenMainWindow();
            if (window is { IsOpening: true })
            {
                TryShowScoreAddAnim();
            }
        }
    }

    [EventBinding("Event_NoWindow")]
    private void OnNoWindow(BaseEventArgs args)
    {
        TryShowScoreAddAnim();
    }

    #endregion
}
