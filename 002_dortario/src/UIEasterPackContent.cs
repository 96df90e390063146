/*
 * Shows the Easter packs in a recycling circular scroll view, with sold-out packs sorted after the
 * others. OnAwake binds the scroll view's callback, sizes the list from the pack count and then
 * calls Refresh. Refresh reorders the shared packConfigIdList and asks the scroll view to redraw.
 * For each visible row GameObject, the callback reuses or creates one UIEasterPackItem in
 * packItemDict and feeds it the config at that position in the sorted list. OnDestroy destroys
 * every cached item.
 */
using System;
using System.Collections.Generic;
using ET;
using System.Linq;
using Dortario.Framework;
using UnityEngine;

public class UIEasterPackContent : UIElement
{
    [UIViewBinding]
    private uiUIEasterPackContent ui = null;

    /// <summary>
    /// Keyed by the row GameObject, so each recycled row keeps one item view across scrolls.
    /// </summary>
    private readonly Dictionary<GameObject, UIEasterPackItem> packItemDict = new Dictionary<GameObject, UIEasterPackItem>();
    /// <summary>
    /// Display order of packs; the scroll callback indexes into it, so Refresh must sort it before
    /// rows are redrawn.
    /// </summary>
    private readonly List<int> packConfigIdList = EasterConfigHelper.GetAllPackConfigId();
    
    private CircularScrollView.UICircularScrollView scrollView;


    protected override async ETTask OnAwake()
    {
        scrollView = ui.ContentScrollArea.GetComponent<CircularScrollView.UICircularScrollView>();
        scrollView.Init(CircularCallBack);
        scrollView.ShowList(EasterConfigHelper.PackConfigCount);
        await Refresh();
    }
    
    protected override void OnDestroy()
    {
        packItemDict.Values.ToList().ForEach((x) => x.Destroy());
        packItemDict.Clear();
    }
    
    public async ETTask Refresh()
    {
        // List.Sort is not stable, so packs with the same sold-out state may change their relative
        // order between refreshes.
        packConfigIdList.Sort((a, b) =>
        {
            var packConfigA = EasterConfigHelper.GetPackConfigById(a);
            var packConfigB = EasterConfigHelper.GetPackConfigById(b);
            var isSoldOutA = packConfigA.LimitNum > 0 && GameEntity.Easter.GetPackBuyCount(packConfigA.Id) >= packConfigA.LimitNum;
            var isSoldOutB = packConfigB.LimitNum > 0 && GameEntity.Easter.GetPackBuyCount(packConfigB.Id) >= packConfigB.LimitNum;
            // false sorts before true, so sold-out packs go last; a LimitNum of 0 or less never
            // counts as sold out.
            return isSoldOutA.CompareTo(isSoldOutB);
        });

        scrollView.UpdateList();
    }

    private void CircularCallBack(GameObject obj, int number)
    {
        async ETTask InitItem()
        {
            if (!packItemDict.TryGetValue(obj, out var itemView))
            {
                itemView = new UIEasterPackItem();
                await itemView.Awake(obj);
                
                packItemDict.Add(obj, itemView);
            }

            // The callback's number is treated as one-based here, so row 1 shows
            // packConfigIdList[0].
            itemView.InitView(EasterConfigHelper.GetPackConfigById(packConfigIdList[number - 1]));
        }

        InitItem().Coroutine();
    }
}
