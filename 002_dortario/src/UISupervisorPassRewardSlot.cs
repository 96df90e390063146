/*
 * Shows one reward cell on the supervisor pass level track, for either the normal line or the VIP
 * line. Refresh stores the level config, the line and the click callback, picks that line's
 * background and reward from the config, fills the icon and count, then calls RefreshState.
 * RefreshState reads the current pass level, the VIP status and the claim records from
 * GameEntity.DataCtrl.Supervisor to toggle the claimed mark, red dot and lock overlay. A click
 * only forwards this cell's line to the callback, so the owner decides what happens next.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorPassRewardSlot : UIElement
{
    [UIViewBinding]
    private uiUISupervisorPassRewardSlot ui;
    private const string NORMAL_BG = "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox1.png";
    private const string VIP_BG = "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox3.png";

    private SupervisorPassVipEnum _PassVipEnum;
    private Data_SupervisorPassLevel _PassItemCfg;
    private BaseRewardItem _Reward;
    private System.Action<SupervisorPassVipEnum> _ClickCallBack;

    protected override async ETTask OnAwake()
    {
        ui.Bg.onClick.AddListener(OnBtnClick);
    }

    protected override void OnDestroy()
    {
        ui.Bg.onClick.RemoveListener(OnBtnClick);
    }

    public void Refresh(Data_SupervisorPassLevel passItem, SupervisorPassVipEnum passVipEnum, System.Action<SupervisorPassVipEnum> clickCallBack)
    {
        _PassItemCfg = passItem;
        _PassVipEnum = passVipEnum;
        _ClickCallBack = clickCallBack;

        // Both stay 0 when the enum is neither Normal nor Vip. The background then keeps its
        // previous sprite and the reward is built from id 0 and count 0.
        int rewardId = 0;
        double rewardCount = 0;
        switch (_PassVipEnum)
        {
            case SupervisorPassVipEnum.Normal:
                {
                    ui.Bg.GetComponent<Image>().SetSpritePath(NORMAL_BG, false);
                    rewardId = _PassItemCfg.NormalReward;
                    rewardCount = _PassItemCfg.NormalRewardNums;
                }
                break;
            case SupervisorPassVipEnum.Vip:
                {
                    ui.Bg.GetComponent<Image>().SetSpritePath(VIP_BG, false);
                    rewardId = _PassItemCfg.LowVIPReward;
                    rewardCount = _PassItemCfg.LowVIPRewardNums;
                }
                break;
        }

        _Reward = BaseRewardItem.CreateByRewardId(rewardId, rewardCount);
        ui.ItemIcon.SetSpritePath(_Reward.IconPath, false);
        ui.Count.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(_Reward.AwardPropCount));

        RefreshState();
    }

    private void RefreshState()
    {
        int passLevel = _PassItemCfg.PassLevel;
        int safePassLevel = GameEntity.DataCtrl.Supervisor.GetPassLevel();
        bool isPassVip = GameEntity.DataCtrl.Supervisor.IsVipAble();

        //未解锁
        if (passLevel > safePassLevel)
        {
            // The level is above the current pass level, e.g. config level 12 while GetPassLevel
            // returns 10. Nothing can be claimed yet, so both markers are hidden.
            ui.RedDot.gameObject.SetActive(false);
            ui.Claimed.gameObject.SetActive(false);
        }
        //已解锁
        else
        {
            //已领取
            if(GameEntity.DataCtrl.Supervisor.HasClaimedPassReward(passLevel, _PassVipEnum))
            {
                ui.Claimed.gameObject.SetActive(true);
                ui.RedDot.gameObject.SetActive(false);
            }
            //未领取
            else
            {
                //可领取
                ui.Claimed.gameObject.SetActive(false);
                ui.RedDot.gameObject.SetActive(true);
            }
        }

        // The lock overlay depends only on the line, not on the level state above. The normal line
        // is unlocked here, and the VIP line stays locked while IsVipAble is false.
        switch (_PassVipEnum)
        {
            case SupervisorPassVipEnum.Normal:
                ui.Locked.gameObject.SetActive(false);
                break;
            case SupervisorPassVipEnum.Vip:
                ui.Locked.gameObject.SetActive(!isPassVip);
                break;
        }
    }

    private void OnBtnClick()
    {
        // Does nothing until Refresh has supplied a callback.
        _ClickCallBack?.Invoke(_PassVipEnum);
    }
}
