/*
 * Lists the New Year packs in a recycling circular scroll view and moves packs whose purchase
 * limit is used up after the rest. The scroll view calls back with a pooled GameObject and a
 * 1-based index. Each GameObject gets one UINewYearPackItem, which is awaited through Awake once
 * and cached, then reinitialized with the pack id at that index.
 */
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using Dortario.Framework;

// ReSharper disable QualifyByMember

namespace Dortario
{
    /// <summary>
    /// 礼包列表
    /// </summary>
    public class UINewYearPack : UIElement
    {
        [UIViewBinding] private uiUINewYearPack ui;
        private UICircularScrollView scrollView;
        private readonly Dictionary<UnityEngine.GameObject, UINewYearPackItem> packItemDict = new();
        private readonly List<int> packConfigIdList = NewYearConfigHelper.GetAllPackConfigId();

        protected override async ETTask OnAwake()
        {
            scrollView = ui.sclvPackList.GetComponent<UICircularScrollView>();
            scrollView.Init(CircularCallBack);
            scrollView.ShowList(NewYearConfigHelper.PackConfigCount);
            RefreshView();
        }

        protected override void OnDestroy()
        {
            // ToList copies the values before each item is destroyed.
            packItemDict.Values.ToList().ForEach(x => x.Destroy());
            packItemDict.Clear();
        }
        
        public void RefreshView()
        {
            // false sorts before true, so unfinished packs come first; a LimitNum of 0 or less
            // never counts as finished. List.Sort is not stable, so the order inside each group
            // may change.
            packConfigIdList.Sort((a, b) =>
            {
                var config1 = NewYearConfigHelper.GetPackConfigById(a);
                var config2 = NewYearConfigHelper.GetPackConfigById(b);

                var isAFinished = config1.LimitNum > 0 && GameEntity.NewYear.GetPackBuyCount(config1.Id) >= config1.LimitNum;
                var isBFinished = config2.LimitNum > 0 && GameEntity.NewYear.GetPackBuyCount(config2.Id) >= config2.LimitNum;

                return isAFinished.CompareTo(isBFinished);
            });

            scrollView.UpdateList();
        }

        private void CircularCallBack(UnityEngine.GameObject obj, int number)
        {
            async ETTask InitItem()
            {
                if (!packItemDict.TryGetValue(obj, out var item))
                {
                    item = new UINewYearPackItem();
                    await item.Awake(obj);
                    packItemDict.Add(obj, item);
                }

                // number - 1 because the callback index starts at 1.
                item.InitView(NewYearConfigHelper.GetPackConfigById(packConfigIdList[number - 1]));
            }

            InitItem().Coroutine();
        }
    }
}
