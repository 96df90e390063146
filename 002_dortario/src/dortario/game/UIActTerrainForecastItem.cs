/*
 * List entry for one activity terrain season, showing banner, name, state badge and time, plus
 * milestone progress and rank for an open current season. InitView stores the season info and
 * terrain id, then UpdateView compares the item's season id with the server's current one. Other
 * seasons show banner, name and a date range. The current season shows an open or waiting badge,
 * and when open also milestone and rank. Tapping the current season opens the entry window;
 * tapping another pops a bubble that closes after a timer or on the next pointer press.
 */
using UnityEngine;
using System;
using ET;
using DG.Tweening;
using Dortario.Framework;
using Dortario.PB;

namespace Dortario.Game
{
    public class UIActTerrainForecastItem : UIElement
    {
        [UIViewBinding]
        private uiUIActTerrainForecastItem ui;

        /// <summary>
        /// A null value means the item has no season data; InitView then shows the inactive state,
        /// and UpdateTime returns early.
        /// </summary>
        private ActivityCommonTimeInfo activityCommonTimeInfo;
        private int terrainId;
        private int seasonId;

        private Tweener bubbleTweener;
        private string TK_BubbleClose;
        private const string TK_DelayToCloseBubble = "TK_DelayToCloseBubble";

        /// <summary>
        /// Badge fill and outline colours: green while the season is open, yellow while it waits to
        /// open.
        /// </summary>
        private static Color StateNode_InProgress = ColorUtils.HexToColor("48CD48");
        private static Color StateNode_WaitOpen = ColorUtils.HexToColor("FDC313");
        private static Color Outline_InProgress = ColorUtils.HexToColor("0C7E0C");
        private static Color Outline_WaitOpen = ColorUtils.HexToColor("B06D16 ");

        protected override async ETTask OnAwake()
        {
            ui.BubbleNode.transform.SetActive(true);
            // The bubble stays active but at zero scale, so it is shown and hidden only by
            // scaling.
            ui.BubbleNode.transform.localScale = Vector3.zero;
            // Builds a per-instance key for the pointer-check update from the transform's hash
            // code, so several items can register their updates at once.
            TK_BubbleClose = TextUtils.Combine("TK_BubbleClose",ui.transform.GetHashCode().ToString());

            ui.BtnBg.AddListener(OnClick);
        }

        protected override void OnDestroy()
        {
        }

        public void InitView(ActivityCommonTimeInfo activityCommonTimeInfo, int terrainId)
        {
            this.activityCommonTimeInfo = activityCommonTimeInfo;
            this.terrainId = terrainId;
            seasonId = activityCommonTimeInfo?.SeasonId ?? 0;

            if (activityCommonTimeInfo == null)
            {
                SetActivatedState(false);
                return;
            }

            UpdateView();
        }

        public void UpdateView()
        {
            ui.BtnBg.image.SetSpritePath(ActivityTerrainCfgHelper.GetActTerrainForecastBanner(terrainId));
            ui.txtName.SetText(ActivityTerrainCfgHelper.GetActTerrainName(terrainId));

            //上一期 / 下一期
            if (GameEntity.ActivityTerrain.ServerSeasonId != seasonId)
            {
                ui.MilestoneNode.SetActive(false);
                ui.RankNode.SetActive(false);
                ui.BtnEnter.SetActive(false);
                ui.StateNode.SetActive(false);
            }
            else
            {
                // For the same season as the server, the badge is always shown, and the open state
                // decides whether milestone, rank and the enter image appear.
                ui.StateNode.SetActive(true);

                //进行中
                if (GameEntity.ActivityTerrain.State == ActivityTerrainState.Open)
                {
                    ui.MilestoneNode.SetActive(true);
                    ui.RankNode.SetActive(true);
                    ui.BtnEnter.SetActive(true);
                    UpdateStateNode(true);
                    UpdateMilestone();
                    UpdateRank();
                }
                //未开启
                else
                {
                    ui.MilestoneNode.SetActive(false);
                    ui.RankNode.SetActive(false);
                    ui.BtnEnter.SetActive(false);
                    UpdateStateNode(false);
                }
            }

            // The time text is refreshed in every branch. UpdateTime is also public, so a caller
            // can refresh the time without rebuilding the rest.
            UpdateTime();
        }

        private void UpdateStateNode(bool isOpen)
        {
            ui.StateNode.SetColor(isOpen ? StateNode_InProgress : StateNode_WaitOpen);
            ui.txtState.SetTextID(isOpen ? "Common_45" : "Common_100");
            ui.txtState.GetComponent<Text2DOutline>().OutlineColor = isOpen ? Outline_InProgress : Outline_WaitOpen;
        }

        public void UpdateTime()
        {
            if (activityCommonTimeInfo == null)
                return;

            if (GameEntity.ActivityTerrain.ServerSeasonId == seasonId)
            {
                // For the current season, the countdown targets the season end while open and the
                // season start otherwise.
                string timeStr;
                //进行中
                if (GameEntity.ActivityTerrain.State == ActivityTerrainState.Open)
                    timeStr = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityTerrain.SeasonEndTime);
                else
                    timeStr = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.ActivityTerrain.SeasonStartTime);
                ui.txtTime.SetText(TextUtils.Combine("Timer: ", timeStr));
            }
            else
            {
                // Other seasons show a fixed range from StartTime to KeepAt as month/day, with no
                // year and no zero padding.
                var startDate = TimeUtils.FromLongTimeStamp(activityCommonTimeInfo.StartTime);
                var endDate = TimeUtils.FromLongTimeStamp(activityCommonTimeInfo.KeepAt);
                var startStr = $"{startDate.Month}/{startDate.Day}";
                var endStr = $"{endDate.Month}/{endDate.Day}";
                ui.txtTime.SetText(TextUtils.Combine(startStr," - ",endStr));
            }
        }

        private void UpdateMilestone()
        {
            var curPhase = GameEntity.ActivityTerrain.GetCurPhase();
            var maxPhase = ActTerrMilestoneCfgHelper.GetMaxPhase();
            ui.txtMilestone_MyText.SetText($"{curPhase}/{maxPhase}");
        }

        private void UpdateRank()
        {
            int rank = -1;
            // Missing rank data at any level gives -1. Only an index above zero counts as a rank,
            // so 0 and -1 both fall back to the Common_rank_0 text.
            int index = GameEntity.ActivityTerrain.RankInfoData?.OwnData?.Index ?? -1;
            if (index > 0)
            {
                rank = index;
            }
            if (rank > 0)
            {
                ui.txtRank_MyText.SetText(rank.ToString());
            }
            else
            {
                ui.txtRank_MyText.SetTextID("Common_rank_0");
            }
        }

        private void OnClick()
        {
            if (GameEntity.ActivityTerrain.ServerSeasonId == seasonId)
            {
                GameEntity.UICtrl.OpenWindow<UIActivityTerrainEntryWindow>();
            }
            //上一期 / 下一期
            else
            {
                ShowActNotStartBubble();
            }
        }

        private void ShowActNotStartBubble()
        {
            ui.BubbleNode.transform.localScale = Vector3.zero;
            // Each tap restarts the bubble from zero scale and tweens it to full size over 0.25 s;
            // the tween is kept so that closing can kill it.
            bubbleTweener = ui.BubbleNode.transform.DOScale(Vector3.one, 0.25f);
            // The bubble has two ways to close: a per-frame check for a pointer press and a
            // delayed timer.
            GameEntity.TimerCtrl.AddUpdate(TK_BubbleClose,CheckToCloseBubble);
            GameEntity.TimerCtrl.AddTimer(TK_DelayToCloseBubble,3f,1,CloseActNotStartBubble);
        }

        private void CheckToCloseBubble()
        {
            if (InputUtility.IsPointerDown())
            {
                CloseActNotStartBubble();
                GameEntity.TimerCtrl.RemoveTimerByKey(TK_BubbleClose);
            }
        }

        private void CloseActNotStartBubble()
        {
            // The tween is killed first so it cannot scale the bubble back up after the reset
            // below.
            bubbleTweener?.Kill();
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_DelayToCloseBubble);
            ui.BubbleNode.transform.localScale = Vector3.zero;
        }
    }
}
