/*
 * Shows one reward entry. InitView stores the BaseRewardItem, sets the icon from its PropId and
 * the formatted AwardPropCount, then tints the button background by the current terrain. A click
 * is passed to the stored item's OnClick along with this element's transform.
 */
using Dortario.Framework;
using ET;
using UnityEngine;

public class UISlotMPropItem : UIElement
{
    [UIViewBinding]
    private uiUISlotMPropItem ui;

    private BaseRewardItem rewardItem;
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(onClickPropInfo);
    }

    protected override void OnDestroy()
    {
        
    }

    public void InitView(BaseRewardItem item)
    {
        rewardItem = item;
        ui.Icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(item.PropId), false);
        ui.Count.SetText(UnitUtils.ConvertCurrencyFormat(item.AwardPropCount, 2, false, false));
        CheckChangeBgColor();
    }
    
    private void onClickPropInfo()
    {
        rewardItem.OnClick(transform);
    }
    
    /// <summary>
    /// Only terrain ids 100 and 104 to 107 change the button image. Id 100 makes it black at about
    /// 0.3 alpha, the other four make it fully transparent, and any other terrain leaves the
    /// existing color untouched.
    /// </summary>
    private void CheckChangeBgColor()
    {
        switch (GameEntity.Terrain.CurrentTerrainId)
        {
            case 100:
                ui.Btn.image.SetColor(new Color(0, 0, 0, 0.29803923f));
                break;
            case 104:
            case 105:
            case 106:
            case 107:
                ui.Btn.image.SetColor(new Color(0, 0, 0, 0));
                break;
            default:
                return;
        }
    }
}
