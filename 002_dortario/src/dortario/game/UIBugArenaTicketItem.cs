/*
 * Ad-watch entry that grants arena tickets. It shows how many ad rewards are left today out of the
 * configured daily limit, and hides itself once the limit is reached. A click records one ad view,
 * plays a one-ticket fly animation and redraws the count.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public class UIBugArenaTicketItem : UIElement
    {
        [UIViewBinding]
        private uiUIBugArenaTicketItem ui;

        protected override async ETTask OnAwake()
        {
            ui.WatchAdButton.AddListener(OnClickWatchAdButton);
        }

        protected override void OnDestroy()
        {
        }

        public void InitView()
        {
            UpdateTicketCount();
        }

        private void UpdateTicketCount()
        {
            int totalCount = ArenaCfgHelper.Const.TicketAdNum;
            int currCount = GameEntity.DataCtrl.Arena.GetDailyTicketAdCount();
            ui.SetActive(currCount < totalCount);
            // For example, with a limit of 3 and 1 ad used, it shows "2/3" and stays visible. At 3
            // used it hides. The clamp keeps the remaining number within 0 to the limit.
            ui.TitleText.SetTextID("UIArenaSeasonRewardWindow_10", string.Format("{0}/{1}", Mathf.Clamp(totalCount - currCount, 0, totalCount), totalCount));
        }

        private void OnClickWatchAdButton()
        {
            GameEntity.DataCtrl.Arena.AddDailyTicketAdCount(1);
            var topWindow = GameEntity.UICtrl.GetOpenWindow<UITopWindow>();
            var arenaFlyTrans = topWindow?.GetArenaNodeRectTransform();
            var arenaMainWindow = GameEntity.UICtrl.GetOpenWindow<UIArenaMainWindow>();
            // The fly targets the top window's arena node only while the arena main window is open
            // and opening. Otherwise the animation uses its default target.
            if (arenaMainWindow != null && arenaMainWindow.IsOpening)
            {
                GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.ArenaTicket, ui.WatchAdButton.transform.position, 1, arenaFlyTrans);
            }
            else
            {
                GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.ArenaTicket, ui.WatchAdButton.transform.position, 1);
            }
            UpdateTicketCount();
        }
    }
}
