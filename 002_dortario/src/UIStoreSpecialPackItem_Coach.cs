/*
 * Builds one coach card per config on the children of the Node container and refreshes all cards
 * together. OnDestroy destroys every card and sets the list to null, so no other call may follow
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.Framework;

public class UIStoreSpecialPackItem_Coach : UIElement
{
        [UIViewBinding] private uiUIStoreSpecialPackItem_Coach ui;
        private List<UIStoreSpeciaCoachItem> itemList = new List<UIStoreSpeciaCoachItem>();
        
        protected override async ETTask OnAwake()
        {
            
        }

        protected override void OnDestroy()
        {
            itemList.ForEach(item => item.Destroy());
            itemList.Clear();
            itemList = null;
        }

        public void InitView(List<Data_StoreSpecialPack> cfgList)
        {
            CreateItems(cfgList).Coroutine();
        }

        async ETTask CreateItems(List<Data_StoreSpecialPack> cfgList)
        {

            // Configs map to Node children by index, so the two counts must match. If they differ,
            // an error is logged and no card is built.
            if (cfgList.Count != ui.Node.childCount) { Debug.LogError("数据不一致！"); return; }
            
            
            
                for (var i = 0; i < cfgList.Count; i++)
                {
                    UIStoreSpeciaCoachItem item = new UIStoreSpeciaCoachItem();
                    // Each card joins the list before its awaited Awake. A RefreshView during that
                    // await reaches a card whose cfg is still null, and UpdateView returns early
                    // for it.
                    itemList.Add(item);
                    await item.Awake(ui.Node.GetChild(i).gameObject);
                    item.InitView(cfgList[i]);
                }
            
        }

        public void RefreshView()
        {
            foreach (var item in itemList)
            {
                item.UpdateView();
            }
            
        }
}
