/*
 * Android reward-ad helper that passes readiness checks, loading and showing to native code
 * through BridgeCtrl, using each method's own name as the bridge call. ShowReward runs the base
 * handling first and then passes the video tag.
 */
namespace Dortario.Game
{
    public class AdAndroidHelper : AdDefaultHelper
    {
        public override string Name => "Android";

        public override bool IsReadyReward()
        {
            return GameEntity.BridgeCtrl.Call<bool>(nameof(IsReadyReward));
        }

        public override void LoadReward()
        {
            GameEntity.BridgeCtrl.Call(nameof(LoadReward));
        }

        public override void ShowReward(string _videoTag, VideoCallBacks callBacks)
        {
            base.ShowReward(_videoTag, callBacks);
            GameEntity.BridgeCtrl.Call(nameof(ShowReward), _videoTag);
        }
    }
}
