/*
 * Looks up channel-pay reward tiers by web-pay count, keeps the first constant row and the largest
 * tier count, and answers reward and claim questions from store and base data. Init must run
 * before any lookup, because the dictionary, Const and the maximum are only filled there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Dortario.Game
{
    public static class ChannelPayCfgHelper
    {
        /// <summary>
        /// Keyed by WebPayTimes. Add in Init throws on a duplicate count, including one left over
        /// from an earlier Init, since the dictionary is never cleared.
        /// </summary>
        private static Dictionary<int, Data_ChannelPay_Reward> channelPayRewardDic =
            new ();

        /// <summary>
        /// Starts at 0, so an empty reward array leaves the maximum at 0, and counts at or below 0
        /// never raise it.
        /// </summary>
        private static int m_MaxWebPayTimes = 0;

        public static Data_ChannelPay_Const Const { get; private set; }

        /// <summary>
        /// Only the first constant row is used, and an empty constant array throws on that read.
        /// </summary>
        public static void Init(Data_ChannelPay_Const[] channelPayConstCfgs, Data_ChannelPay_Reward[] channelPayRewardCfgs)
        {
            // 设置常量配置
            Const = channelPayConstCfgs[0];
            
            // 初始化
            foreach (var channelPayRewardCfg in channelPayRewardCfgs)
            {
                channelPayRewardDic.Add(channelPayRewardCfg.WebPayTimes, channelPayRewardCfg);
                if (channelPayRewardCfg.WebPayTimes > m_MaxWebPayTimes)
                {
                    m_MaxWebPayTimes = channelPayRewardCfg.WebPayTimes;
                }
            }
        }
        
        public static Data_ChannelPay_Reward GetChannelPayRewardCfg(int webPayTimes)
        {
            if (channelPayRewardDic.TryGetValue(webPayTimes, out var cfg))
            {
                return cfg;
            }

            Debug.LogError($"没有找到配置Id为{webPayTimes}的三方支付奖励配置");
            return null;
        }

        public static Data_ChannelPay_Reward[] GetAllChannelPayRewardCfgs()
        {
            return channelPayRewardDic.Values.ToArray();
        }
        
        /// <summary>
        /// 返回当前Reward配置中最大的次数
        /// </summary>
        public static int GetMaxWebPayTimes()
        {
            return m_MaxWebPayTimes;
        }
        
        public static BaseRewardItem GetChannelPayReward(int webPayTimes)
        {
            Data_ChannelPay_Reward cfg = GetChannelPayRewardCfg(webPayTimes);
            if (cfg == null)
            {
                return null;
            }
            
            return BaseRewardItem.CreateByRewardId(cfg.RewardID, cfg.RewardNum);
        }

        public static bool IsChannelPayRewardCanGet(int webPayTimes)
        {
            if (GameEntity.DataCtrl.StoreData.IsChannelPayRewardGet(webPayTimes))
            {
                return false;
            }

            // A tier is claimable once this week's count reaches it: tier 3 with 3 web payments
            // this week gives true, unless it was already claimed.
            return GameEntity.DataCtrl.StoreData.ChannelPayData.WebPayTimesThisWeek >= webPayTimes;
        }

        public static int GetFirstPurchaseDaySinceFirstLogin()
        {
            // Both times are cut to their date, so the result counts calendar days: login at 23:50
            // and purchase at 00:10 the next day gives 1.
            DateTime firstPurchaseTime = GameEntity.DataCtrl.StoreData.GetFirstPurchaseTime().Date;
            DateTime firstLoginTime = GameEntity.DataCtrl.BaseData.FirstLoginTime.Date;
            TimeSpan difference = firstPurchaseTime -  firstLoginTime;
            return difference.Days;
        }
    }
}
