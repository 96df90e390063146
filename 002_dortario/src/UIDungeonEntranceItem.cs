/*
 * Builds one row of the dungeon entrance list from a Data_Dungeon config; a null config produces
 * an empty placeholder row. InitView sets up the arena or regular layout and creates one reward
 * item per displayed prop. RefreshView re-reads the title, red dot, lock state, best record and
 * ticket count from the data service and config helpers. The opened-flag and language events
 * re-run parts of that refresh. Entering opens the detail window, or runs the arena timing checks
 * for arena rows. Each row also owns a timer that writes today's remaining time into Description,
 * and it removes that timer on destroy.
 */
using System;
using System.Collections.Generic;
using ET;
using UnityEngine;
using UnityEngine.UI;

using Dortario.PB;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;

    public class UIDungeonEntranceItem : Dortario.Framework.UIElement
    {
        [Dortario.Framework.UIViewBindingAttribute]
        private uiUIDungeonEntranceItem ui;
        
        private readonly List<UIDungeonRewardItem> dungeonRewardItemList = new List<UIDungeonRewardItem>();
        /// <summary>
        /// This stays null for the placeholder row. Every refresh and click handler returns early
        /// while it is null, so that row never reacts.
        /// </summary>
        private Data_Dungeon currentConfig = null;

        private static DungeonDataService dataService => GameEntity.DataCtrl.Dungeon;
        /// <summary>
        /// A per-row key, so every row has its own timer; AddTimer skips creating it when it already
        /// exists.
        /// </summary>
        private string TK_TicketRestock = "TK_TicketRestock" + Guid.NewGuid();
        
        /// <summary>
        /// Exposes the enter button and the guide area so that UIDungeonEntranceWindow can hand
        /// them to the guide by row index.
        /// </summary>
        public GameObject GetGuideBtnObject()
        {
            return ui.EnterButton.gameObject;
        }

        public GameObject GetGuideObject()
        {
            return ui.GuideArea.gameObject;
        }
        
        protected override async ETTask OnAwake()
        {
            ui.TipsButton.AddListener(OnClickTips);
            ui.EnterButton.AddListener(OnClickEnter);

            // The timer is registered in OnAwake, before InitView, for every row. Regular rows
            // hide Description, so the countdown text is visible only on arena rows.
            AddTimer(TK_TicketRestock);
        }
        
        protected override void OnDestroy()
        {
            dungeonRewardItemList.ForEach(e => e.Destroy());
            dungeonRewardItemList.Clear();
           
            currentConfig = null;
            RemoveTimer(TK_TicketRestock);
        }

        public async ETTask InitView(Data_Dungeon config) 
        {
            // The placeholder row gets a fixed background, hides Content and shows EmptyArea.
            if (config == null)
            {
                ui.Background.SetSpritePath("Assets/ResBundles/UITextures/Dungeon/Img_Instance_Entry00.png");
                ui.Content.SetActive(false);
                ui.EmptyArea.SetActive(true);
                return;
            }
            
            this.currentConfig = config;
            ui.Background.SetSpritePath(config.EntranceBgPath);
            // Arena rows swap the best-record text for the ticket area and keep Description for
            // the countdown. Regular rows hide Description and show the tips button instead.
            if (currentConfig.BattleType == BattleType.Arena)
            {
                ui.BestRecord_MyText.SetActive(false);
                ui.TipsButton.SetActive(false);
                ui.TicketArea.SetActive(true);
            }
            else
            {
                ui.Description.SetActive(false);
                ui.TipsButton.SetActive(true);
                ui.TicketArea.SetActive(false);
            }

            // Reward items are created and awaited one by one, so their order follows the order of
            // DispRewardProp. Each one gets the config's background colour.
            foreach (PropsIdEnum propId in currentConfig.DispRewardProp) 
            { 
                UIDungeonRewardItem rewardItem = await GameEntity.UICtrl.CreateElement<UIDungeonRewardItem>(ui.Container.transform, "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonRewardItem.prefab");
                rewardItem.InitView(propId, currentConfig.DispRewardBgColor);
                dungeonRewardItemList.Add(rewardItem);
            }
        }

        /// <summary>
        /// Every step returns early on a null config, so refreshing the placeholder row changes
        /// nothing.
        /// </summary>
        public void RefreshView()
        {
            RefreshTitle();
            RefreshRedDot();
            RefreshLockArea();
            RefreshBestLevel();
            RefreshTicketArea();
        }

        private void RefreshTitle()
        {
            if (this.currentConfig == null)
            {
                return;
            }
            ui.Title_MyText.SetTextID(this.currentConfig.DungeonName);
        }
        
        private void RefreshBestLevel()
        {
            if (this.currentConfig == null)
            {
                return;
            }

            // The language key depends on the dungeon id, and the level count is passed as its
            // argument. Example: DungeonID 2 formats "Dungeon_27" with the level count of dungeon
            // 2.
            string language = this.currentConfig.DungeonID switch
            {
                1 => "Dungeon_26",
                2 => "Dungeon_27",
                _ => ""
            };
            
            var desc = GameEntity.LanguageCtrl.GetById(language, GameEntity.DataCtrl.Dungeon.GetLevelCount(currentConfig.DungeonID));
            ui.BestRecord_MyText.SetText(desc);
        }

        private void RefreshRedDot()
        {
            if (this.currentConfig == null || this.currentConfig.BattleType == BattleType.Arena)
            {
                return;
            }
            
            // The red dot stays visible while the opened flag is false. OnClickEnter sets that
            // flag for regular dungeons. Arena rows leave the dot as it is.
            ui.RedDot.SetActive(!dataService.GetOpenedDungeonFlag(this.currentConfig.DungeonID));
        }
        
        private void RefreshLockArea()
        {
            if (this.currentConfig == null)
            {
                return;
            }
            
            // A locked row shows the unlock description and hides the enter button. An unlocked
            // row hides the lock area and shows the button.
            bool isUnlocked = DungeonCfgHelper.IsSystemUnlocked(this.currentConfig.DungeonSysID);
            if (!isUnlocked)
            {
                ui.LockText_MyText.SetText(DungeonCfgHelper.GetSystemUnlockedDesc(this.currentConfig.DungeonSysID));
            }
            ui.LockArea.SetActive(!isUnlocked);
            ui.EnterButton.SetActive(isUnlocked);
        }

        private void RefreshTicketArea()
        {
            if (this.currentConfig == null || (this.currentConfig.BattleType != BattleType.Arena))
            {
                return;
            }

            ui.TicketIcon.SetPropSprite(PropsIdEnum.ArenaTicket);
            // The ticket count comes back as a double and is printed next to the daily limit.
            // Example: 3 tickets and a limit of 5 give "3/5".
            double num = DungeonCfgHelper.GetTicketNum(this.currentConfig.DungeonID);
            int upLimit = DungeonCfgHelper.GetDailyNaturalTicketUplimit(this.currentConfig.DungeonID);
            ui.TicketNum.SetText($"{num}/{upLimit}");
        }
        
        private void OnClickTips()
        {
            if (this.currentConfig == null)
            {
                return;
            }

            var title = GameEntity.LanguageCtrl.GetById(this.currentConfig.EntranceInfoTitle);
            var content = GameEntity.LanguageCtrl.GetById(this.currentConfig.EntranceInfoContent);
            GameEntity.TipCtrl.CommonTipBox(title, content, GameEntity.LanguageCtrl.GetById("UISkipWindow_3"));
        }
        
        private void OnClickEnter()
        {
            if (this.currentConfig == null)
            {
                return;
            }

            // The arena branch never sets the opened flag, which matches RefreshRedDot skipping
            // arena rows.
            if (currentConfig.BattleType == Dortario.Game.Battle.BattleType.Arena)
            {
                JumpArena();
                return;
            }
            
            // The detail window's InitView is started without being awaited. The opened flag is
            // set immediately, so the red dot clears once it is refreshed.
            GameEntity.UICtrl.OpenWindow<UIDungeonDetailWindow>(win => win.InitView(this.currentConfig.DungeonID).Coroutine());
            dataService.SetOpenedDungeonFlag(this.currentConfig.DungeonID, true);
        }
        
        private void JumpArena()
        {
            // There are three outcomes. During the arena cooldown, a tip with the season id is
            // shown. If an opening time is pending, that is any value other than -1, a tip with
            // the formatted wait is shown. Otherwise the player enters the arena.
            if (GameEntity.Activity.ActivityInCD(ActivityIdEnum.Arena))
            {
                var text = GameEntity.LanguageCtrl.GetById("Tips_6",GameEntity.Arena.ArenaServerSeasonId);
                GameEntity.TipCtrl.Tip(text);
                return;
            }

            long time = GameEntity.Activity.ActivityOpenNeedTime(ActivityIdEnum.Arena);
            if (time != -1) 
            { 
                var remainSeconds = TimeFormatUtils.ToString(time);
                string content = GameEntity.LanguageCtrl.GetById("Tips_5", GameEntity.Arena.ArenaServerSeasonId,remainSeconds);
                GameEntity.TipCtrl.Tip(content, 600, 700, 1, true);
            } 
            else 
            { 
                GameEntity.Arena.EnterArena().Coroutine();
            }
        }

        private void AddTimer(String timerKey)
        {
            // Because of this check, a second call with the same key adds nothing.
            if (GameEntity.TimerCtrl.ExistTimer(timerKey))
            {
                return;
            }
            
            GameEntity.TimerCtrl.AddTimer(timerKey,-1,-1,()=>
            {
                // Each tick formats "Dungeon_1" with the seconds left in the server's current day.
                // The "?? ''" ensures SetText never receives null.
                var desc = GameEntity.LanguageCtrl.GetById("Dungeon_1", TimeFormatUtils.ToString(GameEntity.DateTimeServer.GetLocalRemainSecondsInToday()));
                ui.Description.SetText(desc ?? "");
            });
        }

        /// <summary>
        /// Removes this row's key, so destroying a row stops only its own timer.
        /// </summary>
        private void RemoveTimer(String timerKey)
        {
            if (GameEntity.TimerCtrl.ExistTimer(timerKey))
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(timerKey);
            }
        }

        /// <summary>
        /// This keeps the red dot and best record in step after the opened flag changes, without a
        /// full RefreshView.
        /// </summary>
        [EventBinding("OpenedDungeonFlagChanged")]
        private void OnDungeonOpened(Dortario.Framework.BaseEventArgs args)
        {
            RefreshRedDot();
            RefreshBestLevel();
        }

        /// <summary>
        /// After a language switch, only the texts built from language ids are rebuilt.
        /// </summary>
        [EventBinding("Event_Change_Language")]
        private void OnLanguageChanged(Dortario.Framework.BaseEventArgs args)
        {
            RefreshTitle();
            RefreshBestLevel();
        }
    }
