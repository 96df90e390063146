/*
 * Shows one reward's icon and formatted count, and hides itself when given a null reward. Icons
 * default to 180 units square. Game-prop rewards whose prop type is a prop chest, a blueprint
 * chest or a random pet get 211 instead.
 */
using UnityEngine;
using UnityEngine.UI;

using ET;
using Dortario.Framework;

public class UISimpleRewardItem : UIElement
{
    [UIViewBinding] private uiUISimpleRewardItem ui;

    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {

    }

    const float NormalPropSize = 180;
    const float ChestSize = 211;
    public void Init(BaseRewardItem item)
    {
        if (item == null)
        {
            ui.gameObject.SetActive(false);
            return;
        }
        ui.gameObject.SetActive(true);

        ui.Icon.SetSpritePath(item.IconPath);
        ui.Count.SetCurrencyCountText(item.AwardPropCount);
        float tsize = NormalPropSize;
        if(item.RewardType == RewardTypeEnum.GameProps)
        {
            // A reward typed GameProps is expected to be a GamePropsRewardItem, since the as-cast
            // result is dereferenced directly.
            switch ((item as GamePropsRewardItem).PropDetail.PropType)
            {
                case GamePropsTypeEnum.PropChest:
                case GamePropsTypeEnum.BlueprintChest:
                case GamePropsTypeEnum.RandomPet:
                     tsize = ChestSize;
                    break;
            }
        }
        ui.Icon.rectTransform.sizeDelta = new Vector2(tsize, tsize);
    }
}
