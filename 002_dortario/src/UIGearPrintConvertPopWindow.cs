/*
 * Popup listing blueprints in two parallel circular scroll views: the top one draws each entry as
 * a print, the bottom one as the gear it gives. Both views index into the same sorted, filtered
 * printInfos list, so row i shows the same blueprint in each. OnBeforeShow calls InitView, which
 * builds the list, restarts the looping arrow tween and shows both lists after a short delay.
 * Scroll callbacks create one UIGearBagCircItem per pooled GameObject on first use and rebind it
 * to the row's data. OnDestroy kills the tween and destroys every item.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using System.Linq;
using ET;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dortario.PB;
using Sirenix.Utilities;

[UIWindowConfigBinding((int)UIWindowEnum.GearPrintConvertPopWindow)]
public class UIGearPrintConvertPopWindow : UIWindow
{
    [UIViewBinding]
    private uiUIGearPrintConvertPopWindow ui;
    
    /// <summary>
    /// Keyed by GameObject because the scroll view reuses row objects; each object gets one wrapper
    /// for the window's life.
    /// </summary>
    private Dictionary<GameObject, UIGearBagCircItem> printItems = new Dictionary<GameObject, UIGearBagCircItem>();
    private Dictionary<GameObject, UIGearBagCircItem> gearItems = new Dictionary<GameObject, UIGearBagCircItem>();

    private CircularScrollView.UICircularScrollView printSV ;
    private CircularScrollView.UICircularScrollView gearSV;

    /// <summary>
    /// Shared by both scroll views; its Count is the row count for each.
    /// </summary>
    private List<PrintInfoWithCount> printInfos = new List<PrintInfoWithCount>(); 

    private Vector3 arrowOriginPos;

    private Sequence arrowSequence;
    
    protected override async ETTask OnAwake()
    {
        ui.btnSure.AddListener(ToCloseWindow);
        printSV = ui.printSw.GetComponent<CircularScrollView.UICircularScrollView>();
        printSV.Init(CircularPrintCallBack);
        gearSV = ui.gearSw.GetComponent<CircularScrollView.UICircularScrollView>();
        gearSV.Init(CircularPrintByGearCallBack);

        arrowOriginPos = ui.arrow.transform.localPosition;
    }

    protected override void OnDestroy()
    {
        arrowSequence?.Kill();
        arrowSequence = null;
        printItems.Values.ForEach(x => x.Destroy());
        gearItems.Values.ForEach(x => x.Destroy());
        printItems = null;
        gearItems = null;
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        InitView();
    }

    public void InitView()
    {
        InitPrintInfos();
        ArrowAnim();
        Show().Coroutine();
    }
    
    // 获取所有图纸并排序: 品质, 等级, 部位
    private void InitPrintInfos()
    {
        var printInfoWithCounts = GameEntity.Blueprint.AllDirBlueprints.ToList().GetPrintInfoWithCountList();
        
        // Config lookups are made once per blueprint, keyed by UniqueId, so the sort comparator
        // only reads this cache.
        var printSortCache = new Dictionary<int, (bool isIncomeHigherThanDressed, EquipQuality equipQuality, int lv, EquipSlot equipSlot)>();
        foreach (var item in printInfoWithCounts)
        {
            var printInfo = item.info;
            var isHigher = BlueprintCfgHelper.IsPrintIncomeHigherThanDressed(printInfo);
            printSortCache[printInfo.UniqueId] = (isHigher,
                BlueprintCfgHelper.GetPrintQuality(printInfo.BlueprintId),
                printInfo.Lv, 
                BlueprintCfgHelper.GetPrintSlot(printInfo.BlueprintId));
        }

        // Order: the random print id comes first, then higher quality, then higher level, then
        // lower slot value. Example: two prints of equal quality at levels 5 and 3 put level 5
        // first.
        printInfoWithCounts.Sort((a, b) =>
        {
            //模拟抽奖中奖获得的图纸,要让其置顶
            if (a.info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId())
                return b.info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId() ? 0 : -1;
            if (b.info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId())
                return 1;
            var cacheA = printSortCache[a.UniqueId];
            var cacheB = printSortCache[b.UniqueId];
            
            if (cacheA.equipQuality != cacheB.equipQuality)
                return cacheB.equipQuality.CompareTo(cacheA.equipQuality);
            else if (cacheA.lv != cacheB.lv)
                return cacheB.lv.CompareTo(cacheA.lv);
            else
                return cacheA.equipSlot.CompareTo(cacheB.equipSlot);
        });
        // Same list reference, so the removals below also change printInfoWithCounts.
        printInfos = printInfoWithCounts;
        
        // 去除普通图纸
        for (int i = 0; i < printInfos.Count; i++)
        {
            if (BlueprintCfgHelper.GetPrintQuality(printInfos[i].info.BlueprintId) == EquipQuality.Normal1)
            {
                printInfos.RemoveAt(i);
                i--;
            }
        }
    }

    private void CircularPrintCallBack(GameObject go, int index)
    {
        async ETTask UpdatePrintItem()
        {
            UIGearBagCircItem item;
            if (!printItems.ContainsKey(go))
            {
                item = new UIGearBagCircItem();
                printItems.Add(go, item);
                // The wrapper is added to the dictionary before the await, so a second callback
                // for the same object during Awake reuses it instead of calling Add again with the
                // same key.
                await item.Awake(go);
            }
            else
            {
                item = printItems[go];
            }
            // The row index is shifted down by one before it reaches printInfos, so row 1 maps to
            // printInfos[0].
            UpdateGearItem(item, index - 1, true);
        }
        UpdatePrintItem().Coroutine();
    }
    
    private void CircularPrintByGearCallBack(GameObject go, int index)
    {
        async ETTask UpdateGearByPrintItem()
        {
            UIGearBagCircItem item;
            if (!gearItems.ContainsKey(go))
            {
                item = new UIGearBagCircItem();
                gearItems.Add(go, item);
                await item.Awake(go);
            }
            else
            {
                item = gearItems[go];
            }
            UpdateGearItem(item, index - 1, false);
        }
        UpdateGearByPrintItem().Coroutine();
    }
    
    // 更新图纸item
    private void UpdateGearItem(UIGearBagCircItem item, int index, bool isPrint)
    {
        // 刷新数据
        if (!isPrint)
        {
            // Both branches read the same list entry; isPrint only picks which view the item
            // builds.
            var printInfo = printInfos[index];
            item.InitGearByPrintView(printInfo);
        }
        else
        {
            var printInfo = printInfos[index];
            item.InitOldPrintView(printInfo);
        }
        // All state markers are cleared, since recycled items may carry them from another use.
        item.SetNew(false);
        item.SetDressed(false);
        item.SetUp(false);
        item.SetDecomposed(false);
    }
    
    private async ETTask Show()
    {
        // Both lists are filled 0.1 s after InitView, not immediately.
        await Awaiters.Seconds(0.1f);
        printSV.ShowList(printInfos.Count, true);
        gearSV.ShowList(printInfos.Count, true);
    }

    private void ArrowAnim()
    {
        // The previous tween is killed first, so repeated InitView calls never stack two loops on
        // the arrow.
        arrowSequence?.Kill();
        Sequence sequence = DOTween.Sequence();
        arrowSequence = sequence;
        // Each loop restores full alpha and the start position, moves down 50 units over 1 s, then
        // fades out over 0.3 s; SetLoops(-1) repeats until killed.
        sequence.AppendCallback(() => { ui.arrow.SetAlpha(1); });
        sequence.AppendCallback(() => { ui.arrow.transform.localPosition = arrowOriginPos; });
        sequence.Append(ui.arrow.transform.DOLocalMoveY(arrowOriginPos.y - 50f, 1f).SetEase(Ease.Linear));
        sequence.Append(ui.arrow.DOFade(0f, 0.3f).SetEase(Ease.Linear));
        sequence.SetLoops(-1);
        sequence.Play();
    }
}
