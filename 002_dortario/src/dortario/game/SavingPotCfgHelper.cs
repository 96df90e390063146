/*
 * Caches saving pot config tables in static fields and serves lookups from them. Init must run
 * first: before it, every getter that reads Const or SavingPotCfg throws on null, and lookups by
 * level find nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Game
{
    public static class SavingPotCfgHelper
    {
        private static Data_SavingPot_Const Const;
        private static Data_SavingPot SavingPotCfg;
        private static Dictionary<int, Data_ActSavingPot> actCfgs = new Dictionary<int, Data_ActSavingPot>();

        public static void Init(Data_SavingPot_Const[] constCfgs, Data_SavingPot[] savingPotCfgs, Data_ActSavingPot[] actSavingPotCfgs)
        {
            // Only the first row of each of these two tables is used; an empty array throws here.
            Const = constCfgs[0];
            SavingPotCfg = savingPotCfgs[0];
            foreach (var cfg in actSavingPotCfgs)
            {
                // Levels are unique keys: the first row for a level is kept, and later duplicates
                // only log an error. The dictionary is never cleared, so a second Init keeps the
                // earlier rows.
                if (!actCfgs.ContainsKey(cfg.level))
                {
                    actCfgs.Add(cfg.level, cfg);
                }
                else
                {
                    Debug.LogError("运营沙盘存钱罐包含了重复的档位");
                }
            }
        }

        public static long GetSavingPotDurationMinutes()
        {
            return Const.DurationMinutes;
        }

        public static long GetSavingPotCountDownMinute()
        {
            return Const.CDMinutes;
        }

        public static int GetAccumulateDiamondCount() => Const.SavingDiamondCount;

        public static Data_SavingPot GetSavingPotCfg()
        {
            return SavingPotCfg;
        }

        public static Data_ActSavingPot GetActSavingPotCfg(int level)
        {
            if (actCfgs.ContainsKey(level))
            {
                return actCfgs[level];
            }
            Debug.LogError("未能找到指定等级的运营沙盘存钱罐配置信息");
            return null;
        }

        public static double GetActSavingUplimit(int level)
        {
            // An unknown level gets null from the lookup, so reading savingUplimit then throws.
            return GetActSavingPotCfg(level).savingUplimit;
        }

        public static int GetActSavingPotTotalLv()
        {
            // Counts distinct levels rather than returning the highest one: levels 1, 2 and 5 give
            // 3.
            return actCfgs.Count;
        }
    }
}
