/*
 * Builds the dungeon entrance list. On awake it creates one row per dungeon config and then one
 * empty placeholder row. Each creation is awaited, so the rows appear in config order. Before
 * every show, all rows run RefreshView. The guide looks rows up by their index in this list.
 */
using Sirenix.Utilities;
using Spine.Unity;
using System;
using System.Collections.Generic;
using ET;
using UnityEngine;
using UnityEngine.UI;

using Dortario.PB;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;

    [UIWindowConfigBinding(145)]
    public class UIDungeonEntranceWindow : Dortario.Framework.UIWindow
    {
        [Dortario.Framework.UIViewBindingAttribute]
        private uiUIDungeonEntranceWindow ui;

        private List<UIDungeonEntranceItem> dungeonItemList = new List<UIDungeonEntranceItem>();

        protected override async ETTask OnAwake()
        {
            await InitView();
        }

        protected override void OnDestroy()
        {
            dungeonItemList.ForEach(e => e.Destroy());
            dungeonItemList.Clear();
        }

        protected override async ETTask OnBeforeShow(object[] args)
        {
            dungeonItemList.ForEach(item => item.RefreshView());
        }

        private async ETTask InitView()
        {
            List<Data_Dungeon> dungeonConfigs = DungeonCfgHelper.GetDungeonConfigList();
            // The trailing null becomes the placeholder row at the end of the list.
            dungeonConfigs.Add(null);
            foreach (var config in dungeonConfigs)
            {
                UIDungeonEntranceItem dungeonItem = await GameEntity.UICtrl.CreateElement<UIDungeonEntranceItem>(ui.Container.transform, "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonEntranceItem.prefab");
                await dungeonItem.InitView(config);
                dungeonItemList.Add(dungeonItem);
            }
        }

        /// <summary>
        /// Indices follow config order. Example: with two configs, indices 0 and 1 are dungeons and
        /// index 2 is the empty row.
        /// </summary>
        public GameObject GetGuideBtnObject(int index)
        {
            return dungeonItemList[index].GetGuideBtnObject();
        }

        public GameObject GetGuideItemObject(int index)
        {
            return dungeonItemList[index].GetGuideObject();
        }
    }
