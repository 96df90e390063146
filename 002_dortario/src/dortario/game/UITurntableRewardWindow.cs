/*
 * Popup that shows one turntable reward. UITurntableWindow opens it and calls RefreshUI with the
 * landed prize id and amount. The confirm button asks the turntable controller to grant the
 * reward, passing the button's world position, then closes the window.
 */
using Dortario.Framework;
using UnityEngine.UI;

namespace Dortario.Game
{
    [UIWindowConfigBinding((int)UIWindowEnum.UITurntableRewardWindow)]
    public class UITurntableRewardWindow: UIWindow
    {
        [UIViewBinding]
        private uiUITurntableRewardWindow ui;
        protected override async ETTask OnAwake()
        {
            ui.ConfirmBtn.onClick.AddListener(OnConfirmBtnClick);
        }
        protected override void OnDestroy()
        {
            
        }

        public void RefreshUI(int propId, double count)
        {
            ui.RewardIcon.SetPropSprite((PropsIdEnum)propId);
            ui.RewardCount.SetText("+" + UnitUtils.ConvertCurrencyFormatDynamic(count));
            // Rebuilds the count text's layout now, so its rect fits the new text in this frame
            // instead of at the next layout pass.
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.RewardCount.rectTransform);
        }

        private void OnConfirmBtnClick()
        {
            GameEntity.TurntableCtrl.ReceiveReward(ui.ConfirmBtn.transform.position);
            ToCloseWindow();
        }
    }
}
