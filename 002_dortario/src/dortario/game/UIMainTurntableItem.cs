/*
 * A main-screen entry for the turntable. On awake it hooks the button to open the turntable window
 * and shows the entry only if the Tuntable system is unlocked. It sets the red dot from whether
 * the turntable can be used now. Count-change and general-reward events re-run the red dot check,
 * and the unlock event switches the entry on.
 */
using Dortario.PB;
using Dortario.Framework;

namespace Dortario.Game
{
    public class UIMainTurntableItem : UIElement
    {
        [UIViewBinding]
        uiUIMainTurntableItem ui;

        protected override async ETTask OnAwake()
        {
            ui.TurntableBtn.onClick.AddListener(OnTurntableBtnClick);

            bool isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Tuntable);
            // While locked, the entry stays inactive. Only the unlock binding further down turns
            // it on later; no other handler re-checks the lock.
            SetActivatedState(isSystemUnlock);
            
            UpdateRedDot();
        }

        protected override void OnDestroy()
        {
        }

        /// <summary>
        /// 转盘入口的点击事件
        /// </summary>
        private void OnTurntableBtnClick()
        {
            GameEntity.UICtrl.OpenWindow<UITurntableWindow>();
        }

        /// <summary>
        /// 刷新入口的红点
        /// </summary>
        private void UpdateRedDot()
        {
            // The red dot simply mirrors IsCanUseTurntable at the moment of the call. It is
            // recomputed on awake and on each bound turntable event.
            ui.RedDot.gameObject.SetActive(GameEntity.DataCtrl.Turntable.IsCanUseTurntable());
        }
        
        /// <summary>
        /// 转盘次数有变化
        /// </summary>
        [EventBinding("Event_Turntable_CountChange")]
        void OnTurntableCountChange(BaseEventArgs args)
        {
            UpdateRedDot();
        }
        
        /// <summary>
        /// 领取通用奖励成功
        /// </summary>
        /// <param name="args"></param>
        [EventBinding("Event_Turntable_GeneralRewardSucc")]
        void OnRewardGeneralSucc(BaseEventArgs args)
        {
            UpdateRedDot();
        }
        
        /// <summary>
        /// 系统开启状态事件绑定
        /// </summary>
        /// <param name="args"></param>
        [SystemStatusEventBinding(SystemIDEnum.Tuntable)]
        void OnTurntableUnlock(BaseEventArgs args)
        {
            // Activates unconditionally, without reading args or re-querying the unlock state.
            SetActivatedState(true);
        }
    }
}
