/*
 * Handles redeem codes. A remote feature switch, fetched at startup and then on a timer, decides
 * together with the system unlock whether the entry is shown. TryUseRedeemCode sends the code and
 * turns server error codes into localized tips. On success it grants the rewards and fires a
 * tracking event and a game event.
 */
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class RedeemCodeCtrl : BaseCtrl
{
    private const string redeemCodeStr = "redeem_code";

    private bool redeemCodeSwitch;

    public bool RedeemCodeSwitch
    {
        get => redeemCodeSwitch;
        set
        {
            // The change event fires only when the value actually changes, so repeated polls with
            // the same result are silent.
            if (redeemCodeSwitch != value)
            {
                redeemCodeSwitch = value;
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_RedeemSwitchChange);
            }
        }
    }

    private const string TK_ReqRedeemCodeSwitch = "TK_ReqRedeemCodeSwitch";

    private bool IsCDKSysUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.RedeemCode);

    public override void InitCtrl()
    {
        // Fetches the switch once right away, then registers the periodic refresh.
        CheckRedeemCodeSwitch();
        AddRedeemCodeCheckTimer();
    }

    public async ETTask<bool> TryUseRedeemCode(string code)
    {
        // An empty or null code is rejected without a request.
        if (!CheckCodeValidity(code))
            return false;

        var (success, reply, webError) = await GameEntity.WebRequest.RequestUseRedeemCode(code);
        if (!success)
        {
            // Error codes without their own case fall through to the generic tip RedeemCode_7.
            switch ((RedeemCodeResEnum)webError.RespCode)
            {
                case RedeemCodeResEnum.CodeAlreadyUsed:
                    GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("RedeemCode_6"));
                    break;
                case RedeemCodeResEnum.InvalidRequest:
                case RedeemCodeResEnum.CodeNotExist:
                case RedeemCodeResEnum.CodeInvalid:
                    GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("RedeemCode_5"));
                    break;
                case RedeemCodeResEnum.UserNotQualified:
                case RedeemCodeResEnum.SelfCodeNotAllowed:
                    GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("RedeemCode_8"));
                    break;
                case RedeemCodeResEnum.CodeExpired:
                    GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("RedeemCode_3"));
                    break;
                case RedeemCodeResEnum.CodeNotActive:
                    GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("RedeemCode_4"));
                    break;
                default:
                    GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("RedeemCode_7"));
                    break;
            }

            return false;
        }

        // 这里要配合后端接口表格设计使用
        if (reply.Code != 200)
            return false;

        // 领取兑换码奖励
        GetRedeemCodeReward(reply.Rewards);

        // Reached only on a successful request with reply code 200.
        GameEntity.EventTrackCtrl.Event_RedeemCode_Use(code);

        GameEntity.EventCtrl.TriggerEvent(EventArgsPool
            .Args1(GameEventDefines.Event_RedeemCode_Use, (int)reply.ShareType));

        return true;
    }

    /// <summary>
    /// 领取兑换码信息奖励
    /// </summary>
    private void GetRedeemCodeReward(RepeatedField<RedeemCodeRewardItem> rewards)
    {
        // 奖励
        var rewardLists = new BaseRewardItem[rewards.Count];
            
        // Fills the array in the order the server sent the rewards.
        int cur = 0;
        foreach (var item in rewards)
        {
            var rewardId = item.ItemId;
            var rewardNum = item.ItemNum;
            rewardLists[cur] = BaseRewardItem.CreateByRewardId(rewardId, rewardNum);
            cur++;
        }

        // The window is shown with the same reward objects that are then granted below.
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(a =>
        {
            a.InitView(rewardLists);
        });
            
        foreach (var item in rewardLists)
        {
            item.RewardGet();
        }
    }

    private bool CheckCodeValidity(string code)
    {
        if (string.IsNullOrEmpty(code))
            return false;
        return true;
    }

    public bool GetCanShowCDK()
    {
        if (!IsCDKSysUnlock)
            return false;

        return RedeemCodeSwitch;
    }
    
    public void AddRedeemCodeCheckTimer()
    {
        if (!GameEntity.TimerCtrl.ExistTimer(TK_ReqRedeemCodeSwitch))
        {
            // The configured interval in minutes becomes seconds, so 5 gives 300. The ExistTimer
            // check keeps repeated calls from adding a second timer.
            GameEntity.TimerCtrl.AddTimer(TK_ReqRedeemCodeSwitch,
                NormalCfgHelper.GetRedeemCodeReqInterval * 60, 
                -1,
                CheckRedeemCodeSwitch,
                "Default",
                -1f,
                TimerUpdateType.Update,
                true);
        }
    }

    private void CheckRedeemCodeSwitch()
    {
        Check().Coroutine();

        async ETTask Check()
        {
            // Assigned through the property so that listeners are notified only on a change.
            var switchState = await GameEntity.FeatureSwitch.RequestFeatureSwitch(redeemCodeStr);
            RedeemCodeSwitch = switchState;
        }
    }
}
