/*
 * Shows one reward icon. Its reward type enables either the game-prop or the blueprint sub-view,
 * and any other type hides both. The count shows as "x" plus the formatted amount, and a click
 * forwards this transform to the reward's OnClick.
 */
using ET;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class UIActTerrRankRewardIconItem : UIElement
{
    [UIViewBinding]
    private uiUIActTerrRankRewardIconItem ui;
    
    protected override async ETTask OnAwake()
    {
        ui.btnIcon.AddListener(onClickIcon);
    }

    protected override void OnDestroy()
    {
        
    }
    
    public void InitView(BaseRewardItem rewardItem)
    {
        // Stored for onClickIcon, so InitView must run before the icon can be clicked.
        m_rewardItem = rewardItem;
        ui.tranGameProp.SetActive(rewardItem.RewardType == RewardTypeEnum.GameProps);
        ui.tranBlueprint.SetActive(rewardItem.RewardType == RewardTypeEnum.Blueprint);
        ui.txtCount.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(rewardItem.AwardPropCount, false, false));

        if (rewardItem.RewardType == RewardTypeEnum.GameProps)
        {
            ui.imgGamePropIcon.SetSpritePath(rewardItem.IconPath);
        }
        else if (rewardItem.RewardType == RewardTypeEnum.Blueprint)
        {
            ui.imgBlueprintBg.SetSpritePath(rewardItem.IconBgPath);
            ui.imgBlueprintIcon.SetSpritePath(rewardItem.IconPath);
        }
    }
    
    private void onClickIcon()
    {
        m_rewardItem.OnClick(transform);
    }

    private BaseRewardItem m_rewardItem;
}
