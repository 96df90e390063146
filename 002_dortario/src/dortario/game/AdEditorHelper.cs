/*
 * Editor-mode ad helper: showing a reward records the request in the base class, then reports
 * success at once through AdsCtrl without displaying anything.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    /// <summary>
    /// 以测试模式模拟广告行为
    /// </summary>
    public class AdEditorHelper : AdDefaultHelper
    {
        public override string Name { get; } = "Editor";

        public override void ShowReward(string _videoTag, VideoCallBacks callBacks)
        {
            base.ShowReward(_videoTag, callBacks);
            GameEntity.AdsCtrl.RewardSuccess();
        }
    }
}
