/*
 * Shows the detail page of one dungeon chosen by id and hosts a per-dungeon detail element under
 * Center. InitView caches one element per dungeon id in dungeonItemDic. If the id is already
 * cached, that element is reactivated and refreshed; otherwise the prefab for id 1 or 2 is
 * created. Every other cached element is then deactivated, so only the current one is visible. The
 * enter button starts the battle for the current id and raises an OnEnterDungeon event. The cached
 * elements are destroyed together with the window.
 */
using Sirenix.Utilities;
using Spine.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using UnityEngine;
using UnityEngine.UI;

using Dortario.PB;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;

    [UIWindowConfigBinding(146)]
    public class UIDungeonDetailWindow : Dortario.Framework.UIWindow
    {
        [Dortario.Framework.UIViewBinding]
        private uiUIDungeonDetailWindow ui;

        private int currentDungeonID;

        /// <summary>
        /// Keyed by dungeon id. Elements are kept while the window lives, so switching back to a
        /// dungeon reuses its element instead of loading the prefab again.
        /// </summary>
        private readonly Dictionary<int, UIElement> dungeonItemDic = new(5);

        private static DungeonDataService dataService => GameEntity.DataCtrl.Dungeon;

        protected override async ETTask OnAwake()
        {
            // While a guide runs, the instruction flag is set for all dungeons. Once it is set,
            // the check in InitView does not open DungeonChangeInstructionWindow.
            if (GameEntity.GuideCtrl.IsGuiding)
            {
                dataService.SetAllOpenedInstructionFlag(true);
            }

            ui.CloseButton.AddListener(ToCloseWindow);
            ui.EnterButton.AddListener(OnClickEnterButton);
        }

        protected override void OnDestroy()
        {
            dungeonItemDic.ForEach(x => x.Value.Destroy());
            dungeonItemDic.Clear();
        }
        
        public async ETTask InitView(int dungeonID)
        {
            this.currentDungeonID = dungeonID;

            // On a dungeon's first visit, the instruction window is opened on top, and the window
            // does not wait for it.
            if (!dataService.GetOpenedInstructionFlag(this.currentDungeonID))
            {
                GameEntity.UICtrl.OpenWindow<DungeonChangeInstructionWindow>(win => win.InitView(this.currentDungeonID));
            }

            ui.TitleText.SetTextID(DungeonCfgHelper.GetDungeonCfg(dungeonID).DungeonName);

            if (dungeonItemDic.TryGetValue(dungeonID, out UIElement targetElement))
            {
                await RefreshDungeonItem(targetElement);
            }
            else
            {
                await CreateDungeonItem(currentDungeonID);
            }

            // Example: after dungeon 1 was shown, calling InitView(2) creates or refreshes dungeon
            // 2's element and deactivates dungeon 1's element.
            foreach (var item in dungeonItemDic.Where(item => item.Key != dungeonID))
            {
                item.Value.SetActivatedState(false);
            }
        }

        private async ETTask RefreshDungeonItem(UIElement element)
        {
            element.SetActivatedState(true);
            if (element is UIDungeonDetail1 dungeonItem1)
            {
                dungeonItem1.RefreshView();
                return;
            }

            if (element is UIDungeonDetail2 dungeonItem2)
            {
                await dungeonItem2.RefreshCurrentLevelId();
            }
        }

        private async ETTask CreateDungeonItem(int dungeonID)
        {
            // The switch reads currentDungeonID, which InitView has set to the same value it
            // passes in. For any id other than 1 or 2, nothing is created or cached, so the next
            // InitView tries to create it again.
            switch (currentDungeonID)
            {
                case 1:
                    UIDungeonDetail1 dungeonItem = await GameEntity.UICtrl.CreateElement<UIDungeonDetail1>(ui.Center.transform, "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonDetail1.prefab");
                    await dungeonItem.InitView(dungeonID);
                    // The element is cached only after its InitView has finished.
                    dungeonItemDic.Add(dungeonID, dungeonItem);
                    break;
                case 2:
                    UIDungeonDetail2 dungeonItem2 = await GameEntity.UICtrl.CreateElement<UIDungeonDetail2>(ui.Center.transform, "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonDetail2.prefab");
                    await dungeonItem2.InitView(dungeonID);
                    dungeonItemDic.Add(dungeonID, dungeonItem2);
                    break;
            }
        }
        
        private void OnClickEnterButton()
        {
            switch (currentDungeonID)
            {
                case 1:
                    GameEntity.Battle.StartBattle(BattleType.Dungeon1).Coroutine();
                    break;
                case 2:
                    // Precondition: InitView must already have cached a UIDungeonDetail2 under key
                    // 2. Its CurrentLevelId picks the level to start.
                    var config = ((UIDungeonDetail2)dungeonItemDic[currentDungeonID]);
                    int levelId = config.CurrentLevelId;
                    GameEntity.Battle.StartBattle(BattleType.Dungeon2, levelId).Coroutine();
                    break;
            }
            // The event is raised for every id right after the battle start is scheduled. The
            // battle coroutine is not awaited.
            GameEntity.EventCtrl.TriggerEvent(Dortario.Framework.EventArgsPool.Args1("OnEnterDungeon", currentDungeonID));
        }
    }
