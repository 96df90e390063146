/*
 * Opens a window listing disassembly rewards by gear quality, with low-level rows in TopArea and
 * high-level rows in BottomArea.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UIDisassemblyDetailWindow)]
public class UIDisassemblyDetailWindow : UIWindow
{
    [UIViewBinding] private uiUIDisassemblyDetailWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        // OnAwake does not finish until every row has been created.
        await InitView();
    }

    protected override void OnDestroy()
    {
    }

    private async ETTask InitView()
    {
        // Each quality in GearQualityList yields two rows from the same prefab. The creations are
        // awaited one at a time, so rows are made in list order.
        foreach (EquipQuality equipQuality in BlueprintCfgHelper.GearQualityList)
        {
            UIDisassemblyDetailItem normalItem = await GameEntity.UICtrl.CreateElement<UIDisassemblyDetailItem>(this.ui.TopArea.transform, "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIDisassemblyDetailItem.prefab");
            normalItem.InitView(equipQuality, false);

            UIDisassemblyDetailItem highItem = await GameEntity.UICtrl.CreateElement<UIDisassemblyDetailItem>(this.ui.BottomArea.transform, "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIDisassemblyDetailItem.prefab");
            highItem.InitView(equipQuality, true);
        }
    }
}
