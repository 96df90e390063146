/*
 * Completion popup that plays a Spine animation for a task or a milestone. Only the milestone path
 * is driven here. ShowMilestoneAnim swaps the visible caption, applies the milestone skin and
 * plays the start animation once, then closes the window and signals the end when the animation
 * finishes.
 */
using ET;
using DG.Tweening;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    [UIWindowConfigBinding(129)]
    public class UIActTaskOrMilestoneCompleteWindow : UIWindow
    {
        [UIViewBinding]
        private uiUIActTaskOrMilestoneCompleteWindow ui;
        
        private const int ANIM_POSY_END = 100;
        private const float ANIM_TIME_SHOW = 0.2f;
        private const float ANIM_TIME_HIDE = 0.1f;
        private const float ANIM_INTERVAL = 1f;

        private const string SKIN_NAME_TASK = "skin1";
        private const string SKIN_NAME_MILESTONE = "skin2";
        private const string ANIM_NAME = "start";

        private Sequence animSeq;
        
        protected override async ETTask OnAwake()
        {
           
        }

        protected override void OnDestroy()
        {
        }

        protected override async ETTask OnBeforeShow(object[] args)
        {
        }

        public void ShowMilestoneAnim(System.Action onAnimComplete = null)
        {
            ui.txtTaskTip_MyText.SetActive(false);
            ui.txtMilestoneTip_MyText.SetActive(true);
            ui.spine.Skeleton.SetSkin(SKIN_NAME_MILESTONE);
            // On completion the window closes before the caller's callback runs. Only after that
            // is the milestone phase-animation flag cleared and the completion event raised, so
            // listeners already see the flag as false.
            ui.spine.Play(ANIM_NAME, 0,false).OnComplete((_)=>
            {
                ToCloseWindow();
                onAnimComplete?.Invoke();
                GameEntity.ActivityTerrain.IsInMilestoneUpgradePhaseAnim = false;
                GameEntity.EventCtrl.TriggerEvent("ActivityTerrain_MilestoneUpgradePhaseAnimComplete");
            });
        }
    }
}
