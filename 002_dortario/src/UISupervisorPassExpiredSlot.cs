/*
 * Shows one reward slot. Refresh stores the reward id and count, picks the normal or VIP
 * background frame, and builds a reward item whose icon and "x"-prefixed count fill the slot.
 * Clicking the background rebuilds a reward item from the stored id and count and calls its
 * OnClick with this slot's transform.
 */
using UnityEngine;
using ET;
using Dortario.Framework;
using UnityEngine.UI;
public class UISupervisorPassExpiredSlot : UIElement
{
    [UIViewBinding] private uiUISupervisorPassExpiredSlot ui;

    private const string NORMAL_BG = "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox1.png";
    private const string VIP_BG = "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_Passport_ItemBox3.png";

    private SupervisorPassVipEnum _PassVipEnum;
    private int _RewardId;
    private double _RewardCount;
    private BaseRewardItem _Reward;
    protected override async ETTask OnAwake()
    {
        ui.Bg.AddListener(OnSlotClick);
    }

    protected override void OnDestroy()
    {
        
    }

    public async ETTask Refresh(int rewardId, double count, SupervisorPassVipEnum passVipEnum)
    {
        _RewardId = rewardId;
        _RewardCount = count;
        // Any value other than Vip falls back to the normal frame.
        switch (passVipEnum)
        {
            case SupervisorPassVipEnum.Normal:
                ui.Bg.GetComponent<UnityEngine.UI.Image>().SetSpritePath(NORMAL_BG);
                break;
            case SupervisorPassVipEnum.Vip:
                ui.Bg.GetComponent<UnityEngine.UI.Image>().SetSpritePath(VIP_BG);
                break;
            default:
                ui.Bg.GetComponent<UnityEngine.UI.Image>().SetSpritePath(NORMAL_BG);
                break;
        }

        _Reward = BaseRewardItem.CreateByRewardId(rewardId, count);

        ui.ItemIcon.SetSpritePath(_Reward.IconPath);
        ui.Count.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(_Reward.AwardPropCount, false, false));
    }

    #region 按钮
    private void OnSlotClick()
    {
        // A fresh reward item is built from the stored id and count on each click. Before the
        // first Refresh both stored values are 0.
        BaseRewardItem.CreateByRewardId(_RewardId, _RewardCount).OnClick(transform);
    }
    #endregion
}
