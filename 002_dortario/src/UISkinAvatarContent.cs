/*
 * Fills a recycling scroll list with one row per avatar config. The first time a row GameObject is
 * shown, it gets a new UISkinAvatarItem. When the list recycles that object for another index, the
 * same item is reused with new data.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class UISkinAvatarContent : UIElement
{
    [UIViewBinding]
    private uiUISkinAvatarContent ui;
    private UICircularScrollView circular;
    /// <summary>
    /// Keyed by row GameObject, not by index, so a recycled row keeps its item and only gets new
    /// data.
    /// </summary>
    private readonly Dictionary<GameObject, UISkinAvatarItem> avatarItemDict = new();

    protected override async ETTask OnAwake()
    {
        circular = ui.AvatarScroll.GetComponent<UICircularScrollView>();
        InitView();
    }

    protected override void OnDestroy()
    {
        avatarItemDict.Values.ForEach(e => e.Destroy());
    }

    private void InitView()
    {
        circular.Init(CircularCallBack);
        circular.ShowList(PlayerCfgHelper.AvatarConfigCount, true);
    }

    private void CircularCallBack(GameObject go, int number)
    {
        RefreshItem(go, number).Coroutine();
    }

    private async ETTask RefreshItem(GameObject go, int number)
    {
        if (!avatarItemDict.TryGetValue(go, out UISkinAvatarItem item))
        {
            item = new UISkinAvatarItem();
            await item.Awake(go);
            avatarItemDict.Add(go, item);
        }

        // The list's row number is one-based: number 1 reads index 0 of the sorted config list.
        item.InitView(PlayerCfgHelper.GetSortedAvatarConfigList()[number - 1]);
    }
}
