/*
 * A main-screen entry that opens the privilege window. It is shown when the StoreSubPageClub
 * system is unlocked. Its red dot mirrors whether the weekly card reward can be claimed. That
 * check re-runs on awake, after the store's timed reset, and after a weekly card subscription,
 * reward claim or expiry. The unlock event turns the entry on.
 */
using Dortario.PB;
using Dortario.Framework;

namespace Dortario.Game
{
    public class UIMainVIPItem : UIElement
    {
        [UIViewBinding]
        uiUIMainVIPItem ui;

        protected override async ETTask OnAwake()
        {
            ui.Btn.onClick.AddListener(OnClick);
            SetActivatedState(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageClub));
            UpdateRedDot();
        }

        protected override void OnDestroy()
        {
        }

        /// <summary>
        /// 控制自己红点的展示和隐藏
        /// </summary>
        void UpdateRedDot()
        {
            var isGetAward = StoreCfgHelper.IsWeeklyCardRewardReceivable();
            // Shown only while StoreCfgHelper reports the weekly card reward as receivable.
            // Otherwise it is hidden.
            ui.RedDot.gameObject.SetActive(isGetAward);
        }

        /// <summary>
        /// 商店数据按时间重置后，需要刷新状态
        /// </summary>
        /// <param name="args"></param>
        [EventBinding("Store_DataResetByTime")]
        private void OnNeedUpdateRedDot(BaseEventArgs args)
        {
            UpdateRedDot();
        }

        /// <summary>
        /// 点击打开窗口
        /// </summary>
        void OnClick()
        {
            GameEntity.UICtrl.OpenWindow<UIPrivilegeWindow>();
        }
        /// <summary>
        /// 系统开启时显示
        /// </summary>
        /// <param name="args"></param>
        [SystemStatusEventBinding(SystemIDEnum.StoreSubPageClub)]
        private void OnVIPUnlock(BaseEventArgs args)
        {
            // Activates without re-checking the unlock state or the args.
            SetActivatedState(true);
        }

        /// <summary>
        /// 购买vip周卡成功刷新红点
        /// </summary>
        /// <param name="args"></param>
        [EventBinding("Event_Store_SubscriptionWeeklyCard_Succ")]
        [EventBinding("Event_Store_WeeklyCard_ReceiveReward_Succ")]
        [EventBinding("Event_Store_WeeklyCard_PastDue")]
        private void OnStateChange(BaseEventArgs args)
        {
            // The three bound events are all handled the same way, by recomputing the red dot.
            UpdateRedDot();
        }
    }
}
