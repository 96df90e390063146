/*
 * Shows the Easter boss ticket shop as a recycling scroll list. OnAwake binds the close button,
 * sets OnScrollView as the circular scroll view's cell callback and shows as many cells as the
 * current activity has packs. Each cell GameObject gets one shop item, created on first use and
 * reused when the cell is bound again.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;

namespace Dortario.Game
{
    [UIWindowConfigBinding(258)]
    public class UIEasterBossTicketShopWindow : UIWindow
    {
        [UIViewBinding] private uiUIEasterBossTicketShopWindow ui;

        private CircularScrollView.UICircularScrollView circularScrollView;
        
        private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

        /// <summary>
        /// Keyed by the cell GameObject, not by pack index, so an item is rebound as its cell shows
        /// other packs.
        /// </summary>
        private readonly Dictionary<GameObject, UIEasterBossTicketShopItem> itemDict = new();

        protected override async ETTask OnAwake()
        {
            ui.CloseButton.AddListener(ToCloseWindow);
            
            circularScrollView = ui.ScrollView.GetComponent<CircularScrollView.UICircularScrollView>();
            circularScrollView.Init(OnScrollView);
            circularScrollView.ShowList(WorldBossCfgHelper.GetPackItemCount(dataService.CurActivityId), true);
        }

        protected override void OnDestroy()
        {
            itemDict.Values.ForEach(e => e.Destroy());
            itemDict.Clear();
        }

        private void OnScrollView(GameObject go, int number)
        {
            async ETTask RefreshItem()
            {
                // The first time a cell is seen, it is wrapped and awaited through Awake. Later
                // calls only reinitialize it.
                if (!itemDict.TryGetValue(go, out var item))
                {
                    item = new UIEasterBossTicketShopItem();
                    await item.Awake(go);
                    itemDict.Add(go, item);
                }

                // The cell index number is passed as the pack config id for the current activity.
                item.InitView(WorldBossCfgHelper.GetPackShopConfigById(dataService.CurActivityId, number));
            }

            RefreshItem().Coroutine();
        }

        #region 消息
        #region 商店刷新
        [EventBinding("WorldBoss_PackShop_ReachTimeRefresh")]
        private void OnPackShopReachTimeRefresh(BaseEventArgs args)
        {
            // Hands the reached-time refresh to the scroll view. The cell count set in OnAwake is
            // not recomputed here.
            circularScrollView.UpdateList();
        }
        #endregion
        #endregion
    }
}
