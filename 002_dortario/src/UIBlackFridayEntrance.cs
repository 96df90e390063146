/*
 * Popup with a single button. Clicking it first closes this window, then jumps to the store's
 * BlackFriday page on its BlackFridayBundle subpage.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = System.Object;
using UnityEngine.UI;
using Dortario.PB;

[UIWindowConfigBinding((int)UIWindowEnum.BlackFridayEntrance)]
public class UIBlackFridayEntrance : UIWindow
{
    [UIViewBinding] private uiUIBlackFridayEntrance ui;

    protected override async ETTask OnAwake()
    {
        ui.btnGoto.onClick.AddListener(OnClickGoto);
    }


    protected override void OnDestroy()
    {
    }

    private void OnClickGoto()
    {
        ToCloseWindow();
        // 跳转商店
        GameEntity.Store.JumpToShop(StorePageEnum.BlackFriday, StoreSubPageEnum.BlackFridayBundle);
    }
}
