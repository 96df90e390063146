/*
 * Shows the ranking reward panel: a circular scroll view with one cell per reward config of the
 * current activity, and a countdown that depends on the selected tab. OnAwake starts a one-second
 * countdown timer and builds the list. RefreshView switches currentTabId and redraws the existing
 * cells. The countdown and the cell callback both read currentTabId, so they stay consistent. Cell
 * elements are cached by GameObject and destroyed in OnDestroy along with the timer.
 */
using System;
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;

public class UIBirthdayOneBossRankingRewardContent : UIElement
{
        #region 脚本工具生成的代码
        [UIViewBinding]
        private uiUIBirthdayOneBossRankingRewardContent ui;
        #endregion
        
        private const string TimeKeyBirthdayOneBossRankingRewardCountDown = "TimeKeyBirthdayOneBossRankingRewardCountDown";
    
        /// <summary>
        /// One element per recycled cell GameObject, reused when the scroll view redraws that cell.
        /// </summary>
        private readonly Dictionary<GameObject, UIBirthdayOneBossRankingRewardContentItem> itemDict = new Dictionary<GameObject, UIBirthdayOneBossRankingRewardContentItem>();
        private UICircularScrollView circularScrollView;
        /// <summary>
        /// Starts at 1, so the countdown and the cells use the tab 1 behaviour until RefreshView is
        /// called.
        /// </summary>
        private int currentTabId = 1;
        
        private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

        protected override async ETTask OnAwake()
        {
                GameEntity.TimerCtrl.AddTimer(TimeKeyBirthdayOneBossRankingRewardCountDown, 1f, -1, RefreshCountDown, "Default");
                
                circularScrollView = ui.ScrollView_ScrollRect.GetComponent<UICircularScrollView>();
                await InitView();
        }
        
        //关闭窗口时调用
        protected override void OnDestroy()
        {
                GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyBirthdayOneBossRankingRewardCountDown, false);
                itemDict.Values.ForEach(e => e.Destroy());
                itemDict.Clear();
        }
        
        private async ETTask InitView()
        {
                circularScrollView.Init(OnScrollViewInit);
                // The row count is the number of reward configs for the current activity.
                circularScrollView.ShowList(WorldBossCfgHelper.GetWorldBossRewardCount(GameEntity.DataCtrl.WorldBoss.CurActivityId), true);
        }

        public async ETTask RefreshView(int tabId)
        {
                currentTabId = tabId;

                // UpdateList runs OnScrollViewInit again, so each visible cell gets the new tab.
                circularScrollView.UpdateList();
                RefreshCountDown();
        }
        
        private void RefreshCountDown()
        {
                // The text is shown only while the activity is Open.
                ui.CdText_MyText.SetActive(GameEntity.WorldBoss.State == WorldBossActivityState.Open);
                
                // Tab 1 counts down to the end of the server day; any other tab counts down to the
                // round end.
                if (currentTabId == 1)
                {
                        ui.CdText_MyText.SetTextID("ActRanking_5", TimeFormatUtils.ToString(GameEntity.DateTimeServer.GetServerRemainSecondsInToday()));
                }
                else
                {
                        // For example, RoundEndTime 1000 and TimeStamp 940 give 60. A value of 0
                        // or less shows the Preference_10 text instead of a time.
                        var countDown = GameEntity.WorldBoss.RoundEndTime - GameEntity.DateTimeServer.TimeStamp;
                        
                        if (countDown <= 0)
                        {
                                ui.CdText_MyText.SetTextID("Preference_10");
                        }
                        else
                        {
                                ui.CdText_MyText.SetTextID("ActRanking_5", TimeFormatUtils.ToString(countDown));
                        }
                }
        }

        private void OnScrollViewInit(GameObject go, int number)
        {
                InitRankingItem().Coroutine();

                return;

                async ETTask InitRankingItem()
                {
                        if (itemDict.TryGetValue(go, out var rankingItem) == false)
                        {
                                rankingItem = new UIBirthdayOneBossRankingRewardContentItem();
                                await rankingItem.Awake(go);
                                
                                itemDict.Add(go, rankingItem);
                        }
                                
                        // Unlike the store window, the 1-based cell number is passed to the config
                        // lookup unchanged.
                        await rankingItem.InitView(WorldBossCfgHelper.GetWorldBossRewardCfg(dataService.CurActivityId, number), currentTabId);
                }
        }
}
