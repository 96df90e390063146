/*
 * Shows progress on the ad-watch level of the tactical box. It fills a bar and a watched/needed
 * count toward the next level, plus the draw count at the current and next level. RefreshUI runs
 * once on awake. It runs again whenever the watched-count or level-change event fires. Each run
 * reads the current count and level from the tactical data controller and the matching configs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;

namespace Dortario.Framework
{
    [UIWindowConfigBinding((int)UIWindowEnum.UITacticalBoxAdLevelInfoWindow)]

    /// <summary>
    /// 战术盒子广告等级界面
    /// </summary>
    public class UITacticalBoxAdLevelInfoWindow : UIWindow
    {
        // 界面参数
        #region Param
        // UI
        [UIViewBinding]
        uiUITacticalBoxAdLevelInfoWindow ui;
        #endregion

        // 界面生命函数
        #region Override
        protected override async ETTask OnAwake()
        {
            ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
            RefreshUI();
        }

        protected override void OnDestroy()
        { }
        #endregion 就是非override函数们
        // public and private property, function and coroutine
        #region Func
        /// <summary>
        /// 刷新UI
        /// </summary>
        void RefreshUI()
        {
            int currADExp = GameEntity.DataCtrl.Tactical.GetWatchedADCount();
            int curADLv = GameEntity.DataCtrl.Tactical.GetADLv();
            Data_Tactical_AD currADCfg = TacticalCfgHelper.GetADCfg(curADLv);
            // With no config for the current level, it logs an error and returns, leaving the
            // widgets as they were.
            if (currADCfg == null)
            {
                Debug.LogError(string.Format($"[{nameof(UITacticalBoxAdLevelInfoWindow)}] 没有等级为{curADLv}的广告抽卡配置"));
                return;
            }

            bool isReachMax = TacticalCfgHelper.IsADLvMax();
            Data_Tactical_AD nextADCfg;

            // 如果已经到达了最大等级的话，就还按照当前等级的广告等级进行展示
            if (isReachMax)
            {
                // At max level there is no next config, so the "next" count repeats the current
                // one.
                nextADCfg = currADCfg;
            }
            else
            {
                nextADCfg = TacticalCfgHelper.GetADCfg(curADLv + 1);
            }
            // 进度条
            ui.ProgressBar.SetValue(isReachMax ? 1 : currADExp * 1f / currADCfg.UpgradeNeedWatchAdCount);

            // 广告升级进度
            string maxLvFlag = GameEntity.LanguageCtrl.GetById("Common_6");
            // At max level the bar is full and the text shows the localized "Common_6" flag.
            // Otherwise, 3 watched of 10 needed gives a bar value of 0.3 (the 1f factor avoids
            // integer division) and the text "3/10".
            ui.WatchAdCount.SetText(isReachMax ? maxLvFlag : $"{currADExp}/{currADCfg.UpgradeNeedWatchAdCount}");

             // 当前抽卡数量
            ui.CurrCount.SetText($"x{currADCfg.DrawCount}");
            // 下一个抽卡的数量
            ui.NextCount.SetText($"x{nextADCfg.DrawCount}");
        }
        #endregion

        private void OnCloseBtnClick()
        {
            ToCloseWindow();
        }

        /// <summary>
        /// Both event handlers simply redraw everything, so the widgets stay in sync while the
        /// window is open.
        /// </summary>
        [EventBinding("Tactical_AD_WatchedCountChange")]
        private void OnAdExpChange(BaseEventArgs args)
        {
            RefreshUI();
        }

        [EventBinding("Tactical_AD_LvChange")]
        private void OnAdLevelChange(BaseEventArgs args)
        {
            RefreshUI();
        }
    }
}
