/*
 * Shows a scrolling list of configured packs and reuses one item view per scroll cell. OnAwake
 * wires the close button, registers OnScrollView as the circular scroll view's cell callback and
 * requests TokenPackConfigCount cells. For each cell GameObject, the callback creates one
 * UIBirthdayOneTokenShopItem the first time, caches it in itemDict, and fills it with the config
 * that GetTokenPackConfigById returns for that number. A purchase-success event redraws the list,
 * and OnDestroy destroys every cached item.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using Dortario.PB;
using UnityEngine;
using CircularScrollView;


[UIWindowConfigBinding((int)UIWindowEnum.BirthdayOneTokenShop)]
public class UIBirthdayOneTokenShopWindow : UIWindow
{
    [UIViewBinding] private uiUIBirthdayOneTokenShopWindow ui;
    private readonly Dictionary<GameObject, UIBirthdayOneTokenShopItem> itemDict = new();
    private UICircularScrollView circularScrollView;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        circularScrollView = ui.ScrollView.GetComponent<UICircularScrollView>();
        circularScrollView.Init(OnScrollView);
        circularScrollView.ShowList(BirthdayOneConfigHelper.TokenPackConfigCount, true);
    }

    protected override void OnDestroy()
    {
        itemDict.Values.ForEach(e => e.Destroy());
        itemDict.Clear();
    }

    //个数
    private void OnScrollView(GameObject go, int number)
    {
        async ETTask LoadItem()
        {
            //获取或实例化item
            if (!itemDict.TryGetValue(go, out var item))
            {
                item = new UIBirthdayOneTokenShopItem();
                await item.Awake(go);
                itemDict.Add(go, item);
            }

            item.InitView(BirthdayOneConfigHelper.GetTokenPackConfigById(number));
        }

        // Coroutine() starts the load without awaiting it, so the scroll view's callback returns
        // straight away.
        LoadItem().Coroutine();
    }

    [EventBinding("BirthdayOne_BuyTokenPackSuccess")]
    private void OnPackShopReachTimeRefresh(BaseEventArgs args)
    {
        circularScrollView.UpdateList();
    }
}
