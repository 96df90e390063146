/*
 * Shows the blueprint chest row. It is visible only when the store and its equipment-chest page
 * are unlocked. Its name, icon and revenue percentage come from the chest id in config, and the
 * jump button opens the shop at the ws_chest_1 product.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UITotalRevenueBlueprintChestItem : UIElement
{
    [UIViewBinding]
    uiUITotalRevenueBlueprintChestItem ui;

    protected override async ETTask OnAwake()
    {
        this.ui.JumpBtn.AddListener(OnJumpBtnClick);
    }

    protected override void OnDestroy()
    {
        
    }

    public void RefreshUI()
    {
        var isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Store) && GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StorePageSimuEquipChest);
        this.ui.gameObject.SetActive(isSystemUnlock);
        if (!isSystemUnlock) { return; }

        var id = NormalCfgHelper.GetTotalRevenueChestId();
        var propName = GamePropCfgHelper.GetPropName(id);
        this.ui.ChestName.SetText(propName);
        // The config id is cast straight to PropsIdEnum for the icon lookup, so it has to be a
        // prop id.
        this.ui.ChestIcon.SetPropSprite((PropsIdEnum)id);
        // The configured percentage is printed with a trailing %; for example, 5 becomes "5%".
        this.ui.RevenueValue.SetText($"{NormalCfgHelper.GetTotalRevenueChestAddRevenuePercent()}%");
    }

    void OnJumpBtnClick()
    {
        GameEntity.Store.JumpToShop(StoreProductEnum.ws_chest_1);
    }
}
