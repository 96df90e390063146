/*
 * Decides whether to show the good-review window. CheckCanShowFiveStar runs a chain of guards: the
 * system must be unlocked, the reward not yet collected, no guide running, the show count under
 * the configured cap, and the cooldown since the last show elapsed. Only when all of these pass
 * does it record the show and open UIGoodReviewWindow. GoToComment marks the flag as collected
 * before calling the native layer, which stops every later check at the second guard.
 */
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game
{
    public class FiveStarGuideCtrl : BaseCtrl
    {

        public void CheckShow()
        {
            CheckCanShowFiveStar();
        }

        /// <summary>
        /// 检查是否可以显示
        /// </summary>
        public void CheckCanShowFiveStar()
        {
            //玩家已解锁该功能
            if (!GameEntity.SystemCtrl.IsSystemUnlock(Dortario.PB.SystemIDEnum.FiveStarGuide))
            {
                return;
            }

            //玩家当前未领取
            if (GameEntity.DataCtrl.PlayerData.IsGetFiveStar())
            {
                return;
            }

            //玩家非新手引导
            if (GameEntity.GuideCtrl.IsGuiding)
            {
                return;
            }

            //未达到最大弹出次数
            if (GameEntity.DataCtrl.PlayerData.FiveStarUIShowTimes >= NormalCfgHelper.GetPraiseGuideNum())
            {
                return;
            }

            //存在cd
            long cd = GameEntity.DataCtrl.PlayerData.LastShowFiveStarTime + NormalCfgHelper.GetPraiseGuideCD();
            // LastShowFiveStarTime plus the configured CD is compared directly with TimeStamp, so
            // the config value must use the same unit. For example, a last show at 1000 with a CD
            // of 3600 blocks every timestamp below 4600.
            if (GameEntity.DateTimeServer.TimeStamp < cd)
            {
                return;
            }

            //记录一次UI显示
            GameEntity.DataCtrl.PlayerData.AddFiveStarUIShowTimes();
            // The count and the time are saved before the window opens, so the cap and cooldown
            // apply even if the player closes the window at once.
            GameEntity.DataCtrl.PlayerData.RecordThisShowFiveStarTime();

            //弹出面板
            GameEntity.UICtrl.OpenWindow<UIGoodReviewWindow>(null);
        }

        /// <summary>
        /// 前往评价
        /// </summary>
        public void GoToComment()
        {
            //标记玩家好评领取
            GameEntity.DataCtrl.PlayerData.SetIsGetFiveStar(true);
            GameEntity.NativeCtrl.GoComment();
        }
    }
}
