/*
 * A small reward slot that shows an icon, a quality background and an "x" count, and passes button
 * clicks to a callback set by its owner. Prop rewards go through UpdateView, which stores the prop
 * detail and resets the new badge, the spine effect and the icon scale. Other reward types copy
 * their name, description, icon and background straight from the reward item. A null reward hides
 * the slot.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using Sequence = DG.Tweening.Sequence;

/// <summary>
/// 奖励界面的小Item
/// </summary>
public class ItemReward : UIElement
{
    [UIViewBinding] private uiItemReward ui;

    private System.Action clickAct;

    private string name;
    private string desc;
    private string iconPath;
    protected override async ETTask OnAwake()
    {
        ui.btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void SetData(BaseRewardItem rewardItem, bool checkShowEffect = false, bool checkNew = false)
    {
        if (rewardItem == null)
        {
            // Clears the stored prop detail along with hiding the slot, so a hidden slot holds no
            // earlier prop.
            SetActivatedState(false);
            propDetail = null;
            return;
        }

        SetActivatedState(true);
        if (rewardItem.RewardType == RewardTypeEnum.GameProps)
        {
            // checkShowEffect and checkNew are passed along, but UpdateView always hides both the
            // effect and the new badge whatever they are.
            UpdateView((rewardItem as GamePropsRewardItem).PropDetail, checkShowEffect, checkNew);
            return;
        }

        name = rewardItem.Name;
        desc = rewardItem.Desc;
        iconPath = rewardItem.IconPath;
        ui.rewardIcon.SetSpritePath(iconPath);
        ui.rewardCount.text = "x"+UnitUtils.ConvertCurrencyFormatDynamic(rewardItem.AwardPropCount,false,false);
        ui.btn.image.SetSpritePath(rewardItem.IconBgPath);
    }

    public void SetData(GamePropsRewardItem gamePropsRewardItem)
    {
        UpdateView(gamePropsRewardItem.PropDetail);
    }

    
    public  void SetData(BasePropDetail basePropDetail, bool checkShowEffect = true)
    {
        UpdateView(basePropDetail, checkShowEffect);
    }


    private BasePropDetail propDetail;
    private void UpdateView(BasePropDetail propDetail, bool checkShowEffect = true,bool checkNew = false)
    {
        SetActivatedState(true);
        this.propDetail = propDetail;
        name = propDetail.GetName();
        desc = propDetail.GetDesc();
        iconPath = propDetail.GetIconPath();
        ui.newImg.SetActive(false);
        ui.spineEffect.SetActive(false);
        // Resets the icon scale to 1 so a reused slot does not keep a scale left over from earlier
        // use.
        ui.rewardIcon.transform.localScale = Vector3.one;
        ui.btn.image.SetSpritePath(propDetail.GetQualityBgPath());
        ui.rewardIcon.SetSpritePath(iconPath);
        ui.rewardCount.text = "x"+UnitUtils.ConvertCurrencyFormatDynamic(propDetail.AwardPropCount,false,false);
    }

    public void SetInteractable(bool interactable)
    {
        ui.btn.interactable = interactable;
    }
    public void SetClickAction(System.Action act)
    {
        clickAct = act;
    }

    private void OnClick()
    {
        // With no callback set, a click does nothing. The callback is set only through
        // SetClickAction.
        if (clickAct != null)
        {
            clickAct?.Invoke();
            return;
        }
       
    }
}
